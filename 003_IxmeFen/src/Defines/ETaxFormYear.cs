/*
 * Tax years carry their calendar number, so (int)Tax2020 is 2020 and (ETaxFormYear)2019 is
 * Tax2019. The years run from 2001 to 2022 with no gaps, eTaxFormYear.MaxYear names the last one,
 * and each alias points to None or one of these years.
 */
namespace IxmeFen.Defines;

public static class eTaxFormYear
{
    // maximum excl. 'None' = 0, first year = 2001
    public const ETaxFormYear MaxYear = ETaxFormYear.Tax2022;
}
public enum ETaxFormYear
{
    None,           // 0 ... must be first entry

    // 22 Members
    Tax2001 = 2001,
    Tax2002,
    Tax2003,
    Tax2004,
    Tax2005,
    Tax2006,
    Tax2007,
    Tax2008,
    Tax2009,
    Tax2010,
    Tax2011,
    Tax2012,
    Tax2013,
    Tax2014,
    Tax2015,
    Tax2016,
    Tax2017,
    Tax2018,
    Tax2019,
    Tax2020,
    Tax2021,
    Tax2022,
    Invalid = None, NOTUSED = None, NoFormYear = None, TY2019 = Tax2019, Year2019 = Tax2019, _2020 = Tax2020
}
