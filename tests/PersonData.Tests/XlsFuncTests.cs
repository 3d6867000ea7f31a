using PersonData;

namespace PersonData.Tests;

/// <summary>
/// Does Excel's part: the formulas log in to a payroll folder (data/, the tables as the LohnXT
/// stand-in in stubs/LohnXT reads them), walk the employees and read their fields and wage sums.
/// </summary>
public class XlsFuncTests
{
    private static readonly string DataDir = Path.Combine(AppContext.BaseDirectory, "data");
    private readonly AlrinorXlsFunc m_xls = new AlrinorXlsFunc();

    [Fact]
    public void LoginWalksTheEmployeesAndGivesTheirValues()
    {
        int loginId = m_xls.AlrinorLogin(DataDir, 1);
        Assert.True(loginId > 0);
        Assert.Equal(loginId, m_xls.AlrinorLogin(DataDir, 0));

        // "0" gives the count; the walk runs in id order and leaves out the template (id 30)
        Assert.Equal("2", m_xls.AlrinorPrsId(loginId, "0"));
        Assert.Equal("7", m_xls.AlrinorPrsId(loginId, ""));
        Assert.Equal("12", m_xls.AlrinorPrsId(loginId, "7"));
        Assert.Null(m_xls.AlrinorPrsId(loginId, "12"));

        Assert.Equal("Müller", m_xls.AlrinorMitVal(loginId, "12", (int)PersonField.LastName));
        Assert.Equal("756.1234.5678.97", m_xls.AlrinorMitVal(loginId, "12", (int)PersonField.SocialSecurityNumber));
        Assert.Equal("verheiratet", m_xls.AlrinorMitVal(loginId, "12", (int)PersonField.Marital));
        Assert.Equal("Verwaltung", m_xls.AlrinorMitVal(loginId, "12", (int)PersonField.Unit));
        Assert.Equal("Lohnbuchhaltung", m_xls.AlrinorMitVal(loginId, "12", (int)PersonField.Division));
        Assert.Equal("Deutsch", m_xls.AlrinorMitVal(loginId, "12", (int)PersonField.Language));
        Assert.Equal("Italienisch", m_xls.AlrinorMitVal(loginId, "7", (int)PersonField.Language));
        Assert.Equal("", m_xls.AlrinorMitVal(loginId, "7", (int)PersonField.Division));
        Assert.Equal("B", m_xls.AlrinorMitVal(loginId, "7", (int)PersonField.WorkPermit));
        Assert.Null(m_xls.AlrinorMitVal(loginId, "30", (int)PersonField.LastName));

        // months 1 to 12 (useMonth): the SQ1 column counts in March, the last month of its quarter
        Assert.Equal(16000.5, m_xls.AlrinorLblVal(loginId, "12", "1000", 1, 3));
        Assert.Equal(72100, m_xls.AlrinorLblVal(loginId, " 7", "1000 ", 1, 12));
        Assert.Equal(0, m_xls.AlrinorLblVal(loginId, "7", "9999", 1, 12));
        Assert.Equal(double.MinValue, m_xls.AlrinorLblVal(loginId, "7", "1000", 1, 13));
    }

    [Fact]
    public void LoginToAFolderWithoutPayrollDataIsRefused()
    {
        int loginId = m_xls.AlrinorLogin(Path.Combine(DataDir, "missing"), 1);

        Assert.True(loginId < 0);
        Assert.Null(m_xls.AlrinorPrsId(loginId, "0"));
        Assert.Equal(double.MinValue, m_xls.AlrinorLblVal(loginId, "7", "1000", 1, 12));
    }
}
