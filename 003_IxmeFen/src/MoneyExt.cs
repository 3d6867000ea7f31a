/*
 * Converts money amounts between decimals and scaled long integers, using the EnumScales table of
 * per-unit factors. ToInt64 multiplies a decimal by the factor, ToDecimal maps a scaled long back,
 * and RescaleTo moves a scaled long from one scale to another. RescaleTo falls back to
 * DivideTowards when neither factor divides the other. Table rows are looked up by the enum's
 * integer value, so their order must follow the EMoney values.
 */
using System;
using System.Runtime.InteropServices;
using IxmeFen.Defines;
using IxmeFen.Value;

[ComVisible(false)]
public static class MoneyExt {
    #region ToInt64() - ToDecimal()

    public static long ToInt64(this decimal value, EMoney newRounding, bool allowRounding = true) {
        return value.ToScaleInt64(MoneyExt.EnumScales[newRounding.ToInt32()], allowRounding);
    }

    private static long ToScaleInt64(this decimal value, MoneyScale scale, bool allowRounding) {
        var intValue = 0L;
        if (value != decimal.Zero) {
            if (allowRounding) {
                // Example: 12.345 at factor 100 is 1234.5, which rounds away from zero to 1235;
                // the cast below instead truncates toward zero, giving 1234.
                intValue = (long)decimal.Round(value * scale.Factor, MidpointRounding.AwayFromZero);
            } else {
                intValue = (long)(value * scale.Factor);
            }
        }
        return intValue;
    }

    #endregion
    #region ToDecimal()

    public static decimal ToDecimal(this long value, EMoney curRounding) {
        return MoneyExt.ToDecimalVal(value, MoneyExt.EnumScales[curRounding.ToInt32()]);
    }

    private static decimal ToDecimalVal(long value, MoneyScale scale) {
        var decimalValue = (decimal)0;
        if (value != 0) {
            decimalValue = value * scale.DecDivisor;
        }
        return decimalValue;
    }

    #endregion
    #region DivideTowards()

    public static long DivideTowards(this long value, long divisor) {
        if (divisor == 0) {
            // A zero divisor returns the value undivided instead of throwing.
            return value;
        } else {
            // Rounds the quotient to the nearest integer, with exact halves going to the even
            // neighbour. 8/3 is 2 remainder 2, ratio 0.67, giving 3; 7/2 is 3 with ratio 0.5, and
            // 3 is odd, giving 4; 5/2 stays 2.
            var divResul = value / divisor;
            var divRoundOff = (double)(value % divisor);
            if (divRoundOff.IsNullVal()) {
                return divResul;
            } else {
                var roundOff = 0L;
                divRoundOff /= divisor;
                if (divRoundOff > 0) {
                    if (divRoundOff.IsSame(0.5)) {
                        roundOff = divResul % 2 == 0 ? 0 : 1;
                    } else {
                        roundOff = divRoundOff < 0.5 ? 0 : 1;
                    }
                } else {
                    if (divRoundOff.IsSame(-0.5)) {
                        roundOff = divResul % 2 == 0 ? 0 : -1;
                    } else {
                        roundOff = divRoundOff > -0.5 ? 0 : -1;
                    }
                }
                return divResul + roundOff;
            }
        }
    }

    #endregion
    #region RescaleTo()

    readonly internal static MoneyScale[] EnumScales = {
        new MoneyScale(EMoney.UNIT,      1,          0),
        new MoneyScale(EMoney.HALF,      2,          0),
        new MoneyScale(EMoney.THIRD,     3,          0),
        new MoneyScale(EMoney.QUARTER,   4,          0),
        new MoneyScale(EMoney.FIFTH,     5,          0),
        new MoneyScale(EMoney.SIXTH,     6,          0),
        new MoneyScale(EMoney.EIGHTH,    8,          0),
        new MoneyScale(EMoney.TENTH,     10,         0),
        new MoneyScale(EMoney.TWELFTH,   12,         0),
        new MoneyScale(EMoney.TWENTIETH, 20,         100),
        new MoneyScale(EMoney.CENT,      100,        0),
        new MoneyScale(EMoney.MIL,       1000,       0),
        new MoneyScale(EMoney.MIL04,     10000,      0),
        new MoneyScale(EMoney.MIL05,     100000,     0),
        new MoneyScale(EMoney.MIL06,     1000000,    0),
        new MoneyScale(EMoney.MIL09,     1000000000, 0)
    };

    public static long RescaleTo(this long orgValue, int orgMoney, int newMoney) {
        MoneyScale orgScale = MoneyExt.EnumScales[orgMoney];
        MoneyScale newScale = MoneyExt.EnumScales[newMoney];

        // Equal factors or a zero amount need no conversion.
        if (orgScale.Factor == newScale.Factor || orgValue == 0) {
            return orgValue;
        }
        if (orgScale.Factor < newScale.Factor) {
            if (newScale.Factor % orgScale.Factor == 0) {
                return orgValue.MultiplyBy(newScale.Factor / orgScale.Factor);
            }
        } else {
            if (orgScale.Factor % newScale.Factor == 0) {
                return orgValue.DividedBy(orgScale.Factor / newScale.Factor);
            }
        }
        // Example: 5 in thirds converted to quarters, factors 3 and 4, gives 5*4=20, and 20/3 then
        // rounds to 7.
        return (orgValue.MultiplyBy(newScale.Factor)).DivideTowards(orgScale.Factor);
    }

    #endregion
}
