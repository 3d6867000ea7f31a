// Stand-in for the salary declaration (ELM) receiver, the outside web service that the 004 client
// (Transmitter50) talks to; not the real service. An HttpListener on 127.0.0.1 that reads the SOAP
// 1.1 calls, decrypts the body with the receiver's private key (refapps2.key beside this file, the
// key of the certificate 004 embeds as refapps2.crt), checks the client's signature, and answers:
// Ping plainly, every other call encrypted to the certificate the call was signed with (Body as
// EncryptedData, keyed by an EncryptedKey in the Security header). Job keys, declaration IDs,
// statuses and results are computed from the declaration received; a call that names an unknown
// job key, or that cannot be decrypted or whose signature does not check, gets a SOAP fault with a
// SalaryDeclarationFault.
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using www.swissdec.ch.schema.common._20200220.Common1;
using Swissdec.Common.Sd20200220.SalaryDeclarationContainer;
using Wcf.SalaryDeclarationService;

namespace IxmeFen.NetElm.Stub
{
  public sealed class ElmReceiver : IDisposable
  {
    const string NsSoap = "http://schemas.xmlsoap.org/soap/envelope/";
    const string NsWsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
    const string NsEnc = "http://www.w3.org/2001/04/xmlenc#";
    const string NsDs = "http://www.w3.org/2000/09/xmldsig#";
    const string NsSdst = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclarationServiceTypes";

    // A declared job: its kind, the institutions (domains) it addresses, its year or month and persons.
    record Job(string Kind, string DeclarationID, string[] Domains, int Year, int Month, int Persons);

    readonly HttpListener listener = new HttpListener();
    readonly X509Certificate2 cert;
    readonly Dictionary<string, Job> jobs = new Dictionary<string, Job>();

    public string Url { get; }

    /// <summary>Starts the receiver on port (0: a free port) of 127.0.0.1, with the certificate and key in folder.</summary>
    public ElmReceiver(string folder, int port = 0)
    {
      cert = X509Certificate2.CreateFromPemFile(Path.Combine(folder, "refapps2.crt"), Path.Combine(folder, "refapps2.key"));
      if (port == 0)
      {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
      }
      Url = $"http://127.0.0.1:{port}/swissdec/SalaryDeclarationService20200220/";
      listener.Prefixes.Add(Url);
      listener.Start();
      Task.Run(Serve);
    }

    public void Dispose() => listener.Close();

    async Task Serve()
    {
      while (listener.IsListening)
      {
        HttpListenerContext ctx;
        try { ctx = await listener.GetContextAsync(); } catch (Exception) { return; }
        var doc = new XmlDocument { PreserveWhitespace = true };
        doc.Load(ctx.Request.InputStream);
        X509Certificate2 client = null;
        string answer;
        try
        {
          if (doc.GetElementsByTagName("Security", NsWsse).Count > 0) client = Open(doc);
          answer = Answer(Body(doc).ChildNodes.OfType<XmlElement>().First());
        }
        catch (Exception e)
        {
          ctx.Response.StatusCode = 500;
          answer = (e as ElmFault ?? new ElmFault("InvalidMessage", e.Message)).Xml;
        }
        XmlDocument env = Envelope(answer);
        if (client != null) Encrypt(env, client);
        byte[] bytes = Encoding.UTF8.GetBytes(env.OuterXml);
        ctx.Response.ContentType = "text/xml; charset=utf-8";
        ctx.Response.OutputStream.Write(bytes);
        ctx.Response.Close();
      }
    }

    static XmlElement Body(XmlDocument doc) => (XmlElement)doc.GetElementsByTagName("Body", NsSoap)[0];

    // Decrypts the body with the receiver's key and checks the signature; gives the signer's certificate.
    X509Certificate2 Open(XmlDocument doc)
    {
      var encXml = new EncryptedXml(doc);
      var key = new EncryptedKey();
      key.LoadXml((XmlElement)doc.GetElementsByTagName("EncryptedKey", NsEnc)[0]);
      string ski = doc.GetElementsByTagName("KeyIdentifier", NsWsse)[0]?.InnerText;
      var ownSki = (X509SubjectKeyIdentifierExtension)cert.Extensions["2.5.29.14"];
      if (ski != Convert.ToBase64String(ownSki.RawData.Skip(2).ToArray()))
        throw new ElmFault("Encryption", "The message is not encrypted for this receiver.");
      using var aes = Aes.Create();
      aes.Key = EncryptedXml.DecryptKey(key.CipherData.CipherValue, cert.GetRSAPrivateKey(), true);
      var dataElem = (XmlElement)doc.GetElementsByTagName("EncryptedData", NsEnc)[0];
      var data = new EncryptedData();
      data.LoadXml(dataElem);
      encXml.ReplaceData(dataElem, encXml.DecryptData(data, aes));

      var token = (XmlElement)doc.GetElementsByTagName("BinarySecurityToken", NsWsse)[0];
      var client = X509CertificateLoader.LoadCertificate(Convert.FromBase64String(token.InnerText));
      var signed = new WsuSignedXml(doc);
      signed.LoadXml((XmlElement)doc.GetElementsByTagName("Signature", NsDs)[0]);
      if (!signed.CheckSignature(client, true))
        throw new ElmFault("Signature", "The message signature does not check.");
      return client;
    }

    string Answer(XmlElement call) => call.LocalName switch
    {
      "Ping" => Ping(Read<PingRequest>(call)),
      "CheckInteroperability" => Interop(Read<CheckInteroperabilityRequest>(call)),
      "DeclareSalary" => Declare("Salary", call, Read<DeclareSalaryRequest>(call).RequestContext),
      "DeclareMonthTotal" => Declare("MonthTotal", call, Read<DeclareMonthTotalRequest>(call).RequestContext),
      "GetStatusFromDeclareSalary" => SalaryStatus(Read<GetStatusFromDeclareSalaryRequest>(call)),
      "GetStatusFromDeclareMonthTotal" => MonthStatus(Read<GetStatusFromDeclareMonthTotalRequest>(call)),
      "GetResultFromDeclareSalary" => SalaryResult(Read<GetResultFromDeclareSalaryRequest>(call)),
      _ => throw new ElmFault("OperationNotSupported", $"{call.LocalName} is not answered here."),
    };

    static string Ping(PingRequest req) => Write(new PingResponse(req.UserAgent, DateTime.Now));

    static string Interop(CheckInteroperabilityRequest req) => Write(new CheckInteroperabilityResponse(req.UserAgent,
      req.UmlautString == "ÄËÖÜÁÉÓÚÀÈÒÙÂÊÔÛ", req.FirstOperand == 999000000000.00m, req.UmlautString,
      req.FirstOperand + req.SecondOperand, req.FirstOperand - req.SecondOperand, DateTime.Now));

    // The job key is a hash of the declaration and its request; the period (the first 'from' date),
    // the persons and the addressed institutions are read from the declaration.
    string Declare(string kind, XmlElement call, RequestContextType context)
    {
      string hash = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(call.OuterXml + context?.RequestID)));
      string jobKey = hash[..16], from = First(call, "from");
      DateTime start = from != null ? DateTime.Parse(from) : DateTime.MinValue;
      XmlElement job = call.ChildNodes.OfType<XmlElement>().First(e => e.LocalName.StartsWith("Job"));
      string[] domains = job.SelectNodes("*[local-name()='Addressees']/*").OfType<XmlElement>().Select(e => e.LocalName).Distinct().ToArray();
      int persons = call.SelectNodes("//*[local-name()='Staff']/*[local-name()='Person']").Count;
      lock (jobs) jobs[jobKey] = new Job(kind, $"{kind}-{hash[16..28]}", domains, start.Year, start.Month, persons);
      var ctx = new ResponseContextType { DeclarationID = jobs[jobKey].DeclarationID };
      return kind == "Salary" ? Write(new DeclareSalaryResponse(ctx, jobKey)) : Write(new DeclareMonthTotalResponse(ctx, jobKey));
    }

    Job Find(string jobKey, string kind)
    {
      lock (jobs)
        if (jobKey != null && jobs.TryGetValue(jobKey, out Job job) && job.Kind == kind) return job;
      throw new ElmFault("JobKeyUnknown", $"No {kind} declaration has the job key {jobKey}.");
    }

    string SalaryStatus(GetStatusFromDeclareSalaryRequest req)
    {
      Job job = Find(req.JobKey, "Salary");
      return Write(new GetStatusFromDeclareSalaryResponse(new ResponseContextType { DeclarationID = job.DeclarationID },
        new PlausibilityStateType { Item = Notifications(job) }, true));
    }

    string MonthStatus(GetStatusFromDeclareMonthTotalRequest req)
    {
      Job job = Find(req.JobKey, "MonthTotal");
      return Write(new GetStatusFromDeclareMonthTotalResponse(new ResponseContextType { DeclarationID = job.DeclarationID },
        new DeclareMonthTotalPlausibilityStateType { Item = Notifications(job) }, true));
    }

    // One working state per addressed institution: the year and persons of a salary declaration,
    // the month of a month total; a declaration without persons gets a warning.
    static PlausibleNotificationsType Notifications(Job job)
    {
      var state = new JobStateType();
      foreach (string domain in job.Domains)
      {
        var field = typeof(JobStateType).GetField(domain.Replace("-", ""));
        var work = new WorkingStateMultiType();
        NotificationType[] note = { Note("Info", 1, job.Kind == "Salary" ? $"{domain}: {job.Persons} persons received" : $"{domain}: month {job.Month} received") };
        if (job.Kind == "Salary") work.DataYear = new[] { new DataYearType { Year = job.Year, NbBill = job.Persons, Notification = note } };
        else work.DataMonth = new[] { new DataMonthType { NotificationData = new NotificationDataType { MonthNr = job.Month }, Notification = note } };
        field?.SetValue(state, new[] { work });
      }
      return new PlausibleNotificationsType
      {
        Info = new[] { Note("Info", 2, $"{job.DeclarationID} is plausible") },
        Warning = job.Kind == "Salary" && job.Persons == 0 ? new[] { Note("Warning", 3, "The declaration names no person") } : null,
        JobState = state,
      };
    }

    // The occupational pension result: changes up to the end of the declared year.
    string SalaryResult(GetResultFromDeclareSalaryRequest req)
    {
      Job job = Find(req.Domain?.JobKey, "Salary");
      if (!job.Domains.Contains("BVG-LPP"))
        throw new ElmFault("DomainNotAddressed", $"The job {req.Domain.JobKey} does not address BVG-LPP.");
      var success = new BVGLPPSuccessType
      {
        ChangesConsideredUpTo = new DateTime(job.Year, 12, 31),
        Info = new[] { Note("Info", 4, $"{job.Persons} persons taken over") },
      };
      return Write(new GetResultFromDeclareSalaryResponse(new ResponseContextType { DeclarationID = job.DeclarationID },
        new SalaryResultType { Item = success }));
    }

    static NotificationType Note(string level, long code, string text) =>
      new NotificationType { QualityLevel = level, DescriptionCode = code, Description = text };

    static string First(XmlElement e, string localName) => e.SelectSingleNode($"//*[local-name()='{localName}']")?.InnerText;

    static T Read<T>(XmlElement e) => (T)new XmlSerializer(typeof(T)).Deserialize(new XmlNodeReader(e));

    static string Write(object value)
    {
      var sb = new StringBuilder();
      using (var w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
        new XmlSerializer(value.GetType()).Serialize(w, value);
      return sb.ToString();
    }

    static XmlDocument Envelope(string bodyXml)
    {
      var doc = new XmlDocument();
      doc.LoadXml($"<soap:Envelope xmlns:soap='{NsSoap}'><soap:Header/><soap:Body>{bodyXml}</soap:Body></soap:Envelope>");
      return doc;
    }

    // Encrypts the body's content with a fresh AES key, which goes RSA-OAEP encrypted to the client.
    static void Encrypt(XmlDocument env, X509Certificate2 client)
    {
      string keyId = "EK-" + Guid.NewGuid(), dataId = "ED-" + Guid.NewGuid();
      using var aes = Aes.Create();
      aes.KeySize = 256;
      var key = new EncryptedKey
      {
        Id = keyId,
        EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncRSAOAEPUrl),
        CipherData = new CipherData(EncryptedXml.EncryptKey(aes.Key, client.GetRSAPublicKey(), true)),
      };
      XmlElement str = env.CreateElement("wsse", "SecurityTokenReference", NsWsse);
      str.AppendChild(env.ImportNode(new KeyInfoX509Data(client).GetXml(), true));
      key.KeyInfo.AddClause(new KeyInfoNode(str));
      key.AddReference(new DataReference("#" + dataId));

      XmlElement security = env.CreateElement("wsse", "Security", NsWsse);
      security.AppendChild(env.ImportNode(key.GetXml(), true));
      env.GetElementsByTagName("Header", NsSoap)[0].AppendChild(security);

      XmlElement body = Body(env);
      var data = new EncryptedData
      {
        Id = dataId,
        Type = EncryptedXml.XmlEncElementContentUrl,
        EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncAES256Url),
        CipherData = new CipherData(new EncryptedXml(env).EncryptData(body, aes, true)),
      };
      XmlElement dataStr = env.CreateElement("wsse", "SecurityTokenReference", NsWsse);
      XmlElement reference = env.CreateElement("wsse", "Reference", NsWsse);
      reference.SetAttribute("URI", "#" + keyId);
      dataStr.AppendChild(reference);
      data.KeyInfo.AddClause(new KeyInfoNode(dataStr));
      EncryptedXml.ReplaceElement(body, data, true);
    }

    // A SalaryDeclarationFault in a SOAP fault's detail.
    sealed class ElmFault : Exception
    {
      public string Xml { get; }

      public ElmFault(string code, string text) : base(text)
      {
        var context = new FaultContextType { InstitutionName = "ELM receiver stand-in", TransmissionDate = DateTime.Now, ResponseID = Guid.NewGuid().ToString("N")[..10] };
        var state = new FaultStateType { Code = code, Error = new NotificationsType { Note("Error", 9, text) } };
        Xml = $"<soap:Fault xmlns:soap='{NsSoap}'><faultcode>soap:Client</faultcode><faultstring>{System.Security.SecurityElement.Escape(text)}</faultstring>"
          + $"<detail><sdst:SalaryDeclarationFault xmlns:sdst='{NsSdst}'>{Write(context)}{Write(state)}</sdst:SalaryDeclarationFault></detail></soap:Fault>";
      }
    }

    // Resolves the signature's references to wsu:Id attributes (the timestamp) besides plain Id.
    sealed class WsuSignedXml : SignedXml
    {
      public WsuSignedXml(XmlDocument doc) : base(doc) { }

      public override XmlElement GetIdElement(XmlDocument doc, string id) =>
        base.GetIdElement(doc, id) ?? doc.SelectSingleNode($"//*[@*[local-name()='Id']='{id}']") as XmlElement;
    }
  }
}
