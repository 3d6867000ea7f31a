/*
 * Four document groups stored as bytes, from None (0) to Invoice (3); every other name is an alias
 * of one of them.
 */
namespace IxmeFen.Defines;
public enum ETaxDocGroup : byte
{
    None,
    Missing,
    Mail,
    Invoice,
    NoDocGroup = None, eUndefined = None, eEstateActual = Mail, eAmendingClaim = Invoice, eOtherInformation = Missing
}
