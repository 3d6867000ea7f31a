/*
 * Row view model for a debit assignment. It raises a change of vrtINVOWNER_BANKS on the edited
 * assignment whenever a SysOrg record whose RecKEY equals the assignment's keyINVOWNER changes.
 */
using System.Windows;
using System.Windows.Controls;

using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Model;
using IxmeFen.Query;
using IxmeFen.Mvvm;

using IxmeFen.Client;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiContact
{
    public class DBTAssign_VM : ChoiceModel_VM<PrsDbtAssign>
    {
        IObjList m_sysOrgList;
        
        public bool Init(PrsDbtAssign editObj, IObjList sysOrgList)
        {
            // The base Init runs first, then the shared list is stored; with a null list no
            // subscription is made.
            Init(editObj);
            m_sysOrgList = sysOrgList;
            m_sysOrgList?.ObjChanged.AddHandler(OnSysOrgList_ObjChanged);
            return true;
        }

        private void OnSysOrgList_ObjChanged(object sender, ObjChangedArgs e)
        {
            bool bUpdt = false;
            // With no edited assignment there is nothing to notify. In the loop, a null tracked
            // object gives a null key.
            if (EditObj == null)
                return;

            foreach (ObjTrack objTrack in e.RowEditTrackList)
            {
                var key = ((SysOrgData)objTrack.ObjData)?.RecKEY;
                if (key == EditObj.keyINVOWNER)
                {
                    bUpdt = true;
                    break;
                }
            }
            if (bUpdt == true)
                EditObj.RaisePropChanged("vrtINVOWNER_BANKS");
        }

    }

} //namespace IxmeFen.WuiContact
