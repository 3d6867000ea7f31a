/*
 * Holds one AdrLocAssign for editing, plus a caption looked up from a resource key. Setting ResKey
 * runs UpdateCaption, which takes the text from ResText.Current only when the key is used.
 * Otherwise Caption keeps its previous value, which starts as an empty string.
 */
using IxmeFen.Localizer;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;

namespace IxmeFen.WuiSalary
{
    public class SalLocEdit_VM : IxmeFen.Mvvm.ViewModelPage
    {
        private AdrLocAssign m_editObj; // Data Object
        private string m_resKey;
        private string m_caption = string.Empty;

        public SalLocEdit_VM(AdrLocAssign adrLocData, string resKey)
        {
            // EditObj is assigned before ResKey, and the ResKey setter then runs UpdateCaption.
            EditObj = adrLocData;
            ResKey = resKey;
        }

        public override bool InitVMDataSync()
        {
            bool done = base.InitVMDataSync();
            // IsDirty is cleared only after a successful base init, so values set while loading
            // are not reported as unsaved edits.
            if (done)
            {
                EditObj.IsDirty = false;
            }
            return done;
        }

        public void UpdateCaption()
        {
            if (m_resKey.IsUsed())
            {
                Caption = ResText.Current.GetTxtKey(m_resKey);
            }
        }

        public AdrLocAssign EditObj
        {
            get => m_editObj;
            set => SetPropChanged(ref m_editObj, value);
        }

        public string ResKey
        {
            get => m_resKey;
            set => SetPropChanged(ref m_resKey, value, () => UpdateCaption());
        }

        public string Caption
        {
            get => m_caption;
            set => SetPropChanged(ref m_caption, value);
        }
    }
}
