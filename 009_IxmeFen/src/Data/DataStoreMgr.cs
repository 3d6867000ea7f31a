using System;
using System.Linq;

using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Service;

namespace IxmeFen.Data
{
    /// <summary>
    /// The data stores' work on behalf of the server commands: the user check of a login, against
    /// the user records (SysUsrData) of the store, which is loaded first.
    /// </summary>
    public partial class DataStoreMgr
    {
        public DataStoreMgr(IAppService appService)
        {
            m_appService = appService ?? throw new ArgumentNullException("appService");
        }

        /// <summary>The user whose key is the name and whose password (hash) is the one given, else null.</summary>
        public SysUsrData AuthenticateUser(Guid storeId, string username, byte[] password)
        {
            EnsureDataStore(Guid.Empty, storeId);
            IObjList usrList = m_appService.ObjStorage.GetStore(storeId).GetObjList(new EObjView(EObjEnum.SysUsrData, 0));
            SysUsrData usrData = usrList.GetObjDataByIndex(SysUsrData.EField.fldKEY, nameof(SysUsrData.fldKEY), username) as SysUsrData;
            if (usrData?.fldPASS?.Length > 0 && password != null && usrData.fldPASS.SequenceEqual(password))
                return usrData;
            return null;
        }

        private readonly IAppService m_appService;
    }
}
