/*
 * Each test opens one of the providers PersonCsvData, PersonPebeData or PersonSkiData on the data
 * folder and checks the fields it gives for one person. The shared check keeps the order the
 * providers need: init on the folder, read by id, fetch fields by number, then close.
 */
using OBTANOR;

namespace OBTANOR.Tests;

/// <summary>
/// Does the payroll program's part: it opens a provider on the folder of the address files
/// (data/, in Windows-1252 as the providers read them), reads a person by id and takes the fields.
/// </summary>
public class AddressProviderTests
{
    private static readonly string DataDir = Path.Combine(AppContext.BaseDirectory, "data");

    /// <summary>
    /// Every call returns 0 on success, and an id that is not in the file gives -1.
    /// </summary>
    private static void AssertReads(IAlrinorAdress adr, string prsId, Dictionary<EFld, string> expected)
    {
        Assert.Equal(0, adr.AdrInit(DataDir));

        Assert.Equal(0, adr.AdrReadByID(prsId, 0));
        foreach (var (fld, value) in expected)
        {
            Assert.Equal(value, adr.AdrGetAddresse((int)fld));
        }

        // After a failed read the last name comes back empty, so a missed id does not leave the
        // earlier person's fields readable.
        Assert.Equal(-1, adr.AdrReadByID("99", 0));
        Assert.Equal(string.Empty, adr.AdrGetAddresse((int)EFld.LastName));

        Assert.Equal(0, adr.AdrClose());
    }

    [Fact]
    public void AdressenCsvGivesThePersonsFields()
    {
        AssertReads(new PersonCsvData(), "12", new()
        {
            [EFld.PersonId] = "12", [EFld.LastName] = "Müller", [EFld.FirstName] = "Anna",
            [EFld.Street] = "Bahnhofstrasse 1", [EFld.InfoLine] = "Postfach", [EFld.Zip] = "8001",
            [EFld.City] = "Zürich", [EFld.Canton] = "ZH", [EFld.SVN_CH] = "756.1234.5678.97",
            [EFld.Unit] = "Verwaltung", [EFld.Division] = "Finanzen", [EFld.MailPrivate] = "anna.mueller@example.ch",
            [EFld.LtrSalutation] = "Liebe Anna", [EFld.HomeTown] = "Luzern",
            // a field the file has no column for, and a number no field uses
            [EFld.JobStart] = "", [(EFld)9] = "",
        });
    }

    /// <summary>
    /// This subclass exists only so the test can reach CheckInclude, and it passes a single id as a
    /// one-item array.
    /// </summary>
    private sealed class CsvBrowseList : PersonCsvData
    {
        public bool Includes(string id, string excludes) => CheckInclude(new[] { id }, excludes);
    }

    [Fact]
    public void AdressenCsvBrowseListLeavesOutTheExcludedIds()
    {
        var csv = new CsvBrowseList();
        // The excludes are ids separated by pipes. "12" is listed in "15|12|", so it is left out.
        // "2" is kept even though it is a substring of "12", so ids are matched whole.
        Assert.False(csv.Includes("12", "15|12|"));
        Assert.True(csv.Includes("2", "15|12|"));
    }

    [Fact]
    public void PebeCsvGivesThePersonsFieldsConverted()
    {
        // This provider returns the SVN as thirteen digits with no dots, unlike the dotted form
        // that PersonCsvData gives.
        AssertReads(new PersonPebeData(), "21", new()
        {
            [EFld.LastName] = "Brändli", [EFld.FirstName] = "Jürg", [EFld.Zip] = "D-10115", [EFld.City] = "Berlin",
            [EFld.Gender] = "M", [EFld.Birthdate] = "1975-03-02", [EFld.SVN_CH] = "7569876543210", [EFld.Marital] = "1",
            [EFld.JobStart] = "01.04.2020", [EFld.WorkPermit] = "B", [EFld.PaymentIBAN] = "CH93 0076 2011 6238 5295 7",
        });
    }

    [Fact]
    public void SkiSchuleTxtGivesThePersonsFieldsConverted()
    {
        AssertReads(new PersonSkiData(), "5", new()
        {
            [EFld.LastName] = "Zürcher", [EFld.FirstName] = "Käthi", [EFld.Street] = "Dorfstrasse 3", [EFld.Zip] = "3818",
            [EFld.Gender] = "W", [EFld.SVN_CH] = "7561111222233", [EFld.Marital] = "3", [EFld.JobPosition] = "Skilehrerin",
        });
    }
}
