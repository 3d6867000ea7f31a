/*
 * Event data that carries a tax form object together with a flag saying whether that form holds
 * data.
 */
using System;

namespace IxmeFen.WpfTax {

    // === Event Args :

    public class FormHasDataChangedEventArgs : EventArgs {
        public FormHasDataChangedEventArgs(object taxForm, bool hasData) {
            TaxForm = taxForm;
            HasData = hasData;
        }

        public object TaxForm { get; private set; }
        public bool HasData { get; private set; }
    }
}
