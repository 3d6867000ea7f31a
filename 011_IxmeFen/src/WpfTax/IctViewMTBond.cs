namespace IxmeFen.WpfTax;

/// <summary>
/// ICT line view of a medium-term bond (cash bond): nominal value, interest rate, tax value and
/// incomes, in a foreign currency converted as the line's currency fields do it (the account's cells).
/// </summary>
public class IctViewMTBond : IctViewAccount
{
}
