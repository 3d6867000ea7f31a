using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using IxmeFen.Defines;
using IxmeFen.Logging;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Store;

namespace IxmeFen.Data
{
    /// <summary>
    /// The store's records, images and documents on disk (RawStorage): the catalogs are loaded
    /// into the server's ObjStore once; records of the other types are read when asked for.
    /// </summary>
    public partial class DataStoreMgr
    {
        private ObjStorage ObjStorage => m_appService.ObjStorage;
        private RawStorage RawStorage => m_appService.RawStorage;

        /// <summary>
        /// Loads the store's catalogs (each catalog type's first view, empty where it has no
        /// file yet); false when the store is not in the store list.
        /// </summary>
        public bool EnsureDataStore(Guid msgGuid, Guid storeId)
        {
            ObjStore objStore = ObjStorage.GetStore(storeId);
            if (!objStore.BeginStoreLoad())
            {
                objStore.WaitForStoreReady().Wait();
                return objStore.IsLoaded;
            }
            bool isLoaded = false;
            try
            {
                var catalogs = RawStorage.OpenStorage(storeId);
                if (catalogs != null)
                {
                    foreach (EObjEnum objEnum in Enum.GetValues<EObjEnum>().Distinct())
                        if (ObjInfoMgr.Current.GetObjInfo(objEnum) is IObjInfo objInfo && objInfo.IsCatalog && objInfo.ObjEnum == objEnum)
                            catalogs.TryAdd(new EObjView(objEnum), []);
                    foreach (var catalog in catalogs)
                        objStore.GetObjList(catalog.Key).InitDataList(catalog.Value);
                    isLoaded = true;
                }
            }
            catch (Exception ex)
            {
                IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, $"DataStoreMgr.EnsureDataStore {storeId:N} {ex.GetDescription()}");
            }
            finally
            {
                objStore.EndStoreLoad(isLoaded);
            }
            if (!isLoaded)
                IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, $"DataStoreMgr.EnsureDataStore {storeId:N} not in the store list");
            return isLoaded;
        }

        public IObjData LoadRecord(Guid storeId, EObjView objView, int recKey, Guid recGuid) => RawStorage.ReadRecord(storeId, objView, recKey, recGuid);

        /// <summary>The records of the view with the ids given, else those of the owner's key.</summary>
        public IObjData[] LoadRecords(Guid storeId, EObjView objView, int recOwner, string[] recGuids = null) =>
            RawStorage.ReadRecords(storeId, objView).Where(x => recGuids != null ? recGuids.Contains(x.RecGUID.ToString("N")) : x.RecKEY == recOwner).ToArray();

        /// <summary>The records of the view that pass the filter (such as a tag index query's: the tag or one of the tags).</summary>
        public IObjData[] LoadRecords(Guid storeId, EObjView objView, IObjFilter objFilter) =>
            RawStorage.ReadRecords(storeId, objView).Where(objFilter.IsMatch).ToArray();

        /// <summary>Writes the record; a catalog view met for the first time is loaded with it.</summary>
        public bool PersistRecord(Guid storeId, IObjData objData)
        {
            if (!RawStorage.WriteRecord(storeId, objData))
                return false;
            IObjList catalog = objData.ObjInfo.IsCatalog ? ObjStorage.GetStore(storeId).GetObjList(objData.ObjView) : null;
            if (catalog?.IsLoaded == false)
                catalog.InitDataList(RawStorage.ReadRecords(storeId, objData.ObjView));
            return true;
        }

        public bool RemoveRecord(Guid storeId, IObjData objData) => RawStorage.DeleteRecord(storeId, objData);

        /// <summary>Images are kept TEA-encrypted with the image store key.</summary>
        public bool PersistImage(Guid storeId, ObjImage objImage) =>
            RawStorage.WriteBlob(storeId, "IMG", objImage.RecGUID.ToString("N"), ObjImage.EncryptImage(objImage.RecVALUE));

        public bool RemoveImage(Guid storeId, ObjImage objImage) => RawStorage.WriteBlob(storeId, "IMG", objImage.RecGUID.ToString("N"), null);

        public ObjImage LoadImage(Guid storeId, Guid imgGuid)
        {
            byte[] rawBytes = RawStorage.ReadBlob(storeId, "IMG", imgGuid.ToString("N"));
            return rawBytes == null ? null : new ObjImage(imgGuid, ObjImage.DecryptImage(rawBytes));
        }

        public bool PersistDocument(Guid storeId, Guid ownGuid, Guid docGuid, byte[] rawBytes) =>
            rawBytes != null && RawStorage.WriteBlob(storeId, "DOC/" + ownGuid.ToString("N"), docGuid.ToString("N"), rawBytes);

        public byte[] LoadDocument(Guid storeId, Guid ownGuid, Guid docGuid) => RawStorage.ReadBlob(storeId, "DOC/" + ownGuid.ToString("N"), docGuid.ToString("N"));

        public bool RemoveDocument(Guid storeId, Guid ownGuid, Guid docGuid) => RawStorage.WriteBlob(storeId, "DOC/" + ownGuid.ToString("N"), docGuid.ToString("N"), null);

        /// <summary>
        /// The defaults of a new store: its administrator ("adm", the password hash given).
        /// 0, else 1 when the store can't be loaded, 2 when the user can't be written.
        /// </summary>
        public int CreateDefaultsSystem(Guid msgGuid, Guid storeId, byte[] adminPwd)
        {
            if (!EnsureDataStore(msgGuid, storeId))
                return 1;
            ObjStore objStore = ObjStorage.GetStore(storeId);
            if (objStore.GetObjList(new EObjView(EObjEnum.SysUsrData)).GetObjDataByIndex(SysUsrData.EField.fldKEY, nameof(SysUsrData.fldKEY), "adm") != null)
                return 0;
            var usrData = objStore.CreateObjItem<SysUsrData>(0);
            usrData.fldKEY = "adm";
            usrData.fldPASS = adminPwd;
            return PersistChange(msgGuid, storeId, usrData) ? 0 : 2;
        }

        /// <summary>The contact module has no default records in the parts: the store is only loaded.</summary>
        public void CreateDefaultsContact(Guid msgGuid, Guid storeId) => EnsureDataStore(msgGuid, storeId);

        /// <summary>
        /// The salary system record (SalSysData) of the year and the year's institutions, each type
        /// where the year has none yet: one AHV, BST, ELM and LSE record, one FAK and QST record per
        /// canton, set up by their SetDefaults; all where the store holds a salary licence of the
        /// year (SysLicData), without one the defaults are refused.
        /// </summary>
        public bool CreateDefaultsSalary(Guid msgGuid, Guid storeId, int salYear)
        {
            ObjStore objStore = ObjStorage.GetStore(storeId);
            IObjList sysList = objStore.GetObjList(new EObjView(EObjEnum.SalSysData));
            if (!HasValidLicense(storeId, ELicModule.Salary, salYear))
            {
                IxmeFenEventLog.Current.WriteLine(ELogEvent.Warn, $"DataStoreMgr.CreateDefaultsSalary {salYear}: no salary licence");
                return false;
            }
            var defaults = new List<IObjData>();
            if (!sysList.GetObjDataItems<SalSysData>(true).Any(x => x.fldYEAR == salYear))
            {
                var sysData = objStore.CreateObjItem<SalSysData>(0);
                sysData.fldYEAR = salYear;
                defaults.Add(sysData);
            }
            EAdm1CH[] cantons = [.. Enum.GetValues<EAdm1CH>().Distinct().Where(x => x > EAdm1CH.None && x < EAdm1CH.Ausland)];
            defaults.AddRange(YearDefaults<SalAhvData>(objStore, salYear));
            defaults.AddRange(YearDefaults<SalFakData>(objStore, salYear, cantons));
            defaults.AddRange(YearDefaults<SalQstData>(objStore, salYear, cantons));
            defaults.AddRange(YearDefaults<SalBstData>(objStore, salYear));
            defaults.AddRange(YearDefaults<SalElmData>(objStore, salYear));
            defaults.AddRange(YearDefaults<SalLseData>(objStore, salYear));
            return defaults.Count(x => PersistChange(msgGuid, storeId, x)) == defaults.Count;
        }

        /// <summary>The year's new records of the type, none where the year has some: one, else one per canton given.</summary>
        private static IEnumerable<IObjData> YearDefaults<TData>(ObjStore objStore, int salYear, params EAdm1CH[] cantons) where TData : IObjData, new()
        {
            if (objStore.GetObjList(new EObjView(ObjInfo<TData>.Current.ObjEnum, salYear)).GetObjDataItems<TData>(true).Any())
                return [];
            return cantons.DefaultIfEmpty().Select(canton =>
            {
                TData yearData = objStore.CreateObjItem<TData>(salYear);
                if (yearData is ISalYearAdm yearAdm)
                    yearAdm.SetDefaults(salYear, canton);
                else
                    ((ISalYear)yearData).SetDefaults(salYear);
                return (IObjData)yearData;
            }).ToList();
        }

        /// <summary>
        /// The licence records of the store are read; the licence server that updates them is not
        /// in the parts (no setting names it), so nothing is updated and the valid modules are logged.
        /// </summary>
        public Task CheckLicenseUpdate(Guid msgGuid, Guid storeId)
        {
            int curYear = DateTime.Now.Year;
            var validModules = new[] { ELicModule.Taxation, ELicModule.Salary }.Where(x => HasValidLicense(storeId, x, curYear)).ToArray();
            IxmeFenEventLog.Current.WriteLine(ELogEvent.Info, $"DataStoreMgr.CheckLicenseUpdate {storeId:N}: {(validModules.Length == 0 ? "no licence" : string.Join(",", validModules))}");
            return Task.CompletedTask;
        }

        /// <summary>A licence record of the module and year whose valid days (from the year's start) have not passed.</summary>
        private bool HasValidLicense(Guid storeId, ELicModule licModule, int licYear) =>
            ObjStorage.GetStore(storeId).GetObjList(new EObjView(EObjEnum.SysLicData)).GetObjDataItems<SysLicData>(true)
                .Any(x => x.fldMODULE == licModule && x.fldYEAR == licYear && x.ValidUntil >= DateOnly.FromDateTime(DateTime.Now));

        /// <summary>Writes the record and hands it to the view's queries (the catalog's change goes out with the message).</summary>
        private bool PersistChange(Guid msgGuid, Guid storeId, IObjData objData)
        {
            if (!PersistRecord(storeId, objData))
                return false;
            foreach (IObjQuery objQuery in ObjStorage.GetStore(storeId).EnsureObjResult(objData.ObjView).GetAllQueries())
                objQuery.PersistItem(msgGuid, objData, Guid.Empty, false);
            return true;
        }
    }
}
