/*
 * Tax form types stored as a byte: 0 none, 1 natural, 2 legal. Every alias resolves to one of
 * these three, so names from any scheme convert by plain cast.
 */
namespace IxmeFen.Defines;
public enum ETaxFormType : byte
{
    None,
    Natural,
    Legal,
    // the contact browser's names
    Individual = Natural, Juristic = Legal,
    // the tax engine's names
    NAT = Natural, LEG = Legal, IsNat = Natural, IsLeg = Legal,
    Private = Natural, NATURAL = Natural, NatForms = Natural, eNAT = Natural, STE = Natural, Company = Legal, LEGAL = Legal, Leg = Legal, eLEG = Legal, TP2Leg = Legal, LST = Legal, NOTUSED = None
}
