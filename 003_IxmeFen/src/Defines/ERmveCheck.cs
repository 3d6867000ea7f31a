/*
 * Three removal-check codes starting at 1; the default value 0 matches none of them.
 */
namespace IxmeFen.Defines;
public enum ERmveCheck
{
    ForeignKeyExists = 1,
    ActiveTaxData = 2,
    ActiveSalData = 3
}
