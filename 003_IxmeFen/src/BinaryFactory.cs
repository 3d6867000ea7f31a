using System.IO;
using System.Text;

namespace IxmeFen;

/// <summary>
/// Plain binary readers and writers over memory, for the layouts of BinaryExt (UTF-8 texts).
/// A writer's bytes are taken with GetBinary().
/// </summary>
public static class BinaryFactory {
    public static BinaryReader GetReader(byte[] srcBytes) => new BinaryReader(new MemoryStream(srcBytes ?? []), Encoding.UTF8);

    public static BinaryWriter GetWriter() => new BinaryWriter(new MemoryStream(), Encoding.UTF8);
}
