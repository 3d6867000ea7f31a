using IxmeFen.Objects;

namespace IxmeFen.Mvvm
{
    /// <summary>
    /// View-model of one record in a list of choices or assignments (a row the user picks or
    /// edits): the record it wraps.
    /// </summary>
    public class ChoiceModel_VM<TModel> : VMBase
        where TModel : IObjData
    {
        private TModel m_editObj;

        public TModel EditObj => m_editObj;

        /// <summary>Takes the record; true when there is one, so the caller goes on to fill its own values.</summary>
        public virtual bool Init(TModel editObj)
        {
            SetEditObj(editObj);
            return editObj != null;
        }

        protected virtual void SetEditObj(TModel editObj)
        {
            SetPropChanged(ref m_editObj, editObj, null, nameof(EditObj));
        }
    }
}
