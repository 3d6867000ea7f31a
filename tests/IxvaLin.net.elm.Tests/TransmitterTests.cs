/*
 * Runs the transmitter's service calls end to end against a local receiver that a class fixture
 * starts once and disposes after the class's last test. The fixture puts the receiver's URL in the
 * transmitter's address setting before any test constructor runs, and each test builds its own
 * transmitter with a client and a server certificate. Salary and month-total declarations follow
 * the same order of calls: declare, read the returned job key, then ask for the status under that
 * key, and for salaries also the result. Service faults are expected to reach the caller as an
 * AggregateException that wraps a typed FaultException.
 */
using System.ServiceModel;
using System.Xml;
using IxmeFen.NetElm.Service;
using IxmeFen.NetElm.Stub;
using www.swissdec.ch.schema.common._20200220.Common1;
using Swissdec.Common.Sd20200220.SalaryDeclarationContainer;
using Wcf.SalaryDeclarationService;

namespace IxvaLin.net.elm.Tests;

// Starts the receiver stand-in on 127.0.0.1 and points the transmitter's address setting at it.
public sealed class ReceiverFixture : IDisposable
{
  /// <summary>
  /// The receiver is given the stubs folder beside the test assembly. It is built with the fixture,
  /// so its URL exists before the constructor below reads it.
  /// </summary>
  public ElmReceiver Receiver { get; } = new ElmReceiver(Path.Combine(AppContext.BaseDirectory, "stubs"));

  /// <summary>
  /// xUnit creates the fixture before the first instance of the test class, so the setting is in
  /// place before any Transmitter50 is created.
  /// </summary>
  public ReceiverFixture() => Environment.SetEnvironmentVariable(Transmitter50.cSVCURL_SETTING, Receiver.Url);

  public void Dispose() => Receiver.Dispose();
}

// Each test does what the salary view's messaging test (013, SalaryMessagingVM) does.
public class TransmitterTests : IClassFixture<ReceiverFixture>
{
  readonly Transmitter50 svcElm;

  public TransmitterTests(ReceiverFixture fixture)
  {
    // xUnit creates a new class instance for each test, so each test gets its own transmitter, and
    // the certificate swap in the last test stays local to it.
    svcElm = new Transmitter50();
    svcElm.ClientCertificate = ELMCert.GetCert("test-client.p12", "<client-cert-password>");
    svcElm.ServerCertificate = ELMCert.GetCert("refapps2.crt");
  }

  static XmlDocument Load(string name)
  {
    var doc = new XmlDocument();
    doc.Load(Path.Combine(AppContext.BaseDirectory, "data", name));
    return doc;
  }

  [Fact]
  public void PingIsAnsweredWithTheReceiversTime()
  {
    PingResponse pingRes = svcElm.Ping(new PingRequest(Utils50.CreateUserAgent(), DateTime.Now, "tester"));

    Assert.Equal("Transmitter Sample .NET", pingRes.UserAgent.Name);
    // The receiver reports its own clock, and a minute on either side keeps the check independent
    // of small timing differences.
    Assert.InRange(pingRes.SystemDateTime, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
  }

  [Fact]
  public void InteroperabilityCheckKeepsUmlautsAndDecimals()
  {
    var interopReq = new CheckInteroperabilityRequest(Utils50.CreateUserAgent(), ELMConst.UMLAUT_STRING,
      ELMConst.FIRST_OPERAND, ELMConst.SECOND_OPERAND, DateTime.Now, "tester");
    CheckInteroperabilityResponse interopRes = svcElm.CheckInteroperability(interopReq);

    Assert.True(interopRes.UmlautStringIsCorrect);
    Assert.True(interopRes.FirstOperandIsCorrect);
    Assert.Equal(ELMConst.UMLAUT_STRING, interopRes.UmlautString);
    // The results are compared as decimal literals, so any rounding of the operands on the way
    // fails the test.
    Assert.Equal(999000000010.50m, interopRes.AdditionResult);
    Assert.Equal(998999999989.50m, interopRes.SubtractionResult);
  }

  [Fact]
  public void DeclaredSalaryGetsItsStatusAndResult()
  {
    DeclareSalaryRequest request = svcElm.SvcUtils.GetType<DeclareSalaryRequest>(Load("DeclareSalary.xml"));
    DeclareSalaryResponse declareRes = svcElm.DeclareSalary(request);
    // The key must be 16 uppercase hexadecimal characters, and the status and result requests
    // below both reuse it.
    Assert.Matches("^[0-9A-F]{16}$", declareRes.JobKey);

    var statusReq = new GetStatusFromDeclareSalaryRequest(Utils50.CreateRequestContext("Muster AG"), declareRes.JobKey);
    GetStatusFromDeclareSalaryResponse status = svcElm.GetStatusFromDeclareSalary(statusReq);
    Assert.True(status.JobFinished);
    Assert.Equal(declareRes.ResponseContext.DeclarationID, status.ResponseContext.DeclarationID);
    // The plausibility state holds one of several item types, and the test expects the
    // notifications type.
    var notes = Assert.IsType<PlausibleNotificationsType>(status.PlausibilityState.Item);
    DataYearType year = Assert.Single(Assert.Single(notes.JobState.BVGLPP).DataYear);
    Assert.Equal((2024, 2), (year.Year, year.NbBill));
    Assert.Single(notes.JobState.AHVAVS);
    Assert.Null(notes.Warning);

    // Unlike the status request, the result request carries the job key inside a
    // DomainIdentificationType.
    var resultReq = new GetResultFromDeclareSalaryRequest(Utils50.CreateRequestContext("Muster AG"),
      new DomainIdentificationType { JobKey = declareRes.JobKey });
    GetResultFromDeclareSalaryResponse result = svcElm.GetResultFromDeclareSalary(resultReq);
    var success = Assert.IsType<BVGLPPSuccessType>(result.SalaryResult.Item);
    Assert.Equal(new DateTime(2024, 12, 31), success.ChangesConsideredUpTo);
  }

  [Fact]
  public void DeclaredMonthTotalGetsItsStatus()
  {
    DeclareMonthTotalRequest request = svcElm.SvcUtils.GetType<DeclareMonthTotalRequest>(Load("DeclareMonthTotal.xml"));
    DeclareMonthTotalResponse declareRes = svcElm.DeclareMonthTotal(request);

    var statusReq = new GetStatusFromDeclareMonthTotalRequest(Utils50.CreateRequestContext("Muster AG"), declareRes.JobKey);
    GetStatusFromDeclareMonthTotalResponse status = svcElm.GetStatusFromDeclareMonthTotal(statusReq);
    Assert.True(status.JobFinished);
    var notes = Assert.IsType<PlausibleNotificationsType>(status.PlausibilityStateMonthTotal.Item);
    DataMonthType month = Assert.Single(Assert.Single(notes.JobState.BVGLPP).DataMonth);
    Assert.Equal(3, month.NotificationData.MonthNr);
    Assert.Contains("month 3", Assert.Single(month.Notification).Description);
  }

  [Fact]
  public void UnknownJobKeyArrivesAsSalaryDeclarationFault()
  {
    // This key is not in the 16-hex form checked above, so no declared job can match it.
    var statusReq = new GetStatusFromDeclareSalaryRequest(Utils50.CreateRequestContext("Muster AG"), "NOSUCHJOB");
    var exc = Assert.Throws<AggregateException>(() => svcElm.GetStatusFromDeclareSalary(statusReq));

    var fault = Assert.IsType<FaultException<SalaryDeclarationFaultType>>(exc.InnerException);
    Assert.Equal("JobKeyUnknown", fault.Detail.FaultState.Code);
    Assert.Contains("NOSUCHJOB", Assert.Single(fault.Detail.FaultState.Error).Description);
    Assert.Equal("ELM receiver stand-in", fault.Detail.FaultContext.InstitutionName);
    Utils50.ShowSalaryDeclarationFault(fault.Detail);
  }

  [Fact]
  public void CallTheReceiverCannotOpenArrivesAsItsFault()
  {
    svcElm.ServerCertificate = svcElm.ClientCertificate;   // the receiver's certificate mixed up
    // The key is well formed, so the fault comes from the certificate mix-up rather than from a
    // job lookup.
    var statusReq = new GetStatusFromDeclareSalaryRequest(Utils50.CreateRequestContext("Muster AG"), "0123456789ABCDEF");
    var exc = Assert.Throws<AggregateException>(() => svcElm.GetStatusFromDeclareSalary(statusReq));

    var fault = Assert.IsType<FaultException<SalaryDeclarationFaultType>>(exc.InnerException);
    Assert.Equal("Encryption", fault.Detail.FaultState.Code);
  }
}
