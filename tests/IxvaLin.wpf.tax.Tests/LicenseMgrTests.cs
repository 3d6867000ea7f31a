/*
 * Exercises the tax licence checks of LicenseMgr.Current with licence and client records built in
 * memory and wrapped in object lists. CheckValidTaxLicense answers with an empty string when it
 * accepts and with a German message otherwise, so the tests match message fragments.
 * GetTaxLicenseInfo gives the licence summary. The tax year is the one before the current date's
 * year, so the data moves with the clock.
 */
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.License;
using IxmeFen.Model;
using IxmeFen.Objects;

public class LicenseMgrTests
{
    /// <summary>
    /// Casts the items to IObjData and hands them to InitDataList of a new ObjList&lt;T&gt;, which
    /// is returned as IObjList.
    /// </summary>
    static IObjList List<T>(params T[] items) where T : IObjData
    {
        var list = new ObjList<T>();
        list.InitDataList(items.Cast<IObjData>().ToArray());
        return list;
    }

    /// <summary>
    /// RecKEY is built from year and quantity, so the two records of the counting test get distinct
    /// keys: year 2025 with 12 and 8 gives 20262 and 20258.
    /// </summary>
    static SysLicData Licence(ELicModule module, int year, int validDays, int quantity) =>
        new() { RecKEY = year * 10 + quantity, fldMODULE = module, fldYEAR = year, fldVALIDDAYS = validDays, fldQUANTITY = quantity };

    // clients with a return of the tax year, as the client list holds them
    static IObjList Clients(int taxYear, int count) =>
        List(Enumerable.Range(1, count).Select(key => new TaxPrsData { RecKEY = key, fldTAXASSIGNS = [new PrsTaxAssign { fldTAXYEAR = (ETaxFormYear)taxYear }] }).ToArray());

    [Fact]
    public void TaxLicenceRefusesWithoutALicenceOfTheYear()
    {
        int taxYear = Date.CurDateOnly.Year - 1;
        var clients = Clients(taxYear, 1);
        // A null list, an empty list, a licence of another module and a tax licence whose year
        // equals the tax year all count as no licence. The licences accepted below carry the year
        // after the tax year.
        foreach (var licences in new[] { null, List<SysLicData>(),
            List(Licence(ELicModule.Salary, taxYear + 1, 999, 50)), List(Licence(ELicModule.Taxation, taxYear, 999, 50)) })
        {
            Assert.Contains("Keine Lizenz", LicenseMgr.Current.CheckValidTaxLicense(taxYear, licences, clients));
            Assert.Contains("Keine Lizenz", LicenseMgr.Current.CheckValidTaxLicense(taxYear, licences, clients, true));
        }
        Assert.Equal("Keine Lizenz Steuern.", LicenseMgr.Current.GetTaxLicenseInfo(null, clients));
        // a licence whose valid days are over refuses too
        Assert.Contains("abgelaufen", LicenseMgr.Current.CheckValidTaxLicense(taxYear - 1, List(Licence(ELicModule.Taxation, taxYear, 1, 50)), clients));
    }

    [Fact]
    public void TaxLicenceCountsTheClientsOfTheTaxYear()
    {
        int taxYear = Date.CurDateOnly.Year - 1;
        // two records of the year add up to 20 clients
        var licences = List(Licence(ELicModule.Taxation, taxYear + 1, 999, 12), Licence(ELicModule.Taxation, taxYear + 1, 999, 8));
        Assert.Equal("", LicenseMgr.Current.CheckValidTaxLicense(taxYear, licences, Clients(taxYear, 20)));
        // Clients assigned to another year are not counted, so 30 of them pass a licence for 20.
        Assert.Equal("", LicenseMgr.Current.CheckValidTaxLicense(taxYear, licences, Clients(taxYear - 1, 30), true));
        Assert.Contains("ausgeschöpft", LicenseMgr.Current.CheckValidTaxLicense(taxYear, licences, Clients(taxYear, 21)));
        Assert.DoesNotContain("bald", LicenseMgr.Current.CheckValidTaxLicense(taxYear, licences, Clients(taxYear, 20), true));
        // a new client that leaves less than a tenth of the licence free is let in with a warning
        Assert.Contains("bald", LicenseMgr.Current.CheckValidTaxLicense(taxYear, licences, Clients(taxYear, 18), true));
        Assert.Contains($"20 von 20 Steuerkunden", LicenseMgr.Current.GetTaxLicenseInfo(licences, Clients(taxYear, 20)));
    }
}
