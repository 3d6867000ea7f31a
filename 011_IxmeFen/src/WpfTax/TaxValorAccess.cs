using IxmeFen.Localizer;
using IxmeFen.XamlControls;
using Perst;
using System;
using System.IO;

namespace IxmeFen.WpfTax
{
    /// <summary>Zugriff auf die Kursliste eines Jahres.</summary>
    public class TaxValorAccess
    {
        /// <summary>Wird erhöht, wenn eine Datei von einem Capability (oder sonst einem User) benützt wird.</summary>
        public Int32 Counter { get; set; } = 0;
        /// <summary>Interner Datenspeicher. NULL, wenn noch nicht initialisiert. Siehe auch Methode "InitStore".</summary>
        public Storage Storage { get; private set; } = null;
        /// <summary>Interner Datenspeicher. NULL, wenn noch nicht initialisiert.</summary>
        private TaxValorSchema Schema { get; set; } = null;
        #region Indizes und Aufnahmefelder im Detail
        /// <summary>
        /// Primärindex für Insertions. Key ist die UID als Dezimalzahl.
        /// </summary>
        public Index<Int32, institution> IdxIssuer => Schema.IdxIssuer;
        /// <summary>
        /// Primärindex für Insertions. Key ist die int-Variante der ValorNumber.
        /// </summary>
        public Index<Int32, security> IdxValor => Schema.IdxValor;
        /// <summary>
        /// Paralleler Primärindex für bullion.
        /// </summary>
        public Index<Int32, security> IdxBuillon => Schema.IdxBuillon;
        /// <summary>
        /// Paralleler Primärindex für currency. Key ist der Währungscode.
        /// </summary>
        public Index<String, security> IdxCurrency => Schema.IdxCurrency;
        /// <summary>
        /// Paralleler Primärindex für da1Rate. Key ist der Ländercode.
        /// </summary>
        public Index<String, da1Rate> IdxDA1Rate => Schema.IdxDA1Rate;
        /// <summary>
        /// Paralleler Primärindex für Insertions. Key ist die ISIN, falls vorhanden.
        /// </summary>
        public Index<String, security> IdxIsin => Schema.IdxIsin;
        /// <summary>
        /// Zusatzindex für Bilanzwert, wegen z.B. ausländischer Kurse. Key ist 'SecurityType', 'SecurityCountry' und 'YearEndValue'.
        /// AdditionalIndex "Items"
        /// </summary>
        public Index<Int32, security> IdxItems => Schema.IdxItems;
        #endregion
        /// <summary>
        /// Presents persistent object representation valid.
        /// </summary>
        public Boolean IsOpened => Storage?.IsOpened() == true;
        /// <summary>Stellt sicher, dass der internen Datenspeicher [Storage] initialisiert ist. 'Counter' wird NICHT erhöht.</summary>
        /// <param name="required">Kursliste wird für einen älteren oder diesjährigen Zeitpunkt erwartet.</param>
        public Boolean InitStore(Int32 storeYear, Boolean forceDelete, Boolean required)
        {
            // A store that is already in use is never reopened, so open handles are not replaced
            // while users hold them; the call returns false.
            if (Counter > 0)
            {
                return false;
            }
            // forceDelete picks the cache location; both branches below make the same call, so
            // only cfgForce differs.
            var cfgForce = forceDelete ? Defines.ECfgLocation.Cache : Defines.ECfgLocation.DatFile;
            var init = false;
            var datFile = forceDelete 
                ? Defines.IxmeFenFolder.EnsureDatFile(cfgForce, @"Tax\TaxValor", $"TaxValor{storeYear}.xmldb")
                : Defines.IxmeFenFolder.EnsureDatFile(cfgForce, @"Tax\TaxValor", $"TaxValor{storeYear}.xmldb");
            // A blank path means no file could be provided. An error is shown only when the year
            // is required, so that GetAccess can quietly fall back to the previous year.
            if (datFile.IsBlank())
            {
                if (required)
                {
                    DxDialog.ShowError($"{ResText.Current.txtTaskOpen} Kursliste {storeYear}");
                }
                return false;
            }
            TaxValorSchema valorSchema = null;
            Storage storageLocal = null;
            try
            {
                // Neue Datei anlegen ev.
                if (forceDelete && File.Exists(datFile))
                {
                    // Clears attributes such as read-only so that File.Delete does not throw.
                    File.SetAttributes(datFile, FileAttributes.Normal);
                    File.Delete(datFile);
                }
                // Datenspeicher initialisieren.
                storageLocal = StorageFactory.Instance.CreateStorage();
                // Opens with a 32 MB page pool; 32 KB is the allocation threshold that triggers
                // Perst garbage collection.
                storageLocal.Open(datFile, 32L * 1024 * 1024);
                storageLocal.SetGcThreshold(32L * 1024);
                valorSchema = storageLocal.Root as TaxValorSchema;
                if (valorSchema == null)
                {
                    valorSchema = new TaxValorSchema();
                }
                // The return value reports whether any index was created, meaning a new or
                // incomplete file, and not whether the open succeeded.
                init = valorSchema.InitSchema(storageLocal);
                // The root is set only on a new file; an existing root is kept as it is.
                if (storageLocal.Root == null)
                {
                    storageLocal.Root = valorSchema;
                }
                storageLocal.Commit();
                // Schema and Storage are assigned only after the commit succeeds, so after an
                // exception Storage stays null, and callers use that to detect failure.
                Schema = valorSchema;
                Storage = storageLocal;
                valorSchema.InitAccessor();
            }
            catch (Exception ex)
            {
                // The exception is reported and not rethrown, so the method returns false and
                // Storage is unchanged.
                DxDialog.ShowException(datFile, ex);
            }
            // Return result.        
            return init;
        } // method
        /// <summary>Reduziert 'Counter' und schliesst evt. dazu gehörige Datei.</summary>
        public void CloseStore()
        {
            // Must be paired with one GetAccess each. The file closes only when the last user
            // releases it.
            Counter--;
            if (Counter < 1 && IsOpened)
            {
                Storage.Close();
            }
        }
        public void Commit()
        {
            if (IsOpened)
            {
                Storage.Commit();
            }
        }
    } // class
}
