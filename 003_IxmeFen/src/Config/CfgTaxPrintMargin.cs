/*
 * Holds sixteen pixel positions for tax print pages, an X and a Y for each of four Nat and four
 * Leg pages, and converts them to and from one semicolon-separated string. SetRawString parses
 * that string, or a pre-split field array, into the properties, and GetRawString writes them back
 * in the same order. Every property setter calls UpdateChanges, so NewRawString follows each edit,
 * while CurRawString keeps the string last loaded or built at construction.
 */
#pragma warning disable CA1416 // Validate platform compatibility
#pragma warning disable CA1822 // Mark members as 

using System;
using System.Linq;
using System.Text;

using IxmeFen;
using IxmeFen.Defines;

namespace IxmeFen.Config
{
    //----------------------------------------------------------------------------------------
    /// <summary>
    /// Konfigurationseinstellungen betreffend tax print page colum/row margins (pixels)
    /// </summary>
    public class CfgTaxPrintMargin : IxmeFen.Mvvm.PropNotify
    {
        /// <summary>
        /// True only while SetRawString assigns the sixteen fields, so UpdateChanges leaves
        /// NewRawString as the loaded string instead of rebuilding it after each single assignment.
        /// </summary>
        private bool m_isProcessing;

        /// <summary>
        /// In the raw string each X directly precedes the Y of the same page.
        /// </summary>
        private double m_pageNat1PosX;
        private double m_pageNat2PosX;
        private double m_pageNat3PosX;
        private double m_pageNat4PosX;

        private double m_pageNat1PosY;
        private double m_pageNat2PosY;
        private double m_pageNat3PosY;
        private double m_pageNat4PosY;

        /// <summary>
        /// Leg values follow all Nat values in the raw string, starting at field index 8.
        /// </summary>
        private double m_pageLeg1PosX;
        private double m_pageLeg2PosX;
        private double m_pageLeg3PosX;
        private double m_pageLeg4PosX;

        private double m_pageLeg1PosY;
        private double m_pageLeg2PosY;
        private double m_pageLeg3PosY;
        private double m_pageLeg4PosY;

        //------------------------------------------------------------------------------------
        internal string? NewRawString { get; private set; }
        /// <summary>
        /// Set on construction and by SetRawString but not by property edits, so it keeps the last
        /// loaded or initially built string.
        /// </summary>
        private string? CurRawString { get; set; }

        public IxmeFen.Defines.ETaxFormYear TaxFormYear { get; private set; }

        //------------------------------------------------------------------------------------
        public CfgTaxPrintMargin(IxmeFen.Defines.ETaxFormYear taxFormYear)
        {
            this.TaxFormYear = taxFormYear;

            // With all fields still zero, this builds sixteen zero entries, each followed by ';',
            // while NewRawString stays null.
            this.CurRawString = GetRawString();
            this.CheckDefaults();
        }

        //------------------------------------------------------------------------------------
        public CfgTaxPrintMargin(IxmeFen.Defines.ETaxFormYear taxFormYear, IxmeFen.IniData.IDxIniEntry? iniEntry)
        {
            this.TaxFormYear = taxFormYear;

            if (iniEntry != null)
            {
                // SubValues, when given, are used as the already split fields; otherwise
                // SetRawString splits TxtValue itself. Without an entry all positions stay zero
                // and both raw strings stay null.
                SetRawString(iniEntry.IniValue.TxtValue, iniEntry.IniValue.SubValues);
            }

            this.CheckDefaults();
        }

        //---------------------------------------------------------------
        public void CheckDefaults()
        {
            // erstmal nix!!
        }

        //---------------------------------------------------------------
        public void SetRawString(string? rawString, string[]? fldValues = null)
        {
            this.CurRawString = rawString;
            // Both strings take the input unchanged, even when it is too short to parse, so the
            // properties may then disagree with them.
            this.NewRawString = rawString;

            if (fldValues == null)
            {
                // A string from GetRawString ends with ';', so splitting gives 17 entries, the
                // last one empty and not read.
                fldValues = rawString?.Split(';');
            }

            // At least 16 fields are needed; with fewer, or a null string, no property changes.
            // Field 2*i is the X and 2*i+1 the Y of each page, Nat1 to Nat4, then Leg1 to Leg4.
            if (fldValues != null && fldValues.Length > 15)
            {
                // Setting the flag first keeps the UpdateChanges call in every setter from
                // overwriting NewRawString while the fields are read.
                this.m_isProcessing = true;

                this.PageNat1PosX = fldValues[0].ToDouble();
                this.PageNat1PosY = fldValues[1].ToDouble();

                this.PageNat2PosX = fldValues[2].ToDouble();
                this.PageNat2PosY = fldValues[3].ToDouble();

                this.PageNat3PosX = fldValues[4].ToDouble();
                this.PageNat3PosY = fldValues[5].ToDouble();

                this.PageNat4PosX = fldValues[6].ToDouble();
                this.PageNat4PosY = fldValues[7].ToDouble();

                this.PageLeg1PosX = fldValues[8].ToDouble();
                this.PageLeg1PosY = fldValues[9].ToDouble();

                this.PageLeg2PosX = fldValues[10].ToDouble();
                this.PageLeg2PosY = fldValues[11].ToDouble();

                this.PageLeg3PosX = fldValues[12].ToDouble();
                this.PageLeg3PosY = fldValues[13].ToDouble();

                this.PageLeg4PosX = fldValues[14].ToDouble();
                this.PageLeg4PosY = fldValues[15].ToDouble();

                // Once cleared, the next property edit rebuilds NewRawString from the current
                // values.
                this.m_isProcessing = false;
            }
        }

        //----------------------------------------------------------------
        public string GetRawString()
        {
            // The order here must match the indices read in SetRawString, or a saved string would
            // load into the wrong positions.
            StringBuilder rslt = new StringBuilder();

            // The format "0.0#" writes one or two decimals with the current culture's separator,
            // e.g. 12 becomes 12.0 and 3.456 becomes 3.46.
            rslt.Append($"{this.PageNat1PosX:0.0#};");
            rslt.Append($"{this.PageNat1PosY:0.0#};");

            rslt.Append($"{this.PageNat2PosX:0.0#};");
            rslt.Append($"{this.PageNat2PosY:0.0#};");

            rslt.Append($"{this.PageNat3PosX:0.0#};");
            rslt.Append($"{this.PageNat3PosY:0.0#};");

            rslt.Append($"{this.PageNat4PosX:0.0#};");
            rslt.Append($"{this.PageNat4PosY:0.0#};");

            rslt.Append($"{this.PageLeg1PosX:0.0#};");
            rslt.Append($"{this.PageLeg1PosY:0.0#};");

            rslt.Append($"{this.PageLeg2PosX:0.0#};");
            rslt.Append($"{this.PageLeg2PosY:0.0#};");

            rslt.Append($"{this.PageLeg3PosX:0.0#};");
            rslt.Append($"{this.PageLeg3PosY:0.0#};");

            rslt.Append($"{this.PageLeg4PosX:0.0#};");
            rslt.Append($"{this.PageLeg4PosY:0.0#};");

            // Every value, the last one included, ends with ';', so the result holds sixteen
            // separators.
            return rslt.ToString();
        }

        //----------------------------------------------------------------
        public void UpdateChanges()
        {
            if (this.m_isProcessing == false)
            {
                // Rebuilds from all sixteen current values instead of patching just the one that
                // changed.
                this.NewRawString = GetRawString();
            }
        }

        //----------------------------------------------------------------
        public double PageNat1PosX { get => m_pageNat1PosX; set => SetPropChanged(ref m_pageNat1PosX, value, () => { UpdateChanges(); }); }
        /// <summary>
        /// Each setter hands its backing field and UpdateChanges to SetPropChanged from the
        /// PropNotify base, which ties edits here to the rebuilding of NewRawString.
        /// </summary>
        public double PageNat2PosX { get => m_pageNat2PosX; set => SetPropChanged(ref m_pageNat2PosX, value, () => { UpdateChanges(); }); }
        public double PageNat3PosX { get => m_pageNat3PosX; set => SetPropChanged(ref m_pageNat3PosX, value, () => { UpdateChanges(); }); }
        public double PageNat4PosX { get => m_pageNat4PosX; set => SetPropChanged(ref m_pageNat4PosX, value, () => { UpdateChanges(); }); }

        public double PageNat1PosY { get => m_pageNat1PosY; set => SetPropChanged(ref m_pageNat1PosY, value, () => { UpdateChanges(); }); }
        public double PageNat2PosY { get => m_pageNat2PosY; set => SetPropChanged(ref m_pageNat2PosY, value, () => { UpdateChanges(); }); }
        public double PageNat3PosY { get => m_pageNat3PosY; set => SetPropChanged(ref m_pageNat3PosY, value, () => { UpdateChanges(); }); }
        public double PageNat4PosY { get => m_pageNat4PosY; set => SetPropChanged(ref m_pageNat4PosY, value, () => { UpdateChanges(); }); }

        public double PageLeg1PosX { get => m_pageLeg1PosX; set => SetPropChanged(ref m_pageLeg1PosX, value, () => { UpdateChanges(); }); }
        public double PageLeg2PosX { get => m_pageLeg2PosX; set => SetPropChanged(ref m_pageLeg2PosX, value, () => { UpdateChanges(); }); }
        public double PageLeg3PosX { get => m_pageLeg3PosX; set => SetPropChanged(ref m_pageLeg3PosX, value, () => { UpdateChanges(); }); }
        public double PageLeg4PosX { get => m_pageLeg4PosX; set => SetPropChanged(ref m_pageLeg4PosX, value, () => { UpdateChanges(); }); }

        public double PageLeg1PosY { get => m_pageLeg1PosY; set => SetPropChanged(ref m_pageLeg1PosY, value, () => { UpdateChanges(); }); }
        public double PageLeg2PosY { get => m_pageLeg2PosY; set => SetPropChanged(ref m_pageLeg2PosY, value, () => { UpdateChanges(); }); }
        public double PageLeg3PosY { get => m_pageLeg3PosY; set => SetPropChanged(ref m_pageLeg3PosY, value, () => { UpdateChanges(); }); }
        public double PageLeg4PosY { get => m_pageLeg4PosY; set => SetPropChanged(ref m_pageLeg4PosY, value, () => { UpdateChanges(); }); }

    } // CfgTaxPrintMargin
}
