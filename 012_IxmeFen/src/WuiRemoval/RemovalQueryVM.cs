/*
 * Builds a query-mode removal for the given record when constructed and lets the record add its
 * own checks to it. Remove is enabled only while a record is given and that removal is valid; it
 * sends a delete request, marks the dialog result true and closes.
 */
using System;
using System.Collections.Generic;
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.Messaging;
using IxmeFen.Mvvm;
using IxmeFen.Objects;

namespace IxmeFen.Removal
{
    /// <summary>
    /// The removal dialog's view model: the record's own check (ClientCheckRemoval) names the
    /// reasons that keep it; without one, remove sends the delete (the server checks again).
    /// </summary>
    public class RemovalQueryVM<TSource> : VMChildWnd where TSource : IObjData
    {
        private readonly ObjRemoval m_removal;

        public RemovalQueryVM(TSource objData)
        {
            ObjData = objData;
            m_removal = new ObjRemoval(AppClient.Current.ObjStore, null, objData, ERemovalMode.QueryRemove);
            // A null record runs no check, and its null ObjData keeps the remove command disabled.
            objData?.ClientCheckRemoval(m_removal);
            BrowserRemoveCmd = new VMCommand(ExeBrowserRemoveCmd, p => ObjData != null && m_removal.IsValid);
            BrowserCancelCmd = new VMCommand(p => CloseCancel());
        }

        public TSource ObjData { get; }
        public string ObjDisplay => ObjData?.GetObjDisplay();
        /// <summary>
        /// Lists the checks the record added to the removal during construction.
        /// </summary>
        public List<ObjRmveCheck> RmveChecks => m_removal.LstRmveCheck;
        public VMCommand BrowserRemoveCmd { get; private set; }
        public VMCommand BrowserCancelCmd { get; private set; }

        private void ExeBrowserRemoveCmd(object param)
        {
            EntityRequest.Compose().AddEntityDelete(ObjData.ObjView, Guid.Empty, ObjData.RecGUID, 0, ERemovalMode.QueryRemove, false).InvokeForget();
            IsDialogResult = true;
            CloseAction();
        }
    }
}
