// Stand-in for the canton of Zurich's trustee tax service (SOAP 1.1 over http, XML namespace
// http://services.zh.ch/xmlns/thws/3/1), the server that the ZH client (007) and the taxation
// module (014) talk to. It is not that service: it listens on 127.0.0.1 (HttpListener), accepts the
// one user it is given, and answers the operations the callers use: ping, loginTHUser,
// getTermsOfUseToConfirm, confirmTermsOfUse, logout, checkDeclarationData, submitStE, resubmitStE
// and submitDeadlineExtensionsAsCSV. It keeps the sessions (ended by logout or after
// SessionTimeout without a call: "Session ist abgelaufen"), asks each user once for the terms of
// use, checks a declaration's XML (problems computed from what it received), answers a submission
// with a receipt, a copy and a forms PDF it writes itself, refuses a second submission ("bereits
// eingereicht") and allows one resubmission, and answers each deadline extension CSV row. Other
// operations answer with a fault. Its state lives in memory.
namespace IxmeFen.Stubs;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

public sealed class ZHServiceStub : IDisposable
{
  static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
  static readonly XNamespace Ns = "http://services.zh.ch/xmlns/thws/3/1";
  const string cTerms = "Nutzungsbedingungen treuhand.services.zh.ch (Stand-in): Die Treuhänderin handelt im Auftrag der Steuerpflichtigen.";

  readonly HttpListener m_listener = new();
  readonly string m_user, m_password;
  readonly Dictionary<string, (string User, DateTime LastUse)> m_sessions = new();
  readonly HashSet<string> m_termsConfirmed = new();
  readonly Dictionary<string, int> m_submissions = new();
  readonly HashSet<string> m_extended = new();
  int m_bcCount;

  public string Address { get; }
  public TimeSpan SessionTimeout { get; set; } = TimeSpan.FromMinutes(20);

  /// <summary>Starts the service on port (0: a free port) of 127.0.0.1 for the one user given.</summary>
  public ZHServiceStub(string user, string password, int port = 0)
  {
    (m_user, m_password) = (user, password);
    if (port == 0)
    {
      var probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
    }
    Address = $"http://127.0.0.1:{port}/thws/";
    m_listener.Prefixes.Add(Address);
    m_listener.Start();
    _ = Task.Run(Serve);
  }

  public void Dispose() => m_listener.Close();

  async Task Serve()
  {
    while (m_listener.IsListening)
    {
      HttpListenerContext ctx;
      try { ctx = await m_listener.GetContextAsync(); } catch { return; }
      _ = Task.Run(() => Answer(ctx));
    }
  }

  void Answer(HttpListenerContext ctx)
  {
    XElement answer;
    try
    {
      var request = XDocument.Load(ctx.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
      lock (m_sessions) answer = Dispatch(request.Name.LocalName, request);
      ctx.Response.StatusCode = 200;
    }
    catch (Exception ex)
    {
      var (fault, message) = ex is FaultError fe ? (fe.Fault, fe.Message) : ("TechnicalException", ex.Message);
      answer = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", message),
        new XElement("detail", new XElement(Ns + fault, new XElement("message", message))));
      ctx.Response.StatusCode = 500;
    }
    var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", answer));
    var bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
    ctx.Response.ContentType = "text/xml; charset=utf-8";
    ctx.Response.OutputStream.Write(bytes);
    ctx.Response.Close();
  }

  XElement Dispatch(string op, XElement req)
  {
    switch (op)
    {
      case "ping":
        return Reply(op, ("return", DateTimeOffset.Now.ToUnixTimeMilliseconds()));
      case "loginTHUser":
        if (Text(req, "username") != m_user || Text(req, "password") != m_password)
          throw new FaultError("LoginFailedException", "Anmeldung fehlgeschlagen: Benutzer oder Passwort falsch");
        var sessionId = Guid.NewGuid().ToString("N");
        m_sessions[sessionId] = (m_user, DateTime.Now);
        return Reply(op, ("sessionId", sessionId));
      case "getTermsOfUseToConfirm":
        return Reply(op, ("termsOfUse", m_termsConfirmed.Contains(Session(req, false)) ? null : cTerms));
      case "confirmTermsOfUse":
        m_termsConfirmed.Add(Session(req, false));
        return Reply(op);
      case "logout":
        Session(req, false);
        m_sessions.Remove(Text(req, "sessionId"));
        return Reply(op);
      case "checkDeclarationData":
        Session(req, true);
        return Reply(op, ("declarationDataCheckResult", Check(req).Select(Problem)));
      case "submitStE":
      case "resubmitStE":
        Session(req, true);
        return Reply(op, ("SubmitStEResult", Submit(req, op == "resubmitStE")));
      case "submitDeadlineExtensionsAsCSV":
        Session(req, true);
        return Reply(op, ("DeadLineExtensionSubmitResult", Extensions(Encoding.UTF8.GetString(Bytes(req, "deadlineExtensions")))));
      default:
        throw new FaultError("TechnicalException", $"{op} wird vom Stand-in nicht angeboten");
    }
  }

  /// <summary>The user of a live session; a session past its timeout is ended.</summary>
  string Session(XElement req, bool needTerms)
  {
    var sessionId = Text(req, "sessionId") ?? "";
    if (!m_sessions.TryGetValue(sessionId, out var session) || DateTime.Now - session.LastUse > SessionTimeout)
    {
      m_sessions.Remove(sessionId);
      throw new FaultError("SessionExpiredException", "Session ist abgelaufen, bitte neu anmelden");
    }
    m_sessions[sessionId] = (session.User, DateTime.Now);
    if (needTerms && !m_termsConfirmed.Contains(session.User))
      throw new FaultError("TermsOfUseNotConfirmedException", "Die Nutzungsbedingungen sind nicht bestätigt");
    return session.User;
  }

  /// <summary>
  /// Problems of the declaration XML: unreadable (Fatal), its taxPeriod missing or not the year
  /// (Error), each empty element (Warning). Sources are element paths.
  /// </summary>
  static List<(string Severity, string Message, string Source)> Check(XElement req)
  {
    var year = Text(req, "year");
    XElement root;
    try { root = XDocument.Parse(Encoding.UTF8.GetString(Bytes(req, "declarationData"))).Root; }
    catch (Exception ex) { return [("Fatal", $"Die Steuererklärung ist kein lesbares XML: {ex.Message}", "declarationData")]; }
    var problems = new List<(string, string, string)>();
    var period = root.Descendants().FirstOrDefault(x => x.Name.LocalName == "taxPeriod");
    if (period == null) problems.Add(("Error", "Die Steuerperiode (taxPeriod) fehlt", Path(root)));
    else if (period.Value.Trim() != year) problems.Add(("Error", $"Die Steuerperiode {period.Value} ist nicht das Jahr {year}", Path(period)));
    foreach (var empty in root.Descendants().Where(x => x.IsEmpty && !x.HasAttributes))
      problems.Add(("Warning", $"Leeres Element {empty.Name.LocalName}", Path(empty)));
    return problems;
  }

  static XElement Problem((string Severity, string Message, string Source) p) =>
    new("validationProblem", new XElement("message", p.Message), new XElement("source", p.Source), new XElement("severity", p.Severity));

  IEnumerable<XElement> Submit(XElement req, bool resubmit)
  {
    string svn = Text(req, "svn"), year = Text(req, "year");
    if (!IsSvn(svn)) throw new FaultError("InvalidDataException", $"Die SVN {svn} ist ungültig");
    if (string.IsNullOrWhiteSpace(Text(req, "accessCode"))) throw new FaultError("InvalidDataException", "Der Zugangscode fehlt");
    var errors = Check(req).Where(p => p.Severity is "Error" or "Fatal").ToList();
    if (errors.Count > 0) throw new FaultError("ValidationException", "Die Steuererklärung ist nicht gültig: " + errors[0].Message);
    m_submissions.TryGetValue($"{year}/{svn}", out var count);
    if (!resubmit && count > 0) throw new FaultError("InvalidDataException", $"Die Steuererklärung {year} der SVN {svn} wurde bereits eingereicht");
    if (resubmit && count != 1) throw new FaultError("InvalidDataException", count == 0 ? "Die Steuererklärung wurde noch nicht eingereicht" : "Die Steuererklärung kann nicht nochmals übermittelt werden");
    m_submissions[$"{year}/{svn}"] = count + 1;

    var bcId = $"BC-{year}-{++m_bcCount:D6}";
    string[] receipt = [resubmit ? "Empfangsquittung (zweite Einreichung)" : "Empfangsquittung", "", $"Geschäftsfall: {bcId}",
      $"Steuerperiode: {year}", $"SVN: {svn}", $"Eingang: {DateTime.Now:dd.MM.yyyy HH:mm}", $"Software: {Text(req, "sourceSoftware")}"];
    var annexes = req.Element("declarationAnnexes")?.Elements("declarationAnnex").Select((a, i) =>
      $"{i + 1}. {Text(a, "annexName")}  [{Text(a, "annexType")}]  {Text(a, "remarks")}, {Bytes(a, "annexData").Length} Bytes").ToArray() ?? [];
    var forms = XDocument.Parse(Encoding.UTF8.GetString(Bytes(req, "declarationData"))).Root.Descendants()
      .Where(x => !x.HasElements && x.Value.Length > 0).Select(x => $"{Path(x)}: {x.Value}");
    return [new("receipt", Convert.ToBase64String(Pdf([receipt]))),
      new("ste", Convert.ToBase64String(Pdf([receipt, ["Belegliste", "", .. annexes]]))),
      new("da1Pdf", Convert.ToBase64String(Pdf(forms.Chunk(60).Prepend(["Formulare " + bcId])))),
      new("bcId", bcId)];
  }

  /// <summary>One answer per CSV row (header AHVN13;VORNAME;NACHNAME;...;PID_GEMEINDE;BFSNR;GEMEINDE;KANTON).</summary>
  IEnumerable<XElement> Extensions(string csv)
  {
    var lines = csv.Split(["\r\n", "\n"], StringSplitOptions.RemoveEmptyEntries);
    var head = lines[0].Split(';').Select((name, i) => (name, i)).ToDictionary(x => x.name, x => x.i);
    foreach (var line in lines.Skip(1))
    {
      var cols = line.Split(';');
      string Col(string name) => head.TryGetValue(name, out var i) && i < cols.Length ? cols[i].Trim() : "";
      string svn = Col("AHVN13"), bfs = Col("BFSNR");
      var state =
        new[] { Col("VORNAME"), Col("NACHNAME"), bfs, Col("KANTON") }.Any(string.IsNullOrEmpty) ? "missingField"
        : Col("VORNAME").Length > 30 || Col("NACHNAME").Length > 30 ? "fieldTooLong"
        : svn.Length > 0 && !IsSvn(svn) ? "invalidSVN"
        : !Col("PID_GEMEINDE").All(char.IsAsciiDigit) ? "invalidPID"
        : Col("KANTON") != "ZH" ? "personNotInZH"
        : !int.TryParse(bfs, out var bfsNr) || bfsNr < 1 || bfsNr > 298 ? "invalidMunicipalityId"
        : svn.Length > 0 && !m_extended.Add(svn) ? "duplicateSVNinTaxPeriod"
        : "valid";
      yield return new XElement("deadlineExtensionData", new XElement("svn", svn), new XElement("firstName", Col("VORNAME")),
        new XElement("lastName", Col("NACHNAME")), new XElement("municipalityId", bfs), new XElement("municipalityName", Col("GEMEINDE")),
        state == "valid" ? new XElement("extensionDate", $"{DateTime.Now.Year}-11-30") : null, new XElement("state", state));
    }
  }

  /// <summary>A Swiss social security number: 756 and 10 digits, the last an EAN-13 check digit.</summary>
  static bool IsSvn(string svn) =>
    svn?.Length == 13 && svn.StartsWith("756") && svn.All(char.IsAsciiDigit) && IxmeFen.Checksum.ModuloHelper.CheckEan13(svn);

  static XElement Reply(string op, params (string Name, object Value)[] members) =>
    new(Ns + (op + "Response"), members.Where(m => m.Value != null).Select(m => new XElement(m.Name, m.Value)));

  static string Text(XElement parent, string name) => parent.Element(name)?.Value;
  static byte[] Bytes(XElement parent, string name) => Convert.FromBase64String(Text(parent, name) ?? "");
  static string Path(XElement x) => string.Concat(x.AncestorsAndSelf().Reverse().Select(a => "/" + a.Name.LocalName));

  /// <summary>A PDF of text pages (Helvetica, A4), one string array a page.</summary>
  static byte[] Pdf(IEnumerable<string[]> pages)
  {
    var objs = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", "", "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
    var kids = new List<string>();
    foreach (var page in pages)
    {
      var text = string.Concat(page.Select(l => $"({l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")}) Tj T* "));
      var content = $"BT /F1 10 Tf 12 TL 50 800 Td {text}ET";
      objs.Add($"<< /Length {content.Length} >>\nstream\n{content}\nendstream");
      objs.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {objs.Count} 0 R >>");
      kids.Add($"{objs.Count} 0 R");
    }
    objs[1] = $"<< /Type /Pages /Kids [{string.Join(" ", kids)}] /Count {kids.Count} >>";
    var pdf = new StringBuilder("%PDF-1.4\n");
    var offsets = new List<int>();
    for (int i = 0; i < objs.Count; i++)
    {
      offsets.Add(pdf.Length);
      pdf.Append($"{i + 1} 0 obj\n{objs[i]}\nendobj\n");
    }
    int xref = pdf.Length;
    pdf.Append($"xref\n0 {objs.Count + 1}\n0000000000 65535 f \n");
    offsets.ForEach(o => pdf.Append($"{o:D10} 00000 n \n"));
    pdf.Append($"trailer\n<< /Size {objs.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
    return Encoding.Latin1.GetBytes(pdf.ToString());
  }

  sealed class FaultError(string fault, string message) : Exception(message)
  {
    public string Fault { get; } = fault;
  }
}
