/*
 * Wraps one mail, phone or location entry of a person for editing and adds an editing flag;
 * switching that flag from on to off runs the caller's update action. The three subclasses only
 * fix the entry type.
 */
using System;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;

namespace IxmeFen.WuiContact
{
    /// <summary>
    /// One mail, phone or location entry of a person; leaving edit mode writes the entries back to
    /// the person (the update action).
    /// </summary>
    public class AdrAssign_VM<TModel> : ChoiceModel_VM<TModel>
        where TModel : IObjData
    {
        private readonly Action m_updateAction;
        private bool m_fldEDITING;

        public AdrAssign_VM(TModel editObj, Action updateAction, bool editable = false)
        {
            Init(editObj);
            m_updateAction = updateAction;
            // Set straight into the field, so an entry created already editable neither raises a
            // change notice nor runs the update action.
            m_fldEDITING = editable;
        }

        public bool fldEDITING
        {
            get { return m_fldEDITING; }
            set
            {
                // The action runs only when the value really changes and the new value is false:
                // true to false runs it, while false to false or true to true does nothing.
                if (SetPropChanged(ref m_fldEDITING, value) && !m_fldEDITING)
                    m_updateAction?.Invoke();
            }
        }
    }

    public class AdrMsgAssign_VM : AdrAssign_VM<AdrMsgAssign>
    {
        public AdrMsgAssign_VM(AdrMsgAssign editObj, Action updateAction, bool editable = false) : base(editObj, updateAction, editable) { }
    }

    public class AdrTelAssign_VM : AdrAssign_VM<AdrTelAssign>
    {
        public AdrTelAssign_VM(AdrTelAssign editObj, Action updateAction, bool editable = false) : base(editObj, updateAction, editable) { }
    }

    public class AdrLocAssign_VM : AdrAssign_VM<AdrLocAssign>
    {
        public AdrLocAssign_VM(AdrLocAssign editObj, Action updateAction, bool editable = false) : base(editObj, updateAction, editable) { }
    }
}
