namespace IxmeFen.Defines;
/// <summary>
/// "Start", "Persons", "Addresses"
/// </summary>
public enum EWizTaxContact
{
    Start,
    Person,
    Address,
    Assignment,
    First = Person, Second = Address, Final = Assignment
}
