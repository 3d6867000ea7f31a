using System;
using System.Diagnostics;
using System.Net.Mail;
using System.Printing;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Controls;
using System.Windows.Xps;


namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Defines the user exp export view.
    /// </summary>
    public partial class TaxExpView : UserControl
    {
        #region IMPLEMENTATION
        /// <summary>
        /// Class constructor.
        /// </summary>
        public TaxExpView()
        {
            // Loads the XAML layout and binds its named elements; lytRoot, ctrlFileCmd and
            // ctrlMailCmd stay null until this call, so any code touching them must come after it.
            InitializeComponent();
        }
        #endregion
    }
}
