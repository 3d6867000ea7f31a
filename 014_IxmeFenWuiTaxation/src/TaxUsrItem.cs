using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using IxmeFen.Defines;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// A user document of the return (a SysDocData record): listed under its group and name, with
    /// data while it holds a document, and its annex pages. Its file is read from the server into
    /// the document cache on demand.
    /// </summary>
    public class TaxUsrItem : TaxTreeItem, IChoiceModel<SysDocData>
    {
        private TaskCompletionSource m_cacheReady;
        private int[] m_annexPages = new int[0];

        public TaxUsrItem() : base(ETaxViewType.UsrFile) { }

        public SysDocData EditObj { get; private set; }

        public bool Init(SysDocData editObj)
        {
            EditObj = editObj;
            if (editObj == null)
                return false;
            EvalData();
            EvalAnnex();
            return true;
        }

        public void EvalData()
        {
            DocGroup = EditObj.fldDOCGROUP;
            DisplayName = EditObj.fldDOCNAME;
            HasData = EditObj.fldDOCFILE.HasFlag(ESysDocFile.Document);
        }

        public void EvalAnnex()
        {
            m_annexPages = EditObj.GetAnnexPages().page ?? new int[0];
            RaisePropChanged(nameof(HasAnnex));
        }

        public override bool HasAnnex => m_annexPages.Length > 0;

        /// <summary>Shown while the record holds a document.</summary>
        public override bool IsTreeItemVisible => HasData;

        public IEnumerable<int> GetAnnexData() => m_annexPages;

        /// <summary>
        /// Completes once the document's file stands in the cache (see EnsureDocSource).
        /// </summary>
        public Task CacheReady => EnsureDocSource().Task;

        /// <summary>
        /// Asks the server for the document when its file is not in the cache yet; the answer
        /// writes the file and refreshes the record (ClientCmdEntity), which completes CacheReady.
        /// </summary>
        public TaskCompletionSource EnsureDocSource()
        {
            if (m_cacheReady == null)
            {
                m_cacheReady = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
                if (File.Exists(EditObj.CachePath))
                {
                    m_cacheReady.TrySetResult();
                }
                else
                {
                    EditObj.PropChanged.AddHandler(OnEditObj_PropChanged);
                    EntityRequest.Compose().AddDocumentRead(EditObj).InvokeForget();
                }
            }
            return m_cacheReady;
        }

        private void OnEditObj_PropChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == EditObj.NotifyPropName)
            {
                EditObj.PropChanged.DelHandler(OnEditObj_PropChanged);
                m_cacheReady.TrySetResult();
            }
        }
    }
}
