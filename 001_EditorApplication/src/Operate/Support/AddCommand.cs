/*
 * Offers one generic add routine and named wrappers, one per template type, that all call Add. Add
 * hands the item and the chosen group UUIDs to BTemplateAdd on a pool thread, then passes the
 * UUIDs it returns to the callback. When adding throws, the error is logged and the callback is
 * not called.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Editor.BLL.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.Application.Command
{
    /// <summary>Adds a template under each chosen group of the account's database, off the UI thread, then calls back with the new UUIDs.</summary>
    public static class AddCommand
    {
        public static void Add<M>(DBKey aKey, List<long> aGroups, M aItem, Action<List<long>> aCallBack) where M : TemplateBase
        {
            // The callback runs on the pool thread, so a caller that touches WPF controls in it
            // must switch to the UI thread itself.
            Task.Run(() =>
            {
                try
                {
                    List<long> ids = BTemplateAdd.AddToGroups(aKey, aGroups, aItem);
                    // A null callback is allowed: the add still happens, just with no notice.
                    aCallBack?.Invoke(ids);
                }
                catch (Exception ex)
                {
                    LogHelper.Print.Error(ex);
                }
            });
        }

        /// <summary>
        /// Same as Add under another name. The wrappers below fix M to one model type, so callers
        /// need not name it.
        /// </summary>
        public static void ToAdd<M>(DBKey aKey, List<long> aGroups, M aItem, Action<List<long>> aCallBack) where M : TemplateBase { Add(aKey, aGroups, aItem, aCallBack); }

        public static void AddSeniorBanner(DBKey aKey, List<long> aGroups, MSeniorBanner aItem, Action<List<long>> aCallBack) { Add(aKey, aGroups, aItem, aCallBack); }

        public static void AddSeniorBooking(DBKey aKey, List<long> aGroups, MSeniorBooking aItem, Action<List<long>> aCallBack) { Add(aKey, aGroups, aItem, aCallBack); }

        public static void CreateAdvanceBooth(DBKey aKey, List<long> aGroups, MSeniorBooth aItem, Action<List<long>> aCallBack) { Add(aKey, aGroups, aItem, aCallBack); }

        public static void CreateSeniorCss(DBKey aKey, List<long> aGroups, MSeniorCss aItem, Action<List<long>> aCallBack) { Add(aKey, aGroups, aItem, aCallBack); }

        public static void AddSeniorIos(DBKey aKey, List<long> aGroups, MSeniorIos aItem, Action<List<long>> aCallBack) { Add(aKey, aGroups, aItem, aCallBack); }

        public static void AddSeniorIosMulti(DBKey aKey, List<long> aGroups, MSeniorIosMulti aItem, Action<List<long>> aCallBack) { Add(aKey, aGroups, aItem, aCallBack); }
    }
}
