using System.Xml.Serialization;
using IxmeFen.ICT;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

public class ValorDocTests
{
    // a bank's eCH-0196 statement (its id begins with country and clearing number): an account, a loan, a US share, a lent bond
    const string Statement = """
        <taxStatement xmlns="http://www.ech.ch/xmlns/eCH-0196/2" minorVersion="1" id="CH00700123456789012342024123101" creationDate="2025-01-15T10:00:00"
                      taxPeriod="2024" periodFrom="2024-01-01" periodTo="2024-12-31" canton="ZH" totalTaxValue="10950"
                      totalGrossRevenueA="70" totalGrossRevenueB="30" totalWithHoldingTaxClaim="24.5">
          <institution name="Bank Muster"/>
          <listOfBankAccounts>
            <bankAccount iban="CH9300762011623852957" bankAccountName="Privatkonto" bankAccountCurrency="CHF"
                         totalTaxValue="5000" totalGrossRevenueA="20" totalGrossRevenueB="0" totalWithHoldingTaxClaim="7"/>
          </listOfBankAccounts>
          <listOfLiabilities>
            <liabilityAccount iban="CH5604835012345678009" bankAccountName="Hypothek" bankAccountCurrency="CHF" totalTaxValue="200000" totalGrossRevenueB="3100"/>
          </listOfLiabilities>
          <listOfSecurities>
            <depot depotNumber="D-9">
              <security valorNumber="1234567" country="US" currency="USD" securityCategory="SHARE" securityName="Muster Inc.">
                <taxValue quotationType="PIECE" quantity="10" balanceCurrency="USD" unitPrice="100" balance="1000" exchangeRate="0.9" value="900"/>
                <payment grossRevenueB="30" additionalWithHoldingTaxUSA="12" lumpSumTaxCreditPercent="15"/>
              </security>
              <security valorNumber="7654321" country="CH" currency="CHF" securityCategory="BOND" securityName="Anleihe">
                <taxValue quotationType="PERCENT" quantity="5000" balanceCurrency="CHF" unitPrice="101" value="5050"/>
                <payment grossRevenueA="50" withHoldingTaxClaim="17.5" securitiesLending="true"/>
              </security>
            </depot>
          </listOfSecurities>
        </taxStatement>
        """;

    [Fact]
    public void StatementItemsGoToTheirTablesAndTheShareFillsAnIctRow()
    {
        // the document wizard's tax statement (ValorPdfDoc) as it reads the XML, before it looks for the rows
        var statement = (taxStatement)new XmlSerializer(typeof(taxStatement)).Deserialize(new StringReader(Statement));
        var results = ValorPdfDoc.ReadResults(statement, 2024, true);
        Assert.Equal([(EPdfValorType.WVPosition, "CH00700.xBK.2024"), (EPdfValorType.LLAccount, "CH00700.xLL.2024"),
            (EPdfValorType.DAPosition, "CH00700.xDA.2024"), (EPdfValorType.Skipped, "CH00700.x--.2024")], results.Select(r => (r.ValorType, r.KeyETax)));
        Assert.All(results, r => Assert.False(r.CanOverwrite));                          // no row found yet: each takes a new one

        // the share written into a new row of the securities list (table 25, as FindExisting gives it), DA-1 included
        var share = results[2];
        share.TxTableNum = (int)ETblZHN.TblICT;
        var taxData = (TaxData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(TaxData));
        var line = new TLine_CHN_ICT();
        line.Init(new TaxLineTests.Table(taxData, IxmeFen.WuiTaxation.TCalc_ZHN_ICT.s_DictColMeta), 0, false);
        Assert.True(share.SetTblLine(line));
        Assert.Equal(("Muster Inc., US", "1234567", 10.0, 900, 30), (line.CellTxtTitle.StringVal, line.CellKeyTitle.StringVal, line.CellCount.DoubleVal, line.CellTaxValue.Int32Val, line.CellTaxIncB.Int32Val));
        Assert.Equal((ECurrency.USD, EDA1Type_ZHN_ICT.Dividend, 15.0, 12), (line.CellCurrency.GetValue(), line.CellDA1IncType.GetValue(), line.CellDA1Percent.DoubleVal, line.CellDA1HoldUSA.Int32Val));
        line.RecalcValues();
        Assert.Equal(("CH00700.xDA.2024", true), (line.CellKeyETax.StringVal, line.CellIsSrcETax.BooleanVal));  // the row marked as from a statement
    }

    // a salary certificate of the same wizard (its barcode's XML), for Anna Meier
    const string Certificate = """
        <T xmlns="http://www.swissdec.ch/schema/sd/20130514/SalaryDeclarationTxAB" SID="4711"
           xmlns:sd="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration" xmlns:c="http://www.swissdec.ch/schema/common/20200220/Common">
          <Company HR-RC-Name="Muster AG" ZIP="8001"/>
          <PersonID><SV-AS-Number>756.1234.5678.97</SV-AS-Number><Lastname>Meier</Lastname><Firstname>Anna</Firstname></PersonID>
          <S><sd:Period><c:from>2024-01-01</c:from><c:until>2024-12-31</c:until></sd:Period><sd:NetIncome>65432.50</sd:NetIncome></S>
        </T>
        """;

    class XmlResult(string xmlContent) : IxmeFen.Document.IXmlResultVM
    {
        public string XmlContent => xmlContent;
        public bool IsAssigned { get; set; }
        public bool IsApplied { get; set; }
    }

    [Fact]
    public void SalaryCertificateIsReadForAReturnWithoutTheTaxpayersName()
    {
        // a 2024 return of a single person whose name and SSN are not entered yet: the certificate reads and matches no one
        var taxData = (TaxData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(TaxData));
        typeof(TaxData).GetProperty(nameof(TaxData.TaxYear)).SetValue(taxData, 2024);
        typeof(TaxData).GetProperty(nameof(TaxData.TaxKeyPrsType)).SetValue(taxData, typeof(EPrsZHN));
        typeof(TaxData).GetProperty(nameof(TaxData.Adr)).SetValue(taxData, new AdrDict(taxData));
        var prs = new PrsDict(taxData);
        prs.InitItm<IxmeFen.Value.ValBool>(null, EPrsZHN.IsMarried);
        typeof(TaxData).GetProperty(nameof(TaxData.Prs)).SetValue(taxData, prs);

        WpfStandIn.ResolveViewModelHost();                              // its apply command names WPF's Key
        var salary = new SalaryPdfDoc(taxData, new XmlResult(Certificate));
        salary.ReadSalary();
        Assert.Equal(("Anna", 65433, false), (salary.DataPrsFirst, salary.DataNetIncome, salary.HasPerson));
    }

    [Fact]
    public void SecurityRowTakesTheNextValorChosenAfterACoin()
    {
        // a row of the securities list (table 25) of a 2024 return, on valor input: a gold coin chosen from the Kursliste, then a bond
        var taxData = (TaxData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(TaxData));
        typeof(TaxData).GetProperty(nameof(TaxData.TaxYear)).SetValue(taxData, 2024);
        typeof(TaxData).GetProperty(nameof(TaxData.TaxKeyPrsType)).SetValue(taxData, typeof(EPrsZHN));
        var prs = new PrsDict(taxData);                                 // the interim-interest settings the row's view reads
        prs.InitItm<IxmeFen.Value.ValBool>(null, EPrsZHN.TaxIsInterim);
        prs.InitItm<IxmeFen.Value.ValDateOnly>(null, EPrsZHN.TaxTimeFrom);
        prs.InitItm<IxmeFen.Value.ValDateOnly>(null, EPrsZHN.TaxTimeTo);
        typeof(TaxData).GetProperty(nameof(TaxData.Prs)).SetValue(taxData, prs);
        var line = new TLine_CHN_ICT();
        line.Init(new TaxLineTests.Table(taxData, IxmeFen.WuiTaxation.TCalc_ZHN_ICT.s_DictColMeta), 0, true);
        line.ValorInput = ETaxValorInput.Valor;

        line.ReadInstrumentItem(new coinBullion { securityType = securityTypeType.COINBULLGOLD, currency = "CHF", country = "CH" });
        line.ReadInstrumentItem(new bond { IssuerName = "Eidgenossenschaft", securityType = securityTypeType.BONDBOND, currency = "CHF", country = "CH" });
        Assert.Equal("Eidgenossenschaft", line.CellTxtTitle.StringVal);
    }

    // a legal entity's cover document (the first of its missing-documents covers) reads and writes its template text in the
    // record's first cover slot for legal entities, as its letters use their letter slots
    [Fact]
    public void LegalEntitysCoverKeepsItsTextInItsOwnField()
    {
        var doc = new IxmeFen.WuiTaxation.TaxDocItem(ETaxFormType.Legal, ETaxDocGroup.eOtherInformation, ETaxDocLeg.DocCoverLB80);
        doc.LoadXamlTemplate(new IxmeFen.Model.TaxDocData { RecKEY = -1, fldMISSING1_XAMLLEG = "<Section />" });
        Assert.Equal("<Section />", doc.DocXamlContent);

        var saved = new IxmeFen.Model.TaxDocData { RecKEY = -1 };
        doc.SaveXamlTemplate(saved);
        Assert.Equal("<Section />", saved.fldMISSING1_XAMLLEG);
    }
}
