/*
 * Flags enum of two bits; each alias names the SalState or TaxValor bit.
 */
using System;

namespace IxmeFen.Defines
{
    [Flags]
    public enum EDocXmlSchema : uint
    {
        None = 0,

        SalState = 0x01,
        TaxValor = 0x02,
        SalaryCertificate = SalState, TaxSrcLstZH3CH4 = TaxValor
    }
}
