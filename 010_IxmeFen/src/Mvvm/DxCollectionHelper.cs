using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Objects;

namespace IxmeFen.Mvvm
{
    /// <summary>
    /// Fills a choice list (the records, or a view-model per record) from a list of records: those
    /// not deleted that pass the filter, in the order given. An update (isUpdate: objList is the list
    /// that changed) applies only to a choice list of the same record type, and keeps the view-models
    /// of records that stayed the same.
    /// </summary>
    public static class DxCollectionHelper
    {
        public static void FillObjList<TModel, TSort>(this NotifyCollection<TModel> modelList, EObjEnum objEnum, bool isUpdate, IObjList objList,
            Func<TModel, TSort> orderBy = null, Func<TModel, bool> filter = null)
            where TModel : IObjData
        {
            FillList(modelList, objEnum, isUpdate, objList, orderBy, filter, model => model);
        }

        public static void FillObjVMList<TModel, TModelVM, TSort>(NotifyCollection<TModelVM> modelVMList, EObjEnum objEnum, bool isUpdate, IObjList objList,
            Func<TModel, TSort> orderBy = null, Func<TModel, bool> filter = null)
            where TModel : IObjData
            where TModelVM : IChoiceModel<TModel>, new()
        {
            FillObjVMList<TModel, TModelVM, TModelVM, TSort>(modelVMList, objEnum, isUpdate, objList, orderBy, filter);
        }

        /// <summary>A view-model per record (one whose Init refuses the record is left out), in a list of a type they implement.</summary>
        public static void FillObjVMList<TModel, TModelVM, TItem, TSort>(NotifyCollection<TItem> itemList, EObjEnum objEnum, bool isUpdate, IObjList objList,
            Func<TModel, TSort> orderBy = null, Func<TModel, bool> filter = null)
            where TModel : IObjData
            where TModelVM : IChoiceModel<TModel>, TItem, new()
        {
            var kept = isUpdate ? itemList.OfType<TModelVM>().Where(vm => vm.EditObj != null).ToDictionary(vm => (object)vm.EditObj, ReferenceEqualityComparer.Instance) : null;
            FillList(itemList, objEnum, isUpdate, objList, orderBy, filter, model =>
            {
                if (kept != null && kept.TryGetValue(model, out TModelVM keptVM))
                    return keptVM;
                var modelVM = new TModelVM();
                return modelVM.Init(model) ? modelVM : default(TItem);
            });
        }

        private static void FillList<TModel, TItem, TSort>(NotifyCollection<TItem> itemList, EObjEnum objEnum, bool isUpdate, IObjList objList,
            Func<TModel, TSort> orderBy, Func<TModel, bool> filter, Func<TModel, TItem> toItem)
            where TModel : IObjData
        {
            if (objList == null || objList.ObjView.ObjEnum != objEnum)
                return;
            IEnumerable<TModel> models = objList.GetObjDataItems<TModel>(true);
            if (filter != null)
                models = models.Where(filter);
            if (orderBy != null)
                models = models.OrderBy(orderBy);
            List<TItem> items = models.Select(toItem).Where(itm => itm != null).ToList();
            if (isUpdate && items.SequenceEqual(itemList))
                return;
            itemList.BeginUpdate(true);
            itemList.AddList(items);
            itemList.EndUpdate();
        }
    }
}
