/*
 * Checks model records: each one written with WriteBtonTag(EBtonSegment.Value) must read back
 * field by field, and derived state is checked too. That state covers link arrays kept in step
 * with the spouse and employer keys, valid months and day counts worked out from employment
 * ranges, VAT rates chosen by year, and the validation error for a zero allowance rate.
 */
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Serializer;

namespace IxvaLin.net.app.Tests;

/// <summary>
/// One entity per model family, written with its values set and read back through the
/// model's byte[] constructor (the Bton reader).
/// </summary>
public class ModelTests
{
    /// <summary>
    /// A static constructor runs before the first test of this class, so the manager exists before
    /// any record is read.
    /// </summary>
    static ModelTests() => _ = IxmeFen.Objects.ObjInfoMgr.Current;   // the program's start makes it: the reader's maker of records

    [Fact]
    public void AdrPersonReadsBackWhatWasWritten()
    {
        var prs = new AdrPrsData { RecKEY = 7, fldFIRSTNAME = "Anna", fldLASTNAME = "Müller", fldBIRTHDATE = new DateOnly(1980, 5, 17), fldSCOPE = EAdrScope.Salary | EAdrScope.Tax, fldENTITY = EAdrSex.Female };

        var back = new AdrPrsData(prs.WriteBtonTag(EBtonSegment.Value));

        Assert.Equal((7, "Anna", "Müller", new DateOnly(1980, 5, 17)), (back.RecKEY, back.fldFIRSTNAME, back.fldLASTNAME, back.fldBIRTHDATE));
        Assert.Equal((EAdrScope.Salary | EAdrScope.Tax, EAdrSex.Female), (back.fldSCOPE, back.fldENTITY));
        // The salary and tax flags are derived from the scope read back.
        Assert.True(back.vrtISSALARY && back.vrtISTAX);
    }

    [Fact]
    public void SpouseAndEmployerSetInOneEditBothStayAndALinkSetOutsideAnEditIsTold()
    {
        var prs = new AdrPrsData { RecKEY = 1, fldENTITY = EAdrSex.Female };
        // Both links are set within one edit, and vrtLNKITEMS and vrtLNKTYPES stay parallel
        // arrays, spouse first.
        prs.BeginEdit();
        prs.vrtLNKSPOUSE = 5;
        prs.vrtLNKEMPLOY = 7;
        prs.EndEdit(true, true);
        Assert.Equal([5, 7], prs.vrtLNKITEMS);
        Assert.Equal([EAdrLnkType.Spouse, EAdrLnkType.Employment], prs.vrtLNKTYPES);

        var told = new List<string>();
        prs.PropertyChanged += (_, e) => told.Add(e.PropertyName);
        // Outside an edit, clearing the spouse drops it from the types at once and raises
        // PropertyChanged for prpSPOUSE_CANLINK.
        prs.vrtLNKSPOUSE = 0;
        Assert.Equal([EAdrLnkType.Employment], prs.vrtLNKTYPES);
        Assert.Contains("prpSPOUSE_CANLINK", told);
    }

    [Fact]
    public void SalPersonReadsBackItsMonthValuesAndDays()
    {
        var sal = new SalPrsData { RecVIEW = 2024, keyADRPRS = 7, fldPER_WORKLOADS = [0m, 80m, 80m, 100.5m], fldPER_DEPARTMENTS = [0, 3, 3, 4] };
        sal.fldPRSASSIGNS = [new SalPrsAssign { fldDATE1 = new DateOnly(2024, 2, 15) }];
        // EvaluatePeriods fills the valid months and day counts that the write must carry along.
        sal.EvaluatePeriods();

        var back = new SalPrsData(sal.WriteBtonTag(EBtonSegment.Value));

        Assert.Equal((2024, 7), (back.RecVIEW, back.keyADRPRS));
        Assert.Equal(sal.fldPER_WORKLOADS, back.fldPER_WORKLOADS);
        Assert.Equal(sal.fldPER_DEPARTMENTS, back.fldPER_DEPARTMENTS);
        // An assignment starting mid-February with no end makes every month except January valid.
        Assert.Equal(EFlgPeriod.All & ~EFlgPeriod.Jan, back.fldPER_VALID);
        Assert.Equal(sal.fldPER_DAYCOUNT1, back.fldPER_DAYCOUNT1);
    }

    [Fact]
    public void SalPeriodsCountTheDaysOfEachEmploymentRange()
    {
        // employed 15 Feb - 10 Mar, again from 20 Mar on; a leap year
        var sal = new SalPrsData { RecVIEW = 2024 };
        // The ranges are given out of date order. February from the 15th counts 15 of its 29 days,
        // and March counts 10 in the first range and 12 (20th to 31st) in the second. Index 0
        // stays zero, so months are indexed 1 to 12.
        sal.fldPRSASSIGNS = [new SalPrsAssign { fldDATE1 = new DateOnly(2024, 3, 20) }, new SalPrsAssign { fldDATE1 = new DateOnly(2024, 2, 15), fldDATE2 = new DateOnly(2024, 3, 10) }];

        sal.EvaluatePeriods();

        Assert.Equal(EFlgPeriod.All & ~EFlgPeriod.Jan, sal.fldPER_VALID);
        Assert.Equal([0, 0, 15, 10, 30, 31], sal.fldPER_DAYCOUNT1[..6]);
        Assert.Equal([0, 0, 0, 12, 0, 0], sal.fldPER_DAYCOUNT2[..6]);
        Assert.Equal(31, sal.fldPER_DAYCOUNT1[12]);
    }

    [Fact]
    public void GlobalsSalaryAssignKeepsItsOpenAndClosedEnd()
    {
        var closed = new SalPrsAssign { fldDATE1 = new DateOnly(2024, 1, 1), fldDATE2 = new DateOnly(2024, 6, 30), fldEMPLOYMENT = ESalEmployment.Appendix, keyAHV_MODEL = 3, fldMEMO = "Teilzeit" };
        // A null end must read back as null, not as a default date.
        var open = new SalPrsAssign { fldDATE1 = new DateOnly(2024, 7, 1), fldDATE2 = null };

        var backClosed = new SalPrsAssign(closed.WriteBtonTag(EBtonSegment.Value));
        var backOpen = new SalPrsAssign(open.WriteBtonTag(EBtonSegment.Value));

        Assert.Equal((new DateOnly(2024, 1, 1), new DateOnly(2024, 6, 30)), (backClosed.fldDATE1, backClosed.fldDATE2));
        Assert.Equal((ESalEmployment.Appendix, 3, "Teilzeit"), (backClosed.fldEMPLOYMENT, backClosed.keyAHV_MODEL, backClosed.fldMEMO));
        Assert.Equal((new DateOnly(2024, 7, 1), (DateOnly?)null), (backOpen.fldDATE1, backOpen.fldDATE2));
    }

    [Fact]
    public void FinAccountReadsBackWhatWasWritten()
    {
        var acc = new FinAccData { RecKEY = 12, keyGRP1 = 4, fldACCTYPE = EFinAccType.Assets };

        var back = new FinAccData(acc.WriteBtonTag(EBtonSegment.Value));

        Assert.Equal((12, 4, EFinAccType.Assets), (back.RecKEY, back.keyGRP1, back.fldACCTYPE));
    }

    [Fact]
    public void VatRatesFollowTheYear()
    {
        var vat = new FinVatData { fldVATRATE1 = EFinVatRate.CHOrdinary, fldVATRATE2 = EFinVatRate.CHReduced };
        // The rates depend on the year: 7.7% and 2.5% in 2023, 8.1% and 2.6% from 2024, and the
        // tourism rate is 3.8% in 2025.
        Assert.Equal((0.077M, 0.025M), (vat.GetVatRate1(2023), vat.GetVatRate2(2023)));
        Assert.Equal((0.081M, 0.026M, 0.038M), (vat.GetVatRate1(2024), vat.GetVatRate2(2024), vat.GetVatRate(EFinVatRate.CHTourism, 2025)));
    }

    [Fact]
    public void SysUserReadsBackWhatWasWritten()
    {
        var usr = new SysUsrData { RecKEY = 2, fldNAME = "Anna Muster", fldLOGIN = ESysLogin.Mail, fldPASS = [1, 2, 3] };

        var back = new SysUsrData(usr.WriteBtonTag(EBtonSegment.Value));

        Assert.Equal((2, "Anna Muster", ESysLogin.Mail), (back.RecKEY, back.fldNAME, back.fldLOGIN));
        // The password bytes are compared element by element.
        Assert.Equal(usr.fldPASS, back.fldPASS);
    }

    [Fact]
    public void FamilyAllowanceRateAboveZeroIsValid()
    {
        var fak = new SalFakData();
        // The defaults give a positive employer rate; setting it to zero raises IsError.
        fak.SetDefaults(2024, EAdm1CH.ZH);
        Assert.False(fak.IsError);
        fak.fldAG_FAK_RATE = 0m;
        Assert.True(fak.IsError);
    }

    [Fact]
    public void TaxPersonReadsBackWhatWasWritten()
    {
        var tax = new TaxPrsData { RecKEY = 5, keyADRPRS = 7, fldTAXYEAR = ETaxFormYear.Tax2021, fldFORMTYPE = ETaxFormType.Legal, fldTAXCANTON = EAdm1CH.BE, fldMEMO = "Frist verlängert" };

        // The enum fields and the memo with a non-ASCII character must read back unchanged.
        var back = new TaxPrsData(tax.WriteBtonTag(EBtonSegment.Value));

        Assert.Equal((5, 7, ETaxFormYear.Tax2021), (back.RecKEY, back.keyADRPRS, back.fldTAXYEAR));
        Assert.Equal((ETaxFormType.Legal, EAdm1CH.BE, "Frist verlängert"), (back.fldFORMTYPE, back.fldTAXCANTON, back.fldMEMO));
    }
}
