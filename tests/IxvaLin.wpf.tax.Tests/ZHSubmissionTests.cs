using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using IxmeFen.Defines;
using IxmeFen.Document;
using IxmeFen.eZH;
using IxmeFen.NetZhs30;
using IxmeFen.Stubs;
using IxmeFen.WuiTaxation;

/// <summary>
/// The eTax submission of a return's eCH-0119 declaration as ZHSendStaVM does it on ZHServicesVM (whose commands
/// need WPF: the calls are made on its proxy here), against the ZH service stand-in (stubs/ZHService) on 127.0.0.1:
/// checked, submitted, filed, a second submission refused.
/// </summary>
public sealed class ZHSubmissionTests : IDisposable
{
    readonly ZHServiceStub m_stub = new("treuhand", "geheim");

    public void Dispose() => m_stub.Dispose();

    // the declaration as FrmViewVM.CreateXml0119 fills and writes it: header with the ZH extension, the taxpayer as VM_ZHN_PRS hands him on
    static byte[] Declaration(int taxYear)
    {
        var (person, address, further, confession) = SchemaXmlTests.TaxpayerCells();
        confession.InitValue(EConfession.reformiert);
        var errors = new List<string>();
        var partner = personDataPartner1Type.Create(ref errors, "- [Personalien] P1", person, address, further);
        Assert.Empty(errors);

        var headerExtension = new headerExtensionType
        {
            hiddenData = new hiddenDataType { differenceInPropertyRevenueP1 = "0", selfEmploymentP1 = false, selfEmploymentP1Specified = true, noSelfEmploymentP1 = true, noSelfEmploymentP1Specified = true },
            approvalReceipt = new approvalReceiptType { roundedTaxableIncome = taxAmountType.Create(85000, 88000), roundedRatedeterminingIncome = taxAmountType.Create(85000, 88000),
                roundedTaxableQualifiedInvestments = "0", roundedTaxableAsset = "120000", roundedRatedeterminingAsset = "120000" },
            sourceSystem = [new systemType { system = "DoubleCount", version = "10.24", operatingSystem = "Windows 64bit", date = new DateTime(2025, 1, 1), dateSpecified = true }],
            clientPasswordProtection = false, clientPasswordProtectionSpecified = true,
        };
        var declaration = new message
        {
            minorVersion = "0",
            header = new headerType { transactionDate = DateTime.Now, transactionDateSpecified = true, canton = cantonAbbreviationType2._26, cantonSpecified = true,
                source = headerTypeSource._01, sourceDescription = "DoubleCount", taxPeriod = taxYear.ToString(),
                periodFrom = new DateTime(taxYear, 1, 1), periodFromSpecified = true, periodTo = new DateTime(taxYear, 12, 31), periodToSpecified = true,
                cantonExtension = XmlHelper.GetZHExtension(headerExtension) },
            content = new contentType { mainForm = new mainFormType { personDataPartner1 = partner },      // the ZH content extension with HFV's remark
                cantonExtension = XmlHelper.GetZHExtension(new contentExtensionType { commentary = new commentaryType { commentary = "Liegenschaft neu bewertet" } }) },
        };
        using var text = new Utf8StringWriter();
        using (var xw = XmlWriter.Create(text, XmlHelper.GetXmlWriterSettings()))
            new XmlSerializer(typeof(message)).Serialize(xw, declaration, XmlHelper.GetZHNamespaces());
        return text.ToString().ToUTF8();
    }

    // PrepareData's annex pages of a return without annexes (no PDF): none, which SendTaxForm counts and sends without
    [Fact]
    public void NoAnnexPdfGivesNoPages() => Assert.Empty(SysDocHelper.SplittPdfPages(null));

    [Fact]
    public async Task DeclarationIsCheckedSubmittedAndNotTakenTwice()
    {
        const int taxYear = 2024;
        ZHServiceProxy.ServiceAddress = m_stub.Address;          // the setting IXMEFEN_ZHSERVICE: the stand-in on this machine
        var proxy = new ZHServiceProxy(ZHServiceProxy.ServiceAddress);   // ZHServicesVM.EnsureProxy
        await proxy.Login("treuhand", "geheim");                    // CmdLogin with the user's ZH services account
        await proxy.ConfirmTerms();                                 // CmdApprove
        Assert.True(proxy.HasSession);
        byte[] xml = Declaration(taxYear);

        // CheckTaxForm: errors and fatal problems block the submission, so do warnings but two kinds
        var check = await proxy.WebSvc.checkDeclarationDataAsync(new checkDeclarationData { sessionId = proxy.SessionId, year = taxYear, declarationData = xml, sourceSoftware = "DordeDor Steuern" });
        var problems = check.checkDeclarationDataResponse.declarationDataCheckResult.validationProblem ?? [];
        Assert.Empty(problems.Where(p => p.severity != validationProblemSeverity.Info));

        // SendTaxForm: the SVN without its dots, the access code, one annex page; the answer split and filed as SysDocHelper does it
        var annex = declarationAnnex.CreateZHAnnex(ETaxZHAnnex.edv0120a, "Liegenschaft");
        (annex.annexName, annex.annexData) = ("Document1.pdf", Encoding.ASCII.GetBytes("%PDF-1.4"));
        var submit = new submitStE { sessionId = proxy.SessionId, year = taxYear, svn = "756.1234.5678.97".Replace(".", ""), accessCode = "AB12",
            declarationData = xml, declarationAnnexes = [annex], sourceSoftware = "DordeDor Steuern" };
        var result = (await proxy.WebSvc.submitStEAsync(submit)).submitStEResponse.SubmitStEResult;
        var filed = SysDocHelper.GetZHTaxResults(result.ste, result.da1Pdf, 1);
        Assert.Equal(4, filed.Count);
        Assert.Equal(1, filed[0][0]);                                  // the receipt's page
        Assert.True(filed[0][1] > 0 && filed[0][2] > 0 && filed[2] != null, "annex list and forms copy filed");
        Assert.Contains("Meier", Encoding.Latin1.GetString(result.da1Pdf));   // the forms copy carries the declaration's values

        // the dialog run again: the return is refused as already submitted
        Assert.Contains("bereits eingereicht", (await Assert.ThrowsAsync<FaultException>(() => proxy.WebSvc.submitStEAsync(submit))).Message);
    }
}
