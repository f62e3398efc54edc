/*
 * Copies chosen fields between MAndroid records and keeps a parallel set of Bak fields so the
 * current values can be saved and later rolled back. Edit copies from aValue onto aSource only the
 * columns whose names are passed in aValueColumns. UpdateBak saves twelve working fields into
 * their Bak counterparts, and RestoreBak copies those same twelve back. All three methods change
 * aSource in place, return nothing, and log any exception through XLogSys.Print.Error instead of
 * rethrowing it. RestoreBak only brings back what an earlier UpdateBak, or whatever loaded the
 * record, put into the Bak fields.
 */
using System;
using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.EditorDB;
using System.Data.Common;
using Editor.Domain.Error;
using Editor.Bll.Validate.Template;
using Editor.Domain.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Android
    /// </summary>
    public partial class BAndroid
    {
        #region  公共方法

        /// <summary>
        /// 修改Data值
        /// </summary>
        /// <param name="aSource">原对象</param>
        /// <param name="aValue">修改对象</param>
        /// <param name="aValueColumns">已修改列</param>
        public static void Edit(MAndroid aSource, MAndroid aValue, params string[] aValueColumns)
        {
            // An exception is logged and swallowed, so the caller cannot tell whether it happened.
            // Columns copied before the failure stay copied. A null aValueColumns array makes the
            // foreach throw, and that exception ends up in this same catch.
            try
            {
                //①参数过虑
                if (null == aSource || null == aValue) { return; }

                //②赋值
                foreach (string column in aValueColumns)
                {
                    // Each name is compared with the Androids constants, which must be
                    // compile-time constant strings to be legal case labels. A name that matches
                    // no case is ignored without error. A repeated name just copies the same value
                    // again, and an empty list changes nothing.
                    switch (column)
                    {
                         // Identity and ownership fields such as UUID, ID, PlanUUID and GroupID
                         // are copied whenever they are named. UpdateBak and RestoreBak never
                         // touch these fields.
                         case Androids.UUID:  aSource.UUID = aValue.UUID; break;
                         case Androids.ID:  aSource.ID = aValue.ID; break;
                         case Androids.PlanUUID:  aSource.PlanUUID = aValue.PlanUUID; break;
                         case Androids.PlanID:  aSource.PlanID = aValue.PlanID; break;
                         case Androids.GroupUUID:  aSource.GroupUUID = aValue.GroupUUID; break;
                         case Androids.GroupID:  aSource.GroupID = aValue.GroupID; break;
                         case Androids.ConflictsStatus:  aSource.ConflictsStatus = aValue.ConflictsStatus; break;
                         case Androids.RepeatStatus:  aSource.RepeatStatus = aValue.RepeatStatus; break;
                         case Androids.OnlineStatus:  aSource.OnlineStatus = aValue.OnlineStatus; break;
                         case Androids.LocalStatus:  aSource.LocalStatus = aValue.LocalStatus; break;
                         case Androids.Tag:  aSource.Tag = aValue.Tag; break;
                         // Bak columns can be set directly here, which bypasses UpdateBak. For
                         // example, Edit(a, b, Androids.Tag) changes only a.Tag and leaves
                         // a.TagBak as it was.
                         case Androids.TagBak:  aSource.TagBak = aValue.TagBak; break;
                         case Androids.AppnameH1:  aSource.AppnameH1 = aValue.AppnameH1; break;
                         case Androids.AppnameH1Bak:  aSource.AppnameH1Bak = aValue.AppnameH1Bak; break;
                         case Androids.PicImg:  aSource.PicImg = aValue.PicImg; break;
                         case Androids.PicImgBak:  aSource.PicImgBak = aValue.PicImgBak; break;
                         case Androids.AndroiddownloadUrl:  aSource.AndroiddownloadUrl = aValue.AndroiddownloadUrl; break;
                         case Androids.AndroiddownloadUrlBak:  aSource.AndroiddownloadUrlBak = aValue.AndroiddownloadUrlBak; break;
                         case Androids.AndroiddetailUrl:  aSource.AndroiddetailUrl = aValue.AndroiddetailUrl; break;
                         case Androids.AndroiddetailUrlBak:  aSource.AndroiddetailUrlBak = aValue.AndroiddetailUrlBak; break;
                         case Androids.PackageNameH1:  aSource.PackageNameH1 = aValue.PackageNameH1; break;
                         case Androids.PackageNameH1Bak:  aSource.PackageNameH1Bak = aValue.PackageNameH1Bak; break;
                         case Androids.PackageVersionH1:  aSource.PackageVersionH1 = aValue.PackageVersionH1; break;
                         case Androids.PackageVersionH1Bak:  aSource.PackageVersionH1Bak = aValue.PackageVersionH1Bak; break;
                         case Androids.Pause:  aSource.Pause = aValue.Pause; break;
                         case Androids.PauseBak:  aSource.PauseBak = aValue.PauseBak; break;
                         case Androids.Repeat:  aSource.Repeat = aValue.Repeat; break;
                         case Androids.RepeatBak:  aSource.RepeatBak = aValue.RepeatBak; break;
                         case Androids.ImageLibRelations:  aSource.ImageLibRelations = aValue.ImageLibRelations; break;
                         case Androids.ImageLibRelationsBak:  aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak; break;
                         case Androids.AppLibRelations:  aSource.AppLibRelations = aValue.AppLibRelations; break;
                         case Androids.AppLibRelationsBak:  aSource.AppLibRelationsBak = aValue.AppLibRelationsBak; break;
                         case Androids.PhoneLibRelations:  aSource.PhoneLibRelations = aValue.PhoneLibRelations; break;
                         case Androids.PhoneLibRelationsBak:  aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak; break;
                         case Androids.Reason:  aSource.Reason = aValue.Reason; break;
                         // LastUpdateTime is copied only when it is named; Edit never stamps the
                         // time itself.
                         case Androids.LastUpdateTime:  aSource.LastUpdateTime = aValue.LastUpdateTime; break;
                    }
                }
            }
            catch (Exception ex) { XLogSys.Print.Error(ex); }
        }

        /// <summary>
        /// 备份数据
        /// </summary>
        /// <param name="aSource">源对象</param>
        public static void UpdateBak(MAndroid aSource)
        {
            try
            {
                //①参数过虑
                if (null == aSource) { return; }

                // Each call overwrites the previous save. If UpdateBak runs twice with Tag set
                // first to "x" and then to "y", TagBak ends as "y".
                aSource.TagBak = aSource.Tag;
                aSource.AppnameH1Bak = aSource.AppnameH1;
                aSource.PicImgBak = aSource.PicImg;
                aSource.AndroiddownloadUrlBak = aSource.AndroiddownloadUrl;
                aSource.AndroiddetailUrlBak = aSource.AndroiddetailUrl;
                aSource.PackageNameH1Bak = aSource.PackageNameH1;
                aSource.PackageVersionH1Bak = aSource.PackageVersionH1;
                // Pause and Repeat are saved here. RepeatStatus, ConflictsStatus, OnlineStatus,
                // LocalStatus and Reason have no Bak pair and are not saved.
                aSource.PauseBak = aSource.Pause;
                aSource.RepeatBak = aSource.Repeat;
                aSource.ImageLibRelationsBak = aSource.ImageLibRelations;
                aSource.AppLibRelationsBak = aSource.AppLibRelations;
                aSource.PhoneLibRelationsBak = aSource.PhoneLibRelations;
            }
            catch (Exception ex) { XLogSys.Print.Error(ex); }
        }

        /// <summary>
        /// 还原备份数据
        /// </summary>
        /// <param name="aSource">源对象</param>
        public static void RestoreBak(MAndroid aSource)
        {
            try
            {
                //①参数过虑
                if (null == aSource) { return; }

                // This is the reverse of UpdateBak, over the same twelve fields. For example, Tag
                // "x", then UpdateBak, then Edit setting Tag to "y", then RestoreBak leaves Tag as
                // "x".
                aSource.Tag = aSource.TagBak;
                aSource.AppnameH1 = aSource.AppnameH1Bak;
                aSource.PicImg = aSource.PicImgBak;
                aSource.AndroiddownloadUrl = aSource.AndroiddownloadUrlBak;
                aSource.AndroiddetailUrl = aSource.AndroiddetailUrlBak;
                aSource.PackageNameH1 = aSource.PackageNameH1Bak;
                aSource.PackageVersionH1 = aSource.PackageVersionH1Bak;
                aSource.Pause = aSource.PauseBak;
                aSource.Repeat = aSource.RepeatBak;
                aSource.ImageLibRelations = aSource.ImageLibRelationsBak;
                aSource.AppLibRelations = aSource.AppLibRelationsBak;
                // Fields outside the twelve, such as Reason, LastUpdateTime and the status fields,
                // keep whatever values they held before the restore.
                aSource.PhoneLibRelations = aSource.PhoneLibRelationsBak;
            }
            catch (Exception ex) { XLogSys.Print.Error(ex); }
        }

        #endregion
    }
}
