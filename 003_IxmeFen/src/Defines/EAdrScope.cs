using System;

namespace IxmeFen.Defines
{
    /// <summary>
    /// Flags may be combined; Tax and Salary sit in high bits, apart from the low group.
    /// </summary>
    [Flags]
    public enum EAdrScope : uint
    {
        None = 0,

        Client = 0x01,
        Supplier = 0x02,
        Asset = 0x04,
        Contract = 0x08,

        Admin = 0x10,
        // view flags of the person editor: items kept apart, organisation items of this contact only,
        // employee items of the company only
        SeparateItems = 0x100,
        OrgItemsOfMeOnly = 0x200,
        EmpItemsOfCompanyOnly = 0x400,

        Tax = 0x4000,
        Salary = 0x8000,
        Customer = Client, TAX = Tax
    }
}
