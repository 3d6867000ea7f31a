using System.IO;

namespace IxmeFen.ImgBitmap
{
    /// <summary>Reads the images the image dialogs store.</summary>
    public static class ImageHelper
    {
        /// <summary>The file's bytes; null where the file is not there.</summary>
        public static byte[] BytesFromFile(string fileName) => File.Exists(fileName) ? File.ReadAllBytes(fileName) : null;
    }
}
