using IxmeFen;
using Perst;
using System;
using System.Threading.Tasks;

namespace IxmeFen.WpfTax
{
    /// <summary>Persistente Wurzel der Kursliste mit ihren Indizes.</summary>
    public class TaxValorSchema : Persistent
    {
        #region Indizes
        /// <summary>
        /// Primary key for insertions. Key ist die UID als Dezimalzahl.
        /// </summary>
        public Index<Int32, institution> IdxIssuer { get; private set; }
        /// <summary>
        /// Primary key for insertions. Key ist die ValorNumber als Dezimalzahl.
        /// </summary>
        public Index<Int32, security> IdxValor { get; private set; }
        /// <summary>
        /// Parallel index for bullion.
        /// </summary>
        public Index<Int32, security> IdxBuillon { get; private set; }
        /// <summary>
        /// Parallel index for currency. IndexKey ist the CurrencyCode.
        /// </summary>
        public Index<String, security> IdxCurrency { get; private set; }
        /// <summary>
        /// Parallel index for da1Rate. Key ist the CountrCode.
        /// </summary>
        public Index<String, da1Rate> IdxDA1Rate { get; private set; }
        /// <summary>
        /// Primary key for insertions. Sie entspricht der ISIN, falls vorhanden.
        /// </summary>
        public Index<String, security> IdxIsin { get; private set; }
        /// <summary>
        /// Zusatzindex für Bilanzwert, wegen z.B. ausländischer Kurse. Key ist 'SecurityType', 'SecurityCountry' und 'YearEndValue'.
        /// </summary>
        public Index<Int32, security> IdxItems { get; private set; }
        #endregion
        /// <summary>
        /// Skipped by persistence, so it is null after loading until InitAccessor runs.
        /// </summary>
        [NonSerialized()]
        /// <summary>Stop potential competing initializations.</summary>
        protected Object m_lockStore;
        /// <summary>
        /// Required parameterless public constructor for universal persistence.
        /// </summary>
        public TaxValorSchema() : base() { }
        /// <summary>Validates current perst instance against the schema.</summary>
        public Boolean InitSchema(Storage perstInstance)
        {
            // Each index is created only when it is missing, so an existing file keeps its data
            // and a file from an older schema gets only the new indexes.
            var initialized = false;
            if (this.IdxIssuer == null)
            {
                this.IdxIssuer = perstInstance.CreateIndex<Int32, institution>(true);
                initialized = true;
            }
            if (this.IdxValor == null)
            {
                this.IdxValor = perstInstance.CreateIndex<Int32, security>(true);
                initialized = true;
            }
            if (this.IdxBuillon == null)
            {
                this.IdxBuillon = perstInstance.CreateIndex<Int32, security>(true);
                initialized = true;
            }
            if (this.IdxCurrency == null)
            {
                this.IdxCurrency = perstInstance.CreateIndex<String, security>(true);
                initialized = true;
            }
            if (this.IdxDA1Rate == null)
            {
                // Not unique: a country can hold several DA-1 rates.
                this.IdxDA1Rate = perstInstance.CreateIndex<String, da1Rate>(false);
                initialized = true;
            }
            if (this.IdxIsin == null)
            {
                this.IdxIsin = perstInstance.CreateIndex<String, security>(true);
                initialized = true;
            }
            if (this.IdxItems == null)
            {
                // Not unique, because several securities can share the combined key.
                this.IdxItems = perstInstance.CreateIndex<Int32, security>(false);
                initialized = true;
            }
            if (initialized)
            {
                // Marks the root dirty so the new index references are stored at the next commit.
                Modify();
            }
            return initialized;
        }
        /// <summary>Complete object model initialization.</summary>
        public void InitAccessor()
        {
            // Called after every open, because the lock object is not persisted.
            this.m_lockStore = new Object();
        }
    } // class
}
