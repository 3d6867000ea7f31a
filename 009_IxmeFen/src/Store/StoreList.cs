using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using IxmeFen.Config;

namespace IxmeFen.Store
{
    /// <summary>
    /// The data stores of this server: the stores (folders named by their guid, see RawStorage)
    /// in the data folder of each entry of CfgAppServer.DataStoreFolders
    /// ("FolderGuid;StoreFolder;MirrorFolder;CheckAccess;BackupFolder;BackupUsrKey").
    /// </summary>
    public class StoreList
    {
        public StoreList(Guid serverId, string[] dataStoreFolders, bool isDataUpdate = false)
        {
            ServerId = serverId;
            IsDataUpdate = isDataUpdate;
            ListStoreFolder = (dataStoreFolders ?? []).Select(x => x.Split(CfgApiLib.cSepChr)).Where(x => x.Length > 1).ToList();
            RefreshStoreInfos(true);
        }

        public Guid ServerId { get; private set; }
        public bool IsDataUpdate { get; private set; }
        public List<string[]> ListStoreFolder { get; private set; }
        public List<StoreInfo> StoreInfos { get; private set; } = [];

        /// <summary>The store of the guid; the folders are read again when it is not known yet.</summary>
        public StoreInfo GetStoreInfo(Guid storeId)
        {
            StoreInfo storeInfo = StoreInfos.FirstOrDefault(x => x.StoreGuid == storeId);
            if (storeInfo == null && storeId != Guid.Empty)
            {
                RefreshStoreInfos(true);
                storeInfo = StoreInfos.FirstOrDefault(x => x.StoreGuid == storeId);
            }
            return storeInfo;
        }

        /// <summary>Reads the stores of the data folders (again with isRefresh, else only once).</summary>
        public void RefreshStoreInfos(bool isRefresh)
        {
            if (!isRefresh && StoreInfos.Count > 0)
                return;
            StoreInfos = ListStoreFolder.Where(fld => Directory.Exists(fld[1])).SelectMany(fld => Directory.GetDirectories(fld[1])
                .Where(dir => Guid.TryParseExact(Path.GetFileName(dir), "N", out _) && Directory.GetFiles(dir, $"*.{(int)Defines.EObjEnum.RawFileData}.0.raw").Length > 0)
                .Select(dir => new StoreInfo
                {
                    StoreGuid = Guid.ParseExact(Path.GetFileName(dir), "N"), StoreName = File.Exists(Path.Combine(dir, "StoreName")) ? File.ReadAllText(Path.Combine(dir, "StoreName")) : null,
                    FolderGuid = fld[0], StoreFolder = fld[1], MirrorFolder = fld.Length > 2 ? fld[2] : null, CheckAccess = fld.Length > 3 && fld[3].ToBool(), ServerId = ServerId,
                })).ToList();
        }

        public void Shut() => StoreInfos = [];
    }
}
