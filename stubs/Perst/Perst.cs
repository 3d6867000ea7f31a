// Stand-in for the Perst object database (not served here), written from the calls of 011's Kursliste
// store (TaxValorStorage, TaxValorAccess, TaxValorSchema, the Pack/Unpack of the Kursliste classes) with
// the members they use only. A storage holds one root object in memory; Commit writes the root's type and
// its Index fields (each entry's key, value type and the bytes the value packs itself into) to the file,
// Open reads them back; Close commits. Other fields of the root are not stored, SetGcThreshold has nothing to
// collect. Index.Put fills an index: the part reads the store only (its importer is not in the part).
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;

namespace Perst
{
    /// <summary>An object that writes and reads its own fields.</summary>
    public interface ISelfSerializable
    {
        void Pack(ObjectWriter writer);
        void Unpack(ObjectReader reader);
    }

    /// <summary>Texts go as the core's WriteUTF8 writes them, the form the callers' WriteString uses.</summary>
    public class ObjectWriter : BinaryWriter
    {
        public ObjectWriter(Stream output) : base(output, Encoding.UTF8, true) { }

        public override void Write(string value) => this.WriteUTF8(value);
    }

    public class ObjectReader : BinaryReader
    {
        public ObjectReader(Stream input) : base(input, Encoding.UTF8, true) { }

        public override string ReadString() => this.ReadUTF8();
    }

    /// <summary>An object the storage keeps as its root.</summary>
    public class Persistent
    {
        internal bool m_modified;

        /// <summary>Marks the object to be written at the next commit.</summary>
        public void Modify() => m_modified = true;
    }

    internal interface IStoredIndex
    {
        bool IsModified { get; set; }
        void Write(ObjectWriter writer);
        void Read(ObjectReader reader);
    }

    /// <summary>Values ordered by key; a unique index takes one value a key.</summary>
    public class Index<K, V> : IEnumerable<V>, IStoredIndex where V : class, ISelfSerializable
    {
        private readonly SortedList<K, List<V>> m_items;
        private bool m_unique;

        bool IStoredIndex.IsModified { get; set; }

        internal Index(bool unique)
        {
            m_unique = unique;
            m_items = new SortedList<K, List<V>>(typeof(K) == typeof(string) ? (IComparer<K>)StringComparer.Ordinal : Comparer<K>.Default);
        }

        /// <summary>Adds the value under the key; false where a unique index holds the key already.</summary>
        public bool Put(K key, V value)
        {
            if (!m_items.TryGetValue(key, out var list))
                m_items.Add(key, list = new List<V>());
            else if (m_unique)
                return false;
            list.Add(value);
            ((IStoredIndex)this).IsModified = true;
            return true;
        }

        /// <summary>The (first) value of the key, or null.</summary>
        public V Get(K key) => m_items.TryGetValue(key, out var list) ? list[0] : null;

        /// <summary>The values of the keys from..till (both included) in key order.</summary>
        public V[] Get(K from, K till)
            => m_items.Where(kv => m_items.Comparer.Compare(kv.Key, from) >= 0 && m_items.Comparer.Compare(kv.Key, till) <= 0)
                      .SelectMany(kv => kv.Value).ToArray();

        public IEnumerator<V> GetEnumerator() => m_items.Values.SelectMany(list => list).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        void IStoredIndex.Write(ObjectWriter writer)
        {
            writer.Write(m_unique);
            writer.Write(m_items.Values.Sum(list => list.Count));
            foreach (var (key, list) in m_items)
                foreach (var value in list)
                {
                    if (key is int num) writer.Write(num); else writer.Write(key.ToString());
                    writer.Write(Storage.TypeName(value.GetType()));
                    // Each value goes with its length, so one value's Unpack cannot shift the next.
                    using var bytes = new MemoryStream();
                    using (var valueWriter = new ObjectWriter(bytes))
                        value.Pack(valueWriter);
                    writer.Write((int)bytes.Length);
                    writer.Write(bytes.GetBuffer(), 0, (int)bytes.Length);
                }
        }

        void IStoredIndex.Read(ObjectReader reader)
        {
            m_unique = reader.ReadBoolean();
            for (int i = reader.ReadInt32(); i > 0; i--)
            {
                var key = typeof(K) == typeof(int) ? (K)(object)reader.ReadInt32() : (K)(object)reader.ReadString();
                var value = (V)Activator.CreateInstance(Storage.FindType(reader.ReadString()));
                using (var bytes = new MemoryStream(reader.ReadBytes(reader.ReadInt32())))
                using (var valueReader = new ObjectReader(bytes))
                    value.Unpack(valueReader);
                if (!m_items.TryGetValue(key, out var list))
                    m_items.Add(key, list = new List<V>());
                list.Add(value);
            }
        }
    }

    public class StorageFactory
    {
        public static StorageFactory Instance { get; } = new StorageFactory();

        public Storage CreateStorage() => new Storage();
    }

    /// <summary>One file holding a root object and its indexes.</summary>
    public class Storage
    {
        private const string c_fileTag = "PerstStub1";
        private string m_filePath;
        private Persistent m_root;
        private bool m_rootChanged;

        public Persistent Root
        {
            get => m_root;
            set { m_root = value; m_rootChanged = true; }
        }

        public bool IsOpened() => m_filePath != null;

        /// <summary>Opens the file (an empty or missing file gives no root); the page pool size is not used.</summary>
        public void Open(string filePath, long pagePoolSize)
        {
            if (IsOpened())
                throw new InvalidOperationException("Storage is already opened");
            if (File.Exists(filePath) && new FileInfo(filePath).Length > 0)
            {
                using var file = File.OpenRead(filePath);
                using var reader = new ObjectReader(file);
                if (reader.ReadString() != c_fileTag)
                    throw new InvalidDataException($"{filePath} is no storage file");
                m_root = (Persistent)Activator.CreateInstance(FindType(reader.ReadString()));
                for (int i = reader.ReadInt32(); i > 0; i--)
                {
                    var name = reader.ReadString();
                    var field = IndexFields(m_root.GetType()).First(fld => fld.Name == name);
                    var index = (IStoredIndex)Activator.CreateInstance(field.FieldType, BindingFlags.Instance | BindingFlags.NonPublic, null, [false], null);
                    index.Read(reader);
                    field.SetValue(m_root, index);
                }
            }
            m_filePath = filePath;
        }

        public void SetGcThreshold(long allocatedDelta) { }

        public Index<K, V> CreateIndex<K, V>(bool unique) where V : class, ISelfSerializable => new Index<K, V>(unique);

        /// <summary>Writes the root and its indexes where anything changed since the last commit.</summary>
        public void Commit()
        {
            if (!IsOpened())
                throw new InvalidOperationException("Storage is not opened");
            if (m_root == null)
                return;
            var indexes = IndexFields(m_root.GetType()).Select(fld => (fld.Name, Index: (IStoredIndex)fld.GetValue(m_root))).Where(fld => fld.Index != null).ToList();
            if (!m_rootChanged && !m_root.m_modified && !indexes.Any(fld => fld.Index.IsModified))
                return;
            var tempPath = m_filePath + ".tmp";
            using (var file = File.Create(tempPath))
            using (var writer = new ObjectWriter(file))
            {
                writer.Write(c_fileTag);
                writer.Write(TypeName(m_root.GetType()));
                writer.Write(indexes.Count);
                foreach (var (name, index) in indexes)
                {
                    writer.Write(name);
                    index.Write(writer);
                    index.IsModified = false;
                }
            }
            File.Move(tempPath, m_filePath, true);
            m_rootChanged = m_root.m_modified = false;
        }

        /// <summary>Commits what changed and closes the file.</summary>
        public void Close()
        {
            Commit();
            m_filePath = null;
        }

        private static IEnumerable<FieldInfo> IndexFields(Type type)
        {
            for (; type != null; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(IStoredIndex).IsAssignableFrom(field.FieldType))
                        yield return field;
        }

        internal static string TypeName(Type type) => $"{type.FullName}, {type.Assembly.GetName().Name}";

        internal static Type FindType(string typeName) => Type.GetType(typeName, true);
    }
}
