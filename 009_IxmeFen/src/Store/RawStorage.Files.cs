using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;

namespace IxmeFen.Store
{
    /// <summary>
    /// The files of a store: the folder named by the store's guid in its data folder, the same in
    /// its mirror folder (every write goes to both, reads come from the data folder). The records
    /// of a type and view stand in one file "ERawStore.type number.view.raw", each record (its Value
    /// segment in Bton) in a slot of whole blocks (RawBlockSize of its RawStore): a block header
    /// holds the slot's block count and the record's length (0 for a free slot). A record keeps its
    /// slot while it fits, else it moves to the end. The header record RawFileData (the store's
    /// guid) marks the folder as a store, the file StoreName holds its name. Images and documents
    /// are files of their own below IMG and DOC.
    /// </summary>
    public partial class RawStorage
    {
        private const string cRawExt = ".raw";
        private const string cStoreName = "StoreName";
        private const int cHeader = 8;

        private readonly object m_lock = new object();
        private readonly Dictionary<string, RawFile> m_rawFiles = new Dictionary<string, RawFile>();

        /// <summary>A new store below the data and mirror folders; Guid.Empty when it can't be written.</summary>
        public Guid CreateStorage(string storeFolder, string mirrorFolder, string storeName)
        {
            Guid storeGuid = Guid.NewGuid();
            try
            {
                string[] storePaths = GetStorePaths(storeGuid, storeFolder, mirrorFolder);
                foreach (string storePath in storePaths)
                {
                    Directory.CreateDirectory(storePath);
                    File.WriteAllText(Path.Combine(storePath, cStoreName), storeName);
                }
                var rawFileData = new RawFileData { RecSTORE = storeGuid, RecGUID = storeGuid, StoreGuid = storeGuid };
                lock (m_lock)
                    GetRawFile(storePaths, rawFileData.ObjView).Write(rawFileData);
            }
            catch (Exception ex)
            {
                Logging.IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, $"RawStorage.CreateStorage {ex.GetDescription()}");
                storeGuid = Guid.Empty;
            }
            return storeGuid;
        }

        /// <summary>The records of the store's catalog types by view; null when the store is not in the store list.</summary>
        public Dictionary<EObjView, IObjData[]> OpenStorage(Guid storeId)
        {
            string[] storePaths = GetStorePaths(storeId);
            if (storePaths == null)
                return null;
            var catalogs = new Dictionary<EObjView, IObjData[]>();
            lock (m_lock)
                foreach (string fileName in Directory.GetFiles(storePaths[0], "*" + cRawExt).Select(Path.GetFileNameWithoutExtension))
                {
                    string[] nameParts = fileName.Split('.');
                    var objView = new EObjView((EObjEnum)int.Parse(nameParts[1]), int.Parse(nameParts[2]));
                    if (ObjInfoMgr.Current.GetObjInfo(objView.ObjEnum)?.IsCatalog == true)
                        catalogs[objView] = GetRawFile(storePaths, objView).ReadAll();
                }
            return catalogs;
        }

        public IObjData[] ReadRecords(Guid storeId, EObjView objView)
        {
            lock (m_lock)
                return GetRawFile(storeId, objView)?.ReadAll() ?? [];
        }

        /// <summary>The record of the id (else of the key), null when there is none.</summary>
        public IObjData ReadRecord(Guid storeId, EObjView objView, int recKey, Guid recGuid)
        {
            lock (m_lock)
                return GetRawFile(storeId, objView)?.Read(recKey, recGuid);
        }

        /// <summary>Writes the record; a new one (RecKEY 0) gets the next key of its file.</summary>
        public bool WriteRecord(Guid storeId, IObjData objData)
        {
            lock (m_lock)
                return GetRawFile(storeId, objData.ObjView)?.Write(objData) ?? false;
        }

        public bool DeleteRecord(Guid storeId, IObjData objData)
        {
            lock (m_lock)
                return GetRawFile(storeId, objData.ObjView)?.Delete(objData) ?? false;
        }

        /// <summary>Writes (or with null removes) the file of the store's sub folder (IMG, DOC/owner).</summary>
        public bool WriteBlob(Guid storeId, string subFolder, string fileName, byte[] rawBytes)
        {
            string[] storePaths = GetStorePaths(storeId);
            if (storePaths == null)
                return false;
            lock (m_lock)
                foreach (string storePath in storePaths)
                {
                    string filePath = Path.Combine(storePath, subFolder, fileName);
                    if (rawBytes == null)
                    {
                        File.Delete(filePath);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                    File.WriteAllBytes(filePath, rawBytes);
                }
            return true;
        }

        public byte[] ReadBlob(Guid storeId, string subFolder, string fileName)
        {
            string[] storePaths = GetStorePaths(storeId);
            string filePath = storePaths == null ? null : Path.Combine(storePaths[0], subFolder, fileName);
            lock (m_lock)
                return filePath != null && File.Exists(filePath) ? File.ReadAllBytes(filePath) : null;
        }

        /// <summary>The store's data folder and (where set) its mirror folder; none where this server is no data store.</summary>
        private string[] GetStorePaths(Guid storeId)
        {
            StoreInfo storeInfo = IsDataStore ? StoreList.GetStoreInfo(storeId) : null;
            return storeInfo == null ? null : GetStorePaths(storeId, storeInfo.StoreFolder, storeInfo.MirrorFolder);
        }

        /// <summary>The store's folder below each of the folders that is set.</summary>
        private static string[] GetStorePaths(Guid storeId, params string[] folders) =>
            folders.Where(x => x.IsUsed()).Select(x => Path.Combine(x, storeId.ToString("N"))).ToArray();

        private RawFile GetRawFile(Guid storeId, EObjView objView)
        {
            string[] storePaths = GetStorePaths(storeId);
            return storePaths == null ? null : GetRawFile(storePaths, objView);
        }

        private RawFile GetRawFile(string[] storePaths, EObjView objView)
        {
            IObjInfo objInfo = ObjInfoMgr.Current.GetObjInfo(objView.ObjEnum);
            string fileName = $"{objInfo.MetaRawStore?.RawStore ?? ERawStore.None}.{(int)objView.ObjEnum}.{objView.RecView}{cRawExt}";
            string[] filePaths = storePaths.Select(x => Path.Combine(x, fileName)).ToArray();
            if (!m_rawFiles.TryGetValue(filePaths[0], out RawFile rawFile))
                m_rawFiles[filePaths[0]] = rawFile = new RawFile(objInfo, filePaths);
            return rawFile;
        }

        /// <summary>One record file (and its mirror) with the slots of its records by id and key.</summary>
        private class RawFile
        {
            private readonly IObjInfo m_objInfo;
            private readonly string[] m_filePaths;
            private readonly int m_blockSize;
            private readonly Dictionary<Guid, (long Pos, int Blocks)> m_slots = new Dictionary<Guid, (long, int)>();
            private readonly Dictionary<int, Guid> m_keys = new Dictionary<int, Guid>();
            private long m_fileEnd;
            private int m_maxKey;
            private bool m_isScanned;

            public RawFile(IObjInfo objInfo, string[] filePaths)
            {
                m_objInfo = objInfo;
                m_filePaths = filePaths;
                m_blockSize = Math.Max(objInfo.MetaRawStore?.RawBlockSize ?? 64, 16);
            }

            /// <summary>The file's records; the walk also finds their slots (a first Read, Write or Delete walks the file for them).</summary>
            public IObjData[] ReadAll()
            {
                var records = new List<IObjData>();
                foreach (var (pos, blocks, objData) in Scan())
                {
                    if (objData != null)
                    {
                        AddSlot(objData, pos, blocks);
                        records.Add(objData);
                    }
                    m_fileEnd = pos + (long)blocks * m_blockSize;
                }
                m_isScanned = true;
                return records.ToArray();
            }

            private void EnsureScanned()
            {
                if (!m_isScanned)
                    ReadAll();
            }

            public IObjData Read(int recKey, Guid recGuid)
            {
                EnsureScanned();
                if (recGuid == Guid.Empty && !m_keys.TryGetValue(recKey, out recGuid))
                    return null;
                if (!m_slots.TryGetValue(recGuid, out var slot))
                    return null;
                using var stream = File.OpenRead(m_filePaths[0]);
                stream.Position = slot.Pos;
                return ReadSlot(new BinaryReader(stream)).ObjData;
            }

            public bool Write(IObjData objData)
            {
                EnsureScanned();
                if (objData.RecKEY == 0)
                    objData.RecKEY = m_maxKey + 1;
                byte[] rawBytes = objData.WriteBtonTag(EBtonSegment.Value);
                int blocks = (cHeader + rawBytes.Length + m_blockSize - 1) / m_blockSize;
                if (!m_slots.TryGetValue(objData.RecGUID, out var slot) && m_keys.Remove(objData.RecKEY, out Guid keyGuid))
                    m_slots.Remove(keyGuid, out slot); // the record of the same key is replaced
                if (slot.Blocks < blocks)
                {
                    if (slot.Blocks > 0)
                        WriteSlot(slot.Pos, slot.Blocks, null);
                    slot = (m_fileEnd, blocks);
                    m_fileEnd += (long)blocks * m_blockSize;
                }
                WriteSlot(slot.Pos, slot.Blocks, rawBytes);
                AddSlot(objData, slot.Pos, slot.Blocks);
                return true;
            }

            public bool Delete(IObjData objData)
            {
                EnsureScanned();
                if (!m_slots.TryGetValue(objData.RecGUID, out var slot))
                    return false;
                WriteSlot(slot.Pos, slot.Blocks, null);
                RemoveSlot(objData);
                return true;
            }

            private void AddSlot(IObjData objData, long pos, int blocks)
            {
                m_slots[objData.RecGUID] = (pos, blocks);
                m_keys[objData.RecKEY] = objData.RecGUID;
                m_maxKey = Math.Max(m_maxKey, objData.RecKEY);
            }

            private void RemoveSlot(IObjData objData)
            {
                m_slots.Remove(objData.RecGUID);
                if (m_keys.TryGetValue(objData.RecKEY, out Guid keyGuid) && keyGuid == objData.RecGUID)
                    m_keys.Remove(objData.RecKEY);
            }

            private IEnumerable<(long Pos, int Blocks, IObjData ObjData)> Scan()
            {
                if (!File.Exists(m_filePaths[0]))
                    yield break;
                using var stream = File.OpenRead(m_filePaths[0]);
                var reader = new BinaryReader(stream);
                while (stream.Position + cHeader <= stream.Length)
                {
                    long pos = stream.Position;
                    var (blocks, objData) = ReadSlot(reader);
                    yield return (pos, blocks, objData);
                    stream.Position = pos + (long)blocks * m_blockSize;
                }
            }

            private (int Blocks, IObjData ObjData) ReadSlot(BinaryReader reader)
            {
                int blocks = reader.ReadInt32(), length = reader.ReadInt32();
                if (length == 0)
                    return (blocks, null);
                IObjData objData = m_objInfo.CreateNewObjData(reader.ReadBytes(length));
                objData.FinalizeObjInit();
                return (blocks, objData);
            }

            /// <summary>Writes the slot in the file and its mirror; null bytes free the slot.</summary>
            private void WriteSlot(long pos, int blocks, byte[] rawBytes)
            {
                foreach (string filePath in m_filePaths)
                {
                    using var stream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write);
                    stream.Position = pos;
                    var writer = new BinaryWriter(stream);
                    writer.Write(blocks);
                    writer.Write(rawBytes?.Length ?? 0);
                    if (rawBytes == null)
                        continue;
                    writer.Write(rawBytes);
                    stream.SetLength(Math.Max(stream.Length, pos + (long)blocks * m_blockSize));
                }
            }
        }
    }
}
