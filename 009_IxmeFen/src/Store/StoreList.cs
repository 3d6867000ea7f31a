using System;
using System.Collections.Generic;
using System.Linq;

using IxmeFen.Config;

namespace IxmeFen.Store
{
    /// <summary>
    /// The data stores of this server, one per entry of CfgAppServer.DataStoreFolders
    /// ("FolderGuid;StoreFolder;MirrorFolder;CheckAccess;BackupFolder;BackupUsrKey"), the store
    /// known by the entry's guid.
    /// </summary>
    public class StoreList
    {
        public StoreList(Guid serverId, string[] dataStoreFolders, bool isDataUpdate = false)
        {
            ServerId = serverId;
            IsDataUpdate = isDataUpdate;
            ListStoreFolder = (dataStoreFolders ?? []).Select(x => x.Split(CfgApiLib.cSepChr)).Where(x => x.Length > 1).ToList();
        }

        public Guid ServerId { get; private set; }
        public bool IsDataUpdate { get; private set; }
        public List<string[]> ListStoreFolder { get; private set; }

        public List<StoreInfo> StoreInfos => ListStoreFolder.Select(fld => new StoreInfo
        {
            StoreGuid = fld[0].ToGuid(), FolderGuid = fld[0], StoreFolder = fld[1],
            MirrorFolder = fld.Length > 2 ? fld[2] : null, CheckAccess = fld.Length > 3 && fld[3].ToBool(), ServerId = ServerId,
        }).ToList();
    }
}
