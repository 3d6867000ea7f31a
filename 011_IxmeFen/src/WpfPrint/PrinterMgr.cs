using System.IO;
using System.Printing;
using System.Windows.Controls;
using System.Xml;

namespace IxmeFen.WpfPrint
{
  /// <summary>
  /// The printers of this machine (local and connected queues of the print spooler), read once, with what the tax
  /// output asks of them: duplex, colour, A3 paper, TrueType download and the paper trays.
  /// </summary>
  public class PrinterMgr
  {
    static PrinterMgr s_current;
    public static PrinterMgr Current => s_current ??= new PrinterMgr();

    List<PrinterInfo> m_printers;

    /// <summary>Without a spooler (or any printer) the list stays empty.</summary>
    public IReadOnlyList<PrinterInfo> Printers
    {
      get
      {
        if (m_printers == null)
        {
          m_printers = new List<PrinterInfo>();
          try
          {
            using var server = new LocalPrintServer();
            foreach (PrintQueue queue in server.GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections }))
              m_printers.Add(new PrinterInfo(queue));
          }
          catch (Exception) { }
        }
        return m_printers;
      }
    }

    /// <summary>The printer of that name (full or queue name, any case); null for a blank or unknown name.</summary>
    public PrinterInfo GetPrinterByName(string printerName)
    {
      if (string.IsNullOrWhiteSpace(printerName)) return null;
      return Printers.FirstOrDefault(p => string.Equals(p.PrinterName, printerName, StringComparison.OrdinalIgnoreCase))
        ?? Printers.FirstOrDefault(p => string.Equals(p.QueueName, printerName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>The machine's default printer; null where there is none.</summary>
    public PrinterInfo GetDefaultPrinter()
    {
      try
      {
        using var server = new LocalPrintServer();
        using var queue = server.DefaultPrintQueue;
        return GetPrinterByName(queue?.FullName) ?? GetPrinterByName(queue?.Name);
      }
      catch (Exception) { return null; }
    }

    /// <summary>A print dialog set to the printer's queue, without showing it; null where the queue can't be opened.</summary>
    public PrintDialog GetPrintContext(string printerName, string printServer)
    {
      try
      {
        string queueName = GetPrinterByName(printerName)?.QueueName ?? printerName;
        PrintServer server = string.IsNullOrEmpty(printServer) ? new LocalPrintServer() : new PrintServer(printServer);
        return new PrintDialog { PrintQueue = server.GetPrintQueue(queueName) };
      }
      catch (Exception) { return null; }
    }
  }

  public class PrinterInfo
  {
    internal PrinterInfo(PrintQueue queue)
    {
      PrinterName = queue.FullName;
      QueueName = queue.Name;
      PrintServer = queue.HostingPrintServer?.Name;
      PrintCapabilities caps = queue.GetPrintCapabilities();
      HasDuplex = caps.DuplexingCapability.Any(d => d is Duplexing.TwoSidedLongEdge or Duplexing.TwoSidedShortEdge);
      HasColor = caps.OutputColorCapability.Contains(OutputColor.Color);
      HasA3Tray = caps.PageMediaSizeCapability.Any(m => m.PageMediaSizeName == PageMediaSizeName.ISOA3);
      HasTTFSupport = caps.TrueTypeFontModeCapability.Contains(TrueTypeFontMode.DownloadAsNativeTrueTypeFont);
      Trays = PrinterTray.ReadTrays(queue.GetPrintCapabilitiesAsXml());
    }

    public string PrinterName { get; }
    public string QueueName { get; }
    public string PrintServer { get; }
    public bool HasDuplex { get; }
    public bool HasColor { get; }
    public bool HasA3Tray { get; }
    public bool HasTTFSupport { get; }
    public IReadOnlyList<PrinterTray> Trays { get; }

    /// <summary>The tray of that (display or option) name; null for a blank or unknown name.</summary>
    public PrinterTray GetTrayByName(string trayName) =>
      string.IsNullOrWhiteSpace(trayName) ? null : Trays.FirstOrDefault(t => t.Name == trayName || t.OptionName == trayName);
  }

  /// <summary>
  /// One paper tray of a printer: an option of its input bin feature (Print Schema: psk:JobInputBin, PageInputBin or
  /// DocumentInputBin), which SetTray writes into a print ticket.
  /// </summary>
  public class PrinterTray
  {
    const string cPSF = "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework";
    const string cPSK = "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords";

    PrinterTray(string featureName, string optionNs, string optionName, string displayName)
    {
      (FeatureName, OptionNs, OptionName) = (featureName, optionNs, optionName);
      Name = string.IsNullOrEmpty(displayName) ? optionName : displayName;
    }

    public string Name { get; }
    public string FeatureName { get; }
    public string OptionName { get; }
    string OptionNs { get; }

    internal static List<PrinterTray> ReadTrays(Stream capabilities)
    {
      var trays = new List<PrinterTray>();
      var xml = new XmlDocument();
      xml.Load(capabilities);
      var ns = new XmlNamespaceManager(xml.NameTable);
      ns.AddNamespace("psf", cPSF);
      foreach (XmlElement feature in xml.SelectNodes("//psf:Feature", ns))
      {
        string featureName = LocalName(feature, feature.GetAttribute("name"), out string featureNs);
        if (featureNs != cPSK || !featureName.EndsWith("InputBin")) continue;
        foreach (XmlElement option in feature.SelectNodes("psf:Option", ns))
        {
          string optionName = LocalName(option, option.GetAttribute("name"), out string optionNs);
          string display = option.SelectSingleNode("psf:Property[contains(@name,'DisplayName')]/psf:Value", ns)?.InnerText;
          if (optionName.Length > 0)
            trays.Add(new PrinterTray(featureName, optionNs, optionName, display));
        }
      }
      return trays;
    }

    static string LocalName(XmlElement element, string qualified, out string uri)
    {
      int colon = qualified.IndexOf(':');
      uri = colon < 0 ? null : element.GetNamespaceOfPrefix(qualified.Substring(0, colon));
      return qualified.Substring(colon + 1);
    }

    /// <summary>The ticket with this tray as its input bin (the same feature's earlier choice replaced).</summary>
    public PrintTicket SetTray(PrintTicket printTicket)
    {
      var xml = new XmlDocument();
      xml.Load(printTicket.GetXmlStream());
      XmlElement root = xml.DocumentElement;
      string Prefix(string uri, string wanted)
      {
        string prefix = root.GetPrefixOfNamespace(uri);
        if (string.IsNullOrEmpty(prefix))
          root.SetAttribute("xmlns:" + (prefix = wanted), uri);
        return prefix;
      }
      string featureName = Prefix(cPSK, "psk") + ":" + FeatureName;
      string optionName = (OptionNs == null ? "" : Prefix(OptionNs, "trayns") + ":") + OptionName;
      foreach (XmlElement old in root.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "Feature" && e.GetAttribute("name").EndsWith(":" + FeatureName)).ToList())
        root.RemoveChild(old);
      XmlElement feature = xml.CreateElement("psf", "Feature", cPSF);
      feature.SetAttribute("name", featureName);
      XmlElement option = xml.CreateElement("psf", "Option", cPSF);
      option.SetAttribute("name", optionName);
      feature.AppendChild(option);
      root.AppendChild(feature);
      var stream = new MemoryStream();
      xml.Save(stream);
      stream.Position = 0;
      return new PrintTicket(stream);
    }
  }
}
