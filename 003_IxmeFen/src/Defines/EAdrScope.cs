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

        Tax = 0x4000,
        Salary = 0x8000,
    }
}
