using System;
using System.Windows.Media;
using IxmeFen.Defines;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// One node of the return's trees (forms, documents, user files, output entries): its place in
    /// the tree, its access states, whether it holds data to output, and how and when it was output.
    /// </summary>
    public class TaxTreeItem : PropNotify, ITaxTreeItem
    {
        private bool m_hasData;
        private bool m_isFrmData;
        private bool m_outputChecked;
        private EDocOutput m_outputType;
        private DateTime? m_outputDate;
        private ETaxFormYear m_outputFormYear;

        public TaxTreeItem(ETaxViewType taxViewInput)
        {
            TaxViewInput = taxViewInput;
        }

        public ETaxViewType TaxViewInput { get; }
        public Action<object> UpdateAction { get; set; }

        public string DocGroup { get; set; }
        public string SubGroup { get; set; }
        public string DisplayName { get; set; }

        public virtual bool IsPortrait => true;
        public virtual bool IsTreeItemVisible => true;
        public virtual Brush BackColor => null;

        public bool IsFormNoEdit { get; set; }
        public bool IsFormPerson { get; set; }
        public bool IsFormPartner { get; set; }
        /// <summary>The forms set it off that are never output (their data only feeds other forms).</summary>
        public bool IsFormOutput { get; set; } = true;
        public bool IsFormPermanent { get; set; }
        public bool IsFormVirtual { get; set; }
        public bool IsAskDataForward { get; set; }

        #region Data status

        /// <summary>
        /// Set by the item's own evaluation (EvalData); a change re-evaluates IsFrmData.
        /// </summary>
        public bool HasData
        {
            get { return m_hasData; }
            set { EvalIsFrmData(SetPropChanged(ref m_hasData, value)); }
        }
        public bool IsPrintEmpty { get; private set; }
        public bool IsPrintSkip { get; private set; }

        /// <summary>
        /// The item goes to the output: it has data or is printed anyway, and is not skipped.
        /// </summary>
        public bool IsFrmData
        {
            get { return m_isFrmData; }
            private set { SetPropChanged(ref m_isFrmData, value); }
        }

        protected void SetPrintFlags(bool isPrintEmpty, bool isPrintSkip)
        {
            IsPrintEmpty = isPrintEmpty;
            IsPrintSkip = isPrintSkip;
            EvalIsFrmData(false);
        }

        protected virtual void EvalIsFrmData(bool hasDataChanged)
        {
            IsFrmData = (HasData || IsPrintEmpty) && !IsPrintSkip;
            RaisePropChanged(nameof(OutputListed));
        }

        #endregion
        #region Data import and export

        public virtual byte[] GetRawTreeData() { return null; }
        public virtual void SetRawTreeData(byte[] rawData) { }
        public virtual int[] GetJumpInfo(ITblLine curLine) { return null; }
        public virtual void SetJumpInfo(int[] jumpKeys) { }

        #endregion
        #region Output

        public bool OutputListed => IsFormOutput && (IsFrmData || IsFormPermanent);

        public bool OutputChecked
        {
            get { return m_outputChecked; }
            set { SetPropChanged(ref m_outputChecked, value); }
        }
        public EDocOutput OutputType
        {
            get { return m_outputType; }
            set { if (SetPropChanged(ref m_outputType, value)) RaiseIconChanged(); }
        }
        public DateTime? OutputDate
        {
            get { return m_outputDate; }
            set { if (SetPropChanged(ref m_outputDate, value)) RaiseIconChanged(); }
        }
        public ETaxFormYear OutputFormYear
        {
            get { return m_outputFormYear; }
            set { if (SetPropChanged(ref m_outputFormYear, value)) RaiseIconChanged(); }
        }

        /// <summary>
        /// The year of the return shown; an output of another year shows its icon faded.
        /// </summary>
        public ETaxFormYear DocFormYear { get; private set; }

        public bool IsIconOutput => OutputDate != null;
        public double IconOpacity => OutputFormYear == DocFormYear ? 1.0 : 0.4;
        public string IconOutput => IsIconOutput ? $"{OutputType} {OutputDate:dd.MM.yyyy}" : null;
        public virtual bool HasAnnex => false;

        public void SetCurrentDocYear(ETaxFormYear taxFormCurrent)
        {
            DocFormYear = taxFormCurrent;
            RaiseIconChanged();
        }

        private void RaiseIconChanged()
        {
            RaisePropChanged(nameof(IsIconOutput));
            RaisePropChanged(nameof(IconOpacity));
            RaisePropChanged(nameof(IconOutput));
        }

        #endregion
    }
}
