using IxmeFen;
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace IxmeFen.WpfFunc
{
  public static class ResourceHelper
  {
    /// <summary>
    /// Helper function to load XAML resource-URI-based references, usually from assembly ZIP files / packages.
    /// => e.g. "app/Sample.Module.dll/Sample.Module;component/Resources/ScreenDict.xaml";
    /// => e.g. @"app/Sample.Module.dll/Sample.Module;component/Resources/ViewIcons.png";
    /// </summary>
    public static T LoadResourceFromPackage<T>(string uriPath)
    {
      T tResult = default;
      // GetResourceStream resolves pack-style URIs relative to the application; the result is used
      // without a null check.
      var srcInfo = Application.GetResourceStream(new Uri(uriPath, UriKind.RelativeOrAbsolute));

      // handle XAML cases ...
      if (srcInfo.ContentType == "application/xaml+xml") {
        var tObject = XamlReader.Load(srcInfo.Stream);
        if (tObject is ResourceDictionary dict) {
          // extract item of type T (first found is taken) ...
          var dictEnumerator = dict.GetEnumerator();
          while (dictEnumerator.MoveNext()) {
            var entry = dictEnumerator.Value;
            if (entry is T) { 
              tResult = (T)entry;
              break;
            }
          }
        } else tResult = (T)tObject; // try cast to T
      }
      
      // handle bitmap image cases ...
      else if (srcInfo.ContentType.IndexOf("image") >= 0) {
        var imgSource = new BitmapImage();
        imgSource.BeginInit();
        imgSource.CacheOption = BitmapCacheOption.OnLoad;
        imgSource.StreamSource = srcInfo.Stream;
        imgSource.EndInit();
        // Freezing makes the bitmap usable across threads and independent of later changes.
        imgSource.Freeze();

        // Only ImageSource and Image are produced from images; any other T yields default.
        if (typeof(T) == typeof(ImageSource)) {
          tResult = (T)(object)imgSource;
        }
        else if (typeof(T) == typeof(Image)) {
          tResult = (T)(object)new Image { Source = imgSource };
        }
      }

      // cleanup & exit ...
      srcInfo.Stream.Close();
      srcInfo.Stream.Dispose();
      return tResult;
    }

    private static byte[] sRgbIccFile;
    public static byte[] GetRgbIccProfile()
    {
      // The profile bytes are loaded once and cached; later calls return the same array instance.
      if (sRgbIccFile == null) {
        using (var stream = typeof(ResourceHelper).GetTypeInfo().Assembly.GetManifestResourceStream("IxmeFen.WpfKit.Resources.rgb.icc")) {
          sRgbIccFile = new byte[stream.Length];
          // A single Read is assumed to fill the whole array for a manifest resource stream.
          stream.Read(sRgbIccFile, 0, sRgbIccFile.Length);
        }
      }
      return sRgbIccFile;
    }

    /// <summary>
    /// Gets a ZIP'ed resource as a ready-to-use memory stream.
    /// So, in addition to simply creating a MemoryStream, this function also 
    /// handles: 
    ///   a) type-specifc resource path formatting
    ///   b) deflate / decompression
    ///   c) various error cases
    /// </summary>
    /// <param name="assType">any type defined in the application or library assembly</param>
    /// <param name="resName">the resource file name, incl. extension</param>
    /// <returns>The decompressed content of the first ZIP entry</returns>
    public static Stream GetZipResource(Type assType, string resName)
    {
      var result = new MemoryStream();
      try {

        // The resource name is built from the assembly's simple name plus the file name, so resName
        // must include its extension.
        var sNamespPath = $"{assType.Assembly.GetName().Name}.{resName}";
        using (var stream = new ZipArchive(assType.Assembly.GetManifestResourceStream(sNamespPath))) {
          // Only the first entry of the archive is used; an empty archive throws and ends in the
          // catch.
          stream.Entries[0].Open().CopyTo(result);
          result.Position = 0;
        }

      }
      catch {
        // On any failure a debugger break is issued and an empty stream at position 0 is returned
        // instead of null.
        System.Diagnostics.Debugger.Break();
      }
      return result;
    }

  } // ResourceHelper

} // end ns
