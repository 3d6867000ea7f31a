/*
 * Runs the ZH tax client, ZHServiceProxy, against a ZHServiceStub that knows one user and listens
 * on 127.0.0.1. xUnit builds a new instance of the class for each test, so each test gets a fresh
 * stub, which Dispose closes. Most tests log in through LoggedIn and then call the service
 * operations on proxy.WebSvc. They check either the typed answers or the message of the
 * FaultException the service throws. Declaration builds the XML payload, and the tests vary its
 * tax period and its size.
 */
using System.ServiceModel;
using System.Text;
using IxmeFen.NetZhs30;
using IxmeFen.Stubs;

namespace IxmeFen.NetZhs30.Tests;

/// <summary>
/// Does the taxation module's part (ZHSendStaVM, ZHDueDateVM on ZHServicesVM) through the client
/// against the ZH service stand-in (stubs/ZHService), which each test starts on 127.0.0.1.
/// </summary>
public sealed class ZHServiceTests : IDisposable
{
  /// <summary>
  /// This number is used both in the submits and in the first deadline CSV row, where the stub
  /// answers OK.
  /// </summary>
  private const string cSvn = "7561234567897";
  /// <summary>
  /// These credentials must match the ones LoggedIn and the login test pass to Login.
  /// </summary>
  private readonly ZHServiceStub m_stub = new("treuhand", "geheim");

  public void Dispose() => m_stub.Dispose();

  /// <summary>
  /// ConfirmTerms is called only when NeedApproval is set: once this stub has had its terms
  /// confirmed, a later login gets a session straight away.
  /// </summary>
  private async Task<ZHServiceProxy> LoggedIn()
  {
    var proxy = new ZHServiceProxy(m_stub.Address);
    await proxy.Login("treuhand", "geheim");
    if (proxy.NeedApproval) await proxy.ConfirmTerms();
    return proxy;
  }

  /// <summary>
  /// For example, Declaration(2024, 2) holds taxPeriod 2024, an empty revenue element and two
  /// assets: "Konto 1" with amount 100 and "Konto 2" with amount 200.
  /// </summary>
  private static byte[] Declaration(int taxPeriod, int items = 0) => Encoding.UTF8.GetBytes(
    $"<declaration><header><taxPeriod>{taxPeriod}</taxPeriod></header><revenue />" +
    string.Concat(Enumerable.Range(1, items).Select(i => $"<asset><name>Konto {i}</name><amount>{i * 100}</amount></asset>")) + "</declaration>");

  [Fact]
  public async Task PingAnswersWithTheServiceTime()
  {
    // The ping answer is a Unix time in milliseconds, and it must fall within the last minute.
    var ping = await new ZHServiceProxy(m_stub.Address).WebSvc.pingAsync(new ping());
    Assert.InRange(DateTimeOffset.FromUnixTimeMilliseconds(ping.pingResponse.@return), DateTimeOffset.Now.AddMinutes(-1), DateTimeOffset.Now);
  }

  [Fact]
  public async Task LoginAsksForTheTermsOnceAndLogoutEndsTheSession()
  {
    var proxy = new ZHServiceProxy(m_stub.Address);
    Assert.True(proxy.NeedLogin);
    // A wrong password faults and leaves the proxy still needing a login.
    await Assert.ThrowsAsync<FaultException>(() => proxy.Login("treuhand", "falsch"));
    await proxy.Login("treuhand", "geheim");
    Assert.True(proxy.NeedApproval);
    Assert.Contains("Nutzungsbedingungen", proxy.TermsOfUse);
    var check = new checkDeclarationData { sessionId = proxy.SessionId, year = 2024, declarationData = Declaration(2024) };
    // Until the terms are confirmed, the session exists but the service refuses calls made with
    // it.
    Assert.Contains("nicht bestätigt", (await Assert.ThrowsAsync<FaultException>(() => proxy.WebSvc.checkDeclarationDataAsync(check))).Message);
    await proxy.ConfirmTerms();
    Assert.True(proxy.HasSession);

    // The second proxy logs in on the same stub, so no terms are asked and HasSession holds at
    // once.
    var again = new ZHServiceProxy(m_stub.Address);
    await again.Login("treuhand", "geheim");
    Assert.True(again.HasSession);
    check.sessionId = again.SessionId;
    await again.Logout();
    Assert.True(again.NeedLogin);
    // The session id taken before Logout is refused afterwards.
    Assert.Contains("Session ist abgelaufen", (await Assert.ThrowsAsync<FaultException>(() => again.WebSvc.checkDeclarationDataAsync(check))).Message);
  }

  [Fact]
  public async Task CheckFindsTheProblemsOfWhatItReceived()
  {
    var proxy = await LoggedIn();
    // The year asked is 2024 but the payload says 2023. This mismatch is the error at taxPeriod,
    // and the warning points at the empty revenue element.
    var check = await proxy.WebSvc.checkDeclarationDataAsync(new checkDeclarationData { sessionId = proxy.SessionId, year = 2024, declarationData = Declaration(2023) });
    var problems = check.checkDeclarationDataResponse.declarationDataCheckResult.validationProblem;
    Assert.Equal([validationProblemSeverity.Error, validationProblemSeverity.Warning], problems.Select(p => p.severity));
    Assert.Contains("2023", problems[0].message);
    Assert.Equal("/declaration/header/taxPeriod", problems[0].source[0]);
    Assert.Equal("/declaration/revenue", problems[1].source[0]);
  }

  [Fact]
  public async Task SubmitGivesReceiptAndPdfsThenASecondSubmitIsRefusedAndAResubmitTaken()
  {
    var proxy = await LoggedIn();
    var annex = declarationAnnex.CreateZHAnnex(IxmeFen.Defines.ETaxZHAnnex.edv0120a, "Liegenschaft Zürich");
    annex.annexName = "Document1.pdf";
    annex.annexData = new byte[30000];
    // With 2000 assets and a 30000-byte annex, the request is far larger than a minimal one.
    var submit = new submitStE { sessionId = proxy.SessionId, year = 2024, svn = cSvn, accessCode = "AB12", declarationData = Declaration(2024, 2000), declarationAnnexes = [annex], sourceSoftware = "Tests" };

    var result = (await proxy.WebSvc.submitStEAsync(submit)).submitStEResponse.SubmitStEResult;
    Assert.StartsWith("BC-2024-", result.bcId);
    var ste = Encoding.Latin1.GetString(result.ste);
    Assert.StartsWith("%PDF-", ste);
    Assert.Contains(result.bcId, ste);
    Assert.Contains("Document1.pdf  [ann120]  Liegenschaft Zürich, 30000 Bytes", ste);
    Assert.True(result.da1Pdf.Length > 65536, "the forms copy is larger than a default receive size");

    // Posting the same submit a second time is refused, while resubmitStE is accepted and gets a
    // new bcId.
    var refused = await Assert.ThrowsAsync<FaultException>(() => proxy.WebSvc.submitStEAsync(submit));
    Assert.Contains("bereits eingereicht", refused.Message);
    var resubmit = new resubmitStE { sessionId = proxy.SessionId, year = 2024, svn = cSvn, accessCode = "AB12", declarationData = Declaration(2024) };
    var second = (await proxy.WebSvc.resubmitStEAsync(resubmit)).resubmitStEResponse.SubmitStEResult;
    Assert.NotEqual(result.bcId, second.bcId);
    Assert.Contains("zweite Einreichung", Encoding.Latin1.GetString(second.receipt));
  }

  [Fact]
  public void FurtherDeductionsAreAllFiledUnder284()
  {
    // All four further-deduction kinds must map to the same annexType, ann284.
    var kinds = new[] { IxmeFen.Defines.ETaxZHAnnex.edv0284_, IxmeFen.Defines.ETaxZHAnnex.edv0284a, IxmeFen.Defines.ETaxZHAnnex.edv0284b, IxmeFen.Defines.ETaxZHAnnex.edv0284f };
    Assert.All(kinds, kind => Assert.Equal(annexType.ann284, declarationAnnex.CreateZHAnnex(kind).annexType));
  }

  [Fact]
  public async Task DeadlineExtensionsAnswerEachRow()
  {
    var proxy = await LoggedIn();
    // The CSV has a header line and two rows. The first row uses cSvn and is expected OK with 30
    // November of the current year; the second is expected invalidSVN.
    var csv = "AHVN13;VORNAME;NACHNAME;GEBURTSDATUM;GESCHLECHT;PID_GEMEINDE;BFSNR;GEMEINDE;KANTON\r\n"
      + $"{cSvn};Anna;Muster;;;;261;;ZH\r\n7561234567890;Beat;Beispiel;;;;230;;ZH";
    var request = new submitDeadlineExtensionsAsCSV { sessionId = proxy.SessionId, deadlineExtensions = Encoding.UTF8.GetBytes(csv), sourceSoftware = "Tests" };
    var rows = (await proxy.WebSvc.submitDeadlineExtensionsAsCSVAsync(request)).submitDeadlineExtensionsAsCSVResponse.DeadLineExtensionSubmitResult.deadlineExtensionData;

    Assert.Equal([deadLineExtensionState.OK, deadLineExtensionState.invalidSVN], rows.Select(r => r.state));
    Assert.Equal(("Muster", "261", new DateTime(DateTime.Now.Year, 11, 30)), (rows[0].lastName, rows[0].municipalityId, rows[0].extensionDate));
    Assert.Equal("7561234567890", rows[1].svn);
  }
}
