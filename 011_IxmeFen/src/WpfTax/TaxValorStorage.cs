using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Localizer;
using IxmeFen.XamlControls;
using Perst;
using System;

namespace IxmeFen.WpfTax
{
    public class TaxValorStorage
    {
        public static TaxValorStorage Current => s_current ?? (s_current = new TaxValorStorage());
        private static TaxValorStorage s_current = null;
        public static TaxValorAccess Builder { get; set; }
        private DictIntOf<TaxValorAccess> DictAccess = new DictIntOf<TaxValorAccess>();
        /// <summary>Öffnet die Kursliste eines Jahres und erhöht deren 'Counter'. Fehlt sie für das laufende oder ein späteres Jahr, wird auf das Vorjahr zurückgegriffen.</summary>
        public TaxValorAccess GetAccess(Int32 taxYear)
        {
            // Years before the current one must exist. The current or a future year may fall back
            // to the previous year.
            var required = taxYear < DateTime.Now.Year;
            // Zugriff holen.
            var access = DictAccess.GetValue(taxYear, () => { return new TaxValorAccess(); });
            // Store sicherstellen.
            access.InitStore(taxYear, forceDelete: false, required: required);
            // Falls kein Datenspeicher zustande kommt: auf Vorjahr zurückfallen.
            if (access?.Storage == null && !required)
            {
                taxYear--;
                access = DictAccess.GetValue(taxYear, () => { return new TaxValorAccess(); });
                access.InitStore(taxYear, forceDelete: false, required: true);
            }
            // Counter is raised even when no store opened, and every call must be matched by one
            // CloseStore.
            access.Counter++;
            return access;
        }
    }
}
