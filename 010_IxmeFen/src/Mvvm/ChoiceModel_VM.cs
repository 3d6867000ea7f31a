using IxmeFen.Objects;

namespace IxmeFen.Mvvm
{
    /// <summary>
    /// View-model of one record in a list of choices or assignments (a row the user picks or
    /// edits): the record it wraps.
    /// </summary>
    public class ChoiceModel_VM<TModel> : PropNotify, IChoiceModel<TModel>
        where TModel : IObjData
    {
        private TModel m_editObj;

        public TModel EditObj => m_editObj;

        /// <summary>The record is edited / holds an error.</summary>
        public bool IsDirty => EditObj?.IsDirty == true;
        public bool IsError => EditObj?.IsError == true;

        /// <summary>Takes the record; true when there is one, so the caller goes on to fill its own values.</summary>
        public virtual bool Init(TModel editObj)
        {
            SetEditObj(editObj);
            return editObj != null;
        }

        /// <summary>Puts the record's edits back.</summary>
        public virtual void RevertChanges()
        {
            EditObj?.RevertChanges();
        }

        protected virtual void SetEditObj(TModel editObj)
        {
            SetPropChanged(ref m_editObj, editObj, null, nameof(EditObj));
        }
    }

    /// <summary>A list entry built on one record, as the choice lists fill them (DxCollectionHelper).</summary>
    public interface IChoiceModel<TModel>
    {
        TModel EditObj { get; }
        bool Init(TModel editObj);
    }
}
