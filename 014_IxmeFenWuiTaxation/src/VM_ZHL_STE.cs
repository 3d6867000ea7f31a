/*
 * Represents the main tax return form as a fixed list entry. It cannot be edited or removed and is
 * printed as the main form in A3 duplex. It defines no fields of its own and always reports that
 * it has data.
 */
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    ///  Formular Steuererklärung juristische Person.
    /// </summary>
    public class VM_ZHL_STE : TaxFrmItem
    {
        // Constructors ***********************************************************
        #region Konstruktoren 

        // Konstruktoren  ---------------------------------------------------------
        public VM_ZHL_STE()
            : base(ETaxFrmDisplay.OneOfMany, EFrmZHL.None)
        {
            IsFormNoEdit    = true;   // Formular komplett nicht editierbar!
            IsFormPermanent = true;   // Formular in Liste als nicht löschbar! (implizit auch nicht manuell hinzufügbar)
            IsFormVirtual   = false;
            PrintMainForm   = true;
            PrintA3         = true; 
            PrintDuplex     = true;

            // Set here and again in EvalData, so the form counts as having data from construction
            // on.
            HasData         = true;
        }
        #endregion

        // Setup ******************************************************************
        #region Initialisierung

        public override void Setup()
        {
        }

        public override void Init()
        {
        }

        #endregion

        #region Formularverarbeitung

        public override void InitFocus()
        {
            SetInitCell(null);
        }

        public override void RunClear()
        {
            FrmClear(null);
        }

        /// <summary>
        /// Always false, in line with the permanent flag set in the constructor.
        /// </summary>
        public override bool CanClear
        {
            get
            {
                return false;
            }
        }

        public override void EvalData()
        {
            HasData = true;
        }

        #endregion
    }
}
