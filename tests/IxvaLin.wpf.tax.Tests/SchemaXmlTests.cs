/*
 * Checks that the schema classes read and write the program's XML formats: a salary certificate
 * barcode, a bank's eCH-0196 tax statement and an eCH-0119 declaration message. Each one is read,
 * written and read again, and the same assertions run on both reads, so a value lost on writing
 * also fails. Further tests build tax cells and a table line by hand and check what the eCH-0119
 * factory methods personDataPartner1Type.Create and businessExpenseOverheadDetailType.Create make
 * of them. The XML only ever passes through in-memory strings.
 */
using System.Xml;
using System.Xml.Serialization;
using IxmeFen.eZH;
using IxmeFen.ICT;
using IxmeFen.LA_CH;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using IxvaLin.net.elm;

public class SchemaXmlTests
{
    /// <summary>
    /// Reads the whole string with the given serializer and casts the root object to T, so the
    /// serializer must have been built for T.
    /// </summary>
    static T Read<T>(XmlSerializer ser, string xml) => (T)ser.Deserialize(new StringReader(xml));

    /// <summary>
    /// Serializes into a StringWriter and returns the text, which Read takes back as it is.
    /// </summary>
    static string Write<T>(XmlSerializer ser, T value)
    {
        var text = new StringWriter();
        ser.Serialize(text, value);
        return text.ToString();
    }

    // a salary certificate's barcode, read with the serializer SalaryPdfDoc.ReadSalary uses
    const string Barcode = """
        <T xmlns="http://www.swissdec.ch/schema/sd/20130514/SalaryDeclarationTxAB" SID="4711"
           xmlns:sd="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration" xmlns:c="http://www.swissdec.ch/schema/common/20200220/Common">
          <Company UID-BFS="CHE-123.456.789" HR-RC-Name="Muster AG" ZIP="8001"/>
          <PersonID><SV-AS-Number>756.1234.5678.97</SV-AS-Number><Lastname>Meier</Lastname><Firstname>Anna</Firstname></PersonID>
          <S>
            <sd:Period><c:from>2024-03-01</c:from><c:until>2024-12-31</c:until></sd:Period>
            <sd:FreeTransport/>
            <sd:GrossIncome>70000</sd:GrossIncome>
            <sd:BVG-LPP-Contribution><sd:Regular>4200.50</sd:Regular></sd:BVG-LPP-Contribution>
            <sd:NetIncome>65432.50</sd:NetIncome>
            <sd:Remark>Teilzeit</sd:Remark>
          </S>
        </T>
        """;

    [Fact]
    public void SalaryCertificateBarcodeReadsAndWritesBack()
    {
        // The second argument is the default namespace of the root element and matches the xmlns
        // on Barcode's T element.
        var ser = new XmlSerializer(typeof(SalaryDeclarationTaxAccBcdType), "http://www.swissdec.ch/schema/sd/20130514/SalaryDeclarationTxAB");
        var certificate = Read<SalaryDeclarationTaxAccBcdType>(ser, Barcode);
        // The first pass checks the certificate as read; the second checks a copy written by Write
        // and read back.
        foreach (var laCH in new[] { certificate, Read<SalaryDeclarationTaxAccBcdType>(ser, Write(ser, certificate)) })
        {
            // SID on the root and HR-RC-Name and ZIP on Company are attributes; the hyphenated
            // name surfaces as HRRCName.
            Assert.Equal(("Muster AG", "8001", "4711"), (laCH.Company.HRRCName, laCH.Company.ZIP, laCH.SID));
            // The social security number arrives as an object in PersonID.Item, so it is compared
            // through ToString.
            Assert.Equal(("756.1234.5678.97", "Anna", "Meier"), (laCH.PersonID.Item?.ToString(), laCH.PersonID.Firstname, laCH.PersonID.Lastname));
            // Item holds the S element; IsType fails unless it was read as TaxSalaryType.
            var salary = Assert.IsType<TaxSalaryType>(laCH.Item);
            // from and until are in the common namespace (prefix c) inside sd:Period and read as
            // DateTime at midnight.
            Assert.Equal((new DateTime(2024, 3, 1), new DateTime(2024, 12, 31)), (salary.Period.from, salary.Period.until));
            Assert.Equal((65432.50m, "Teilzeit"), (salary.NetIncome, salary.Remark));
            // The empty sd:FreeTransport element still gives an object, while the absent
            // CanteenLunchCheck stays null.
            Assert.NotNull(salary.FreeTransport);
            Assert.Null(salary.CanteenLunchCheck);
            // Optional value fields pair with Specified flags: Regular is present, so
            // RegularSpecified is true; Purchase is absent, so PurchaseSpecified is false and
            // Purchase is not written back.
            Assert.Equal((true, 4200.50m, false), (salary.BVGLPPContribution.RegularSpecified, salary.BVGLPPContribution.Regular, salary.BVGLPPContribution.PurchaseSpecified));
        }
    }

    // a bank's eCH-0196 tax statement with one account and one security of a depot
    const string Statement = """
        <taxStatement xmlns="http://www.ech.ch/xmlns/eCH-0196/2" minorVersion="1" id="TS1" creationDate="2025-01-15T10:00:00"
                      taxPeriod="2024" periodFrom="2024-01-01" periodTo="2024-12-31" canton="ZH" totalTaxValue="15000"
                      totalGrossRevenueA="120" totalGrossRevenueB="80" totalWithHoldingTaxClaim="42">
          <institution name="Bank Muster"/>
          <client clientNumber="C-1"/>
          <listOfBankAccounts>
            <bankAccount iban="CH9300762011623852957" bankAccountName="Privatkonto" bankAccountCurrency="CHF"
                         openingDate="2024-02-01" totalTaxValue="5000" totalGrossRevenueA="20" totalGrossRevenueB="0" totalWithHoldingTaxClaim="7"/>
          </listOfBankAccounts>
          <listOfSecurities>
            <depot depotNumber="D-9">
              <security valorNumber="1234567" country="US" currency="USD" securityCategory="SHARE" securityName="Muster Inc.">
                <taxValue quotationType="PIECE" quantity="10" balanceCurrency="USD" unitPrice="100" balance="1000" exchangeRate="0.9" value="900"/>
                <payment grossRevenueB="30" additionalWithHoldingTaxUSA="4.5" lumpSumTaxCreditPercent="15"/>
                <stock referenceDate="2024-01-01" mutation="false" quotationType="PIECE" quantity="10" balanceCurrency="USD"/>
              </security>
            </depot>
          </listOfSecurities>
        </taxStatement>
        """;

    [Fact]
    public void TaxStatementReadsAndWritesBack()
    {
        var ser = new XmlSerializer(typeof(taxStatement));
        var statement = Read<taxStatement>(ser, Statement);
        // Same two passes as the certificate: the statement as read, then as written and read
        // again.
        foreach (var ts in new[] { statement, Read<taxStatement>(ser, Write(ser, statement)) })
        {
            // The attribute text ZH parses to the enum member; client is a sequence, checked at
            // index 0.
            Assert.Equal(("2024", cantonAbbreviationType.ZH, 15000m, "Bank Muster", "C-1"), (ts.taxPeriod, ts.canton, ts.totalTaxValue, ts.institution.name, ts.client[0].clientNumber));
            var account = Assert.Single(ts.listOfBankAccounts.bankAccount);
            // openingDate is given, so its Specified flag is true; there is no closingDate, so
            // closingDateSpecified stays false.
            Assert.Equal(("CH9300762011623852957", true, new DateTime(2024, 2, 1), false, 7m), (account.iban, account.openingDateSpecified, account.openingDate, account.closingDateSpecified, account.totalWithHoldingTaxClaim));
            // The nested Single calls require exactly one depot holding exactly one security.
            var security = Assert.Single(Assert.Single(ts.listOfSecurities.depot).security);
            Assert.Equal(("1234567", securityCategoryType.SHARE, false), (security.valorNumber, security.securityCategory, security.nominalValueSpecified));
            // exchangeRate 0.9 is given, so exchangeRateSpecified is true; value 900 is balance
            // 1000 times 0.9, taken from the XML as it stands.
            Assert.Equal((quotationTypeType.PIECE, 10m, true, 0.9m, 900m), (security.taxValue.quotationType, security.taxValue.quantity, security.taxValue.exchangeRateSpecified, security.taxValue.exchangeRate, security.taxValue.value));
            var payment = Assert.Single(security.payment);
            // grossRevenueB 30 is present and grossRevenueA is absent, so only the first of the
            // two is specified; the USA withholding and lump-sum percent are both specified.
            Assert.Equal((true, 30m, false, true, 4.5m, true, 15m), (payment.grossRevenueBSpecified, payment.grossRevenueB, payment.grossRevenueASpecified,
                payment.additionalWithHoldingTaxUSASpecified, payment.additionalWithHoldingTaxUSA, payment.lumpSumTaxCreditPercentSpecified, payment.lumpSumTaxCreditPercent));
            Assert.Equal(new DateTime(2024, 1, 1), Assert.Single(security.stock).referenceDate);
        }
        // the items as ValorPdfItem takes them over: the US withholding makes the security a DA-1 position
        var valor = new ValorPdfItem(statement.listOfSecurities.depot[0].security[0], "ETAX1234", 2024, false);
        // KeyETax joins the passed prefix, a type marker and the year: ETAX1234, xDA and 2024.
        // KeyValor is the valorNumber.
        Assert.Equal(("ETAX1234.xDA.2024", ETaxValorInput.Valor, "1234567"), (valor.KeyETax, valor.KeyInput, valor.KeyValor));
        Assert.Equal((30m, 4.5m, 15m), (valor.TaxIncB, valor.DA1HoldUSA, valor.DA1Percent));
        // ValCount is the quantity, TitValue the unitPrice, FCValue the balance, FCRate the
        // exchangeRate and TaxValue the value.
        Assert.Equal((10m, 100m, 1000m, 0.9m, 900m), (valor.ValCount, valor.TitValue, valor.FCValue, valor.FCRate, valor.TaxValue));
        // The bank account overload marks its key with xBK instead of xDA.
        var bank = new ValorPdfItem(statement.listOfBankAccounts.bankAccount[0], "ETAX1234", 2024, false);
        // Here the 21-character IBAN is shortened to its first four and last five characters
        // joined by two dots. TaxVatA takes totalWithHoldingTaxClaim 7, not totalGrossRevenueA 20.
        Assert.Equal(("ETAX1234.xBK.2024", "CH93..52957", 5000m, 7m), (bank.KeyETax, bank.IbanShort, bank.TaxValue, bank.TaxVatA));
    }

    [Fact]
    public void DeclarationWritesAndReadsBack()
    {
        // the eCH-0119 message as FrmViewVM builds and writes it: header with the ZH header extension, main form
        var hidden = new hiddenDataType { differenceInPropertyRevenueP1 = "1200", selfEmploymentP1 = true, selfEmploymentP1Specified = true };
        // The Specified flags are set beside canton and the period dates; without them the
        // serializer leaves those values out.
        var header = new headerType
        {
            canton = cantonAbbreviationType2._26, cantonSpecified = true, source = headerTypeSource._01, sourceDescription = "DoubleCount", taxPeriod = "2024",
            periodFrom = new DateTime(2024, 1, 1), periodFromSpecified = true, periodTo = new DateTime(2024, 12, 31), periodToSpecified = true,
            cantonExtension = XmlHelper.GetZHExtension(new headerExtensionType { hiddenData = hidden, sourceSystem = [new systemType { system = "DoubleCount", version = "10.24" }] }),
        };
        // CreateYear(1970) gives a birth date known only by its year.
        var partner = new personDataPartner2Type
        {
            personIdentification = new personIdentificationType { officialName = "Meier", firstName = "Hans", dateOfBirth = datePartiallyKnownType.CreateYear(1970) },
            religion = "111", job = "Lehrer", phoneNumberPrivate = "0441234567", paymentPension = true, paymentPensionSpecified = true,
        };
        // municipalityIdSpecified must be true for 261 to be written.
        var mainForm = new mainFormType { personDataPartner2 = partner, lastTaxDeclaration = new swissMunicipalityType2 { municipalityId = 261, municipalityIdSpecified = true } };
        var declaration = new message { minorVersion = "0", header = header, content = new contentType { mainForm = mainForm } };

        var ser = new XmlSerializer(typeof(message));
        var text = new StringWriter();
        // Writes through an XmlWriter with the program's settings and ZH namespace prefixes. The
        // using block closes the writer before the text is read, so buffered output is flushed.
        using (var xw = XmlWriter.Create(text, XmlHelper.GetXmlWriterSettings()))
            ser.Serialize(xw, declaration, XmlHelper.GetZHNamespaces());
        var back = Read<message>(ser, text.ToString());

        Assert.Equal((cantonAbbreviationType2._26, "2024", new DateTime(2024, 12, 31)), (back.header.canton, back.header.taxPeriod, back.header.periodTo));
        // The test never sets this canton; it comes from GetZHExtension.
        Assert.Equal(cantonFlAbbreviationType.ZH, back.header.cantonExtension.canton);
        // The extension's content stays an XML node in Any, so it needs its own serializer for
        // headerExtensionType.
        var extension = (headerExtensionType)new XmlSerializer(typeof(headerExtensionType)).Deserialize(new XmlNodeReader(back.header.cantonExtension.Any));
        Assert.Equal(("1200", true, "10.24"), (extension.hiddenData.differenceInPropertyRevenueP1, extension.hiddenData.selfEmploymentP1, extension.sourceSystem[0].version));
        var person = back.content.mainForm.personDataPartner2;
        // The year-only birth date reads back as the string 1970 in Item.
        Assert.Equal(("Meier", "Hans", "1970"), (person.personIdentification.officialName, person.personIdentification.firstName, person.personIdentification.dateOfBirth.Item));
        // The choice enum marks that Item came from a year element.
        Assert.Equal(ItemChoiceType.year, person.personIdentification.dateOfBirth.ItemElementName);
        Assert.Equal(("111", "Lehrer", true), (person.religion, person.job, person.paymentPension));
        Assert.Equal(261, back.content.mainForm.lastTaxDeclaration.municipalityId);
    }

    // the cells in the order VM_ZHN_PRS hands them to the taxpayer's eCH-0119 data, the confession not set yet
    internal static (ITaxCell[] Person, ITaxCell[] Address, ITaxCell[] Further, TaxCell<EConfession> Confession) TaxpayerCells()
    {
        // Makes a string cell holding the given initial value.
        static ITaxCell Text(string value) { var cell = new TaxCell<string>(); cell.InitValue(value); return cell; }
        var confession = new TaxCell<EConfession>();                      // a person cell of a return (not loaded)
        // GetUninitializedObject makes a TaxData without running a constructor, leaving its fields
        // at their defaults. The cell is bound to the person dictionary, column P1.
        confession.InitCell((TaxData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(TaxData)),
            ETaxDict.Prs, null, null, 0, 0, EFrmCol.None, EPrsCol.P1, ECellFmts.None);
        // Unfilled positions hold null. Person: last name 0, first name 1, e-mail 4. Address:
        // street 0, house number 1, town 7. Further: the confession at 2. The same confession cell
        // is returned alone so a test can set it later.
        return ([Text("Meier"), Text("Hans"), null, null, Text("hans@example.ch"), null], [Text("Bahnhofstrasse"), Text("12"), null, null, null, null, null, Text("Zürich")],
            [null, null, confession, null, null, null, null, null, null, null, null], confession);
    }

    [Fact]
    public void TaxpayerDataTakesThePersonTheAddressAndTheConfession()
    {
        var (person, address, further, confession) = TaxpayerCells();
        // Create appends its messages to this list, passed by ref.
        var errors = new List<string>();

        // While the confession cell has no value, Create returns null and records one message.
        Assert.Null(personDataPartner1Type.Create(ref errors, "P1", person, address, further));
        Assert.Equal("P1 > Konfession fehlt", Assert.Single(errors));        // no confession: not sent

        // The cell is the one at further[2], so the second Create sees the value.
        confession.InitValue(EConfession.reformiert);
        var taxpayer = personDataPartner1Type.Create(ref errors, "P1", person, address, further);
        // The confession reformiert becomes the religion code 111.
        Assert.Equal(("Meier", "Hans", "111"), (taxpayer.personIdentification.officialName, taxpayer.personIdentification.firstName, taxpayer.religion));
        Assert.Equal(("Bahnhofstrasse", "12", "Zürich"), (taxpayer.addressInformation.postalAddress.addressInformation.street,
            taxpayer.addressInformation.postalAddress.addressInformation.houseNumber, taxpayer.addressInformation.postalAddress.addressInformation.town));
    }

    [Fact]
    public void OverheadDetailTakesTheLinesCostsAsItsAmount()
    {
        // a line of the business expense table (VM_ZHN_HAU): costs of 1000, of which 200 private
        var line = new TblLine();
        // A table line at row 0 of the TaxLineTests table over an uninitialized TaxData.
        line.Init(new TaxLineTests.Table((TaxData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(TaxData))), 0, true);
        line.GetColCell(ECol_ZHN_HAU.ValCost).InitValue((IxmeFen.Value.ValInt32)1000);
        line.GetColCell(ECol_ZHN_HAU.ValSelf).InitValue((IxmeFen.Value.ValInt32)200);

        var detail = businessExpenseOverheadDetailType.Create(line);
        // Both amounts come out as strings: cost 1000 stays 1000 with the private 200 beside it,
        // nothing subtracted.
        Assert.Equal(("1000", "200"), (detail.amount, detail.privateAmount));
    }
}
