using IxmeFen.Client;
using IxmeFen.Messaging;
using IxmeFen.Objects;

namespace IxmeFen.Mvvm
{
    /// <summary>
    /// The editor of one record of a catalog list: the record (EditObj) and what the list's
    /// new, save, cancel and clear commands do with it (SaveModel, CancelModel, DeleteModel).
    /// </summary>
    public class ViewModelBaseEdit<TModel> : ViewModelPage
        where TModel : IObjData, new()
    {
        private TModel m_editObj;

        public TModel EditObj
        {
            get { return m_editObj; }
            protected set { SetPropChanged(ref m_editObj, value); }
        }

        /// <summary>The login may create and remove records that only administrators may.</summary>
        public bool IsAdmLogin => AppClient.Current?.WsClient?.IsAdmLogin == true;

        /// <summary>The record is edited (a new one counts once it is set up).</summary>
        public virtual bool IsDirty => EditObj?.IsDirty == true;

        /// <summary>The record holds values to save: changed (or new) and without an error.</summary>
        public virtual bool IsChanged => EditObj != null && (EditObj.IsChanged || EditObj.IsDirty && EditObj.RecKEY == 0) && !EditObj.IsError;

        /// <summary>Shows the record in the editor (null: none).</summary>
        public virtual void SetEditValue(TModel newValue)
        {
            EditObj = newValue;
            RaisePropChanged(nameof(IsDirty), nameof(IsChanged));
        }

        /// <summary>Writes the record when it holds changes; the server's answer updates the list.</summary>
        public virtual void SaveModel()
        {
            if (!IsChanged)
                return;
            EditObj.IsDirty = false;
            EditObj.InvalidateBags();
            EntityRequest.Compose().AddEntityWrite(EditObj, false).InvokeForget();
        }

        /// <summary>Puts back the values the record was loaded with.</summary>
        public virtual void CancelModel()
        {
            EditObj?.RevertChanges();
        }

        /// <summary>Removes the record: it is written as deleted.</summary>
        public virtual void DeleteModel()
        {
            if (EditObj == null || EditObj.RecKEY == 0)
                return;
            EditObj.RecDEL = true;
            EditObj.InvalidateBags();
            EntityRequest.Compose().AddEntityWrite(EditObj, false).InvokeForget();
        }
    }

    /// <summary>The editor of a record of a catalog list that the list loads itself (ViewModelObjList).</summary>
    public class ViewModelObjEdit<TModel> : ViewModelBaseEdit<TModel>
        where TModel : IObjData, new()
    {
    }
}
