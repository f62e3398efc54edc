/*
 * Exercises the editor's business layer against SQLite files in a new temp folder for each test.
 * Keyword, plan, idea and account rows are written through SqliteDal and read back through
 * BKeyword, BPlan, BIdea and BAccount, and Android templates are copied and backed up through
 * BAndroid. New items get UUIDs that are also recorded as MUUID rows. Each test starts with
 * TempDb.New, which points the DAL's static data folder at a fresh directory and clears
 * DBKey.UserIndex, so rows from one test never reach another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.Editor
{
    [Collection("EditorDB")]
    public class BllTests
    {
        /// <summary>
        /// Sets every column to a value other than its default, so a read that drops or swaps a
        /// column shows up as a mismatch. The quote in the visit URL must also come back unchanged
        /// after the write and read.
        /// </summary>
        static MKeyword Keyword(long uuid, long plan, string word) => new MKeyword
        {
            UUID = uuid, PlanUUID = plan, GroupID = 7, Word = word, VisitUrl = "http://a.com/'x", Price = 1.5, MatchType = EMatchType.Broad,
            Pause = EPause.pause, OnlineStatus = EOnlineStatus.Keyword_Effective, LastUpdateTime = new DateTime(2024, 5, 6, 7, 8, 9), Tabs = 3
        };

        [Fact]
        public void ReaderToModel_ReadsAllColumns_OrOnlyTheListedOnes()
        {
            DBKey key = TempDb.New();
            // Uses three rows in three different plans, so the limited read below can be checked
            // to return only UUIDs 11 and 12.
            SqliteDal.InsertList(key, new[] { Keyword(11, 100, "鲜花"), Keyword(12, 200, "花店"), Keyword(13, 300, "其他") });

            // With no column list every column is read, including the enum columns and the full
            // timestamp down to the second.
            MKeyword all = BKeyword.GetList(key, new List<long> { 11 }).Single();
            Assert.Equal(("鲜花", 100L, 7L, "http://a.com/'x", 1.5, EMatchType.Broad, EPause.pause, EOnlineStatus.Keyword_Effective, 3L),
                (all.Word, all.PlanUUID, all.GroupID, all.VisitUrl, all.Price, all.MatchType, all.Pause, all.OnlineStatus, all.Tabs));
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), all.LastUpdateTime);

            // When only the spider-plans column of the keyword table is asked for, the plan UUID
            // is filled and Word stays null. Keyword 11 gives plan 100 and keyword 12 gives plan
            // 200.
            var spider = new SqlColumn { ColumnName = JW_Keyword.Fields.SpiderPlans, TableName = JW_Keyword.DB_TableName };
            var some = BKeyword.GetList(key, new List<long> { 11, 12 }, spider).OrderBy(k => k.PlanUUID).ToList();
            Assert.Equal(new long[] { 100, 200 }, some.Select(k => k.PlanUUID));
            Assert.All(some, k => Assert.Null(k.Word));

            var kept = new MKeyword { Word = "原词" };
            // ReaderToModel fills a model that already exists. The query selects UUID and Price,
            // but the column list names only Price, so Price becomes 1.5, UUID stays 0 and the
            // Word set beforehand is kept.
            SqliteDal.Query(key, typeof(MKeyword), null, new[] { "UUID", "Price" }, r => BKeyword.ReaderToModel(r, kept, new SqlColumn { ColumnName = "Price" }));
            Assert.Equal(("原词", 1.5, 0L), (kept.Word, kept.Price, kept.UUID));
        }

        [Fact]
        public void SetAddDefaultBase_GivesANewUniqueUuidAndTheNewKeywordDefaults()
        {
            DBKey key = TempDb.New();
            var k = Keyword(5, 100, "鲜花");
            k.ID = 99; k.Rank = "3"; k.Reason = "x"; k.Tag = ETagType.Update;
            // SetAddDefaultBase hands out a UUID and stamps LastUpdateTime with the current time.
            // It resets ID, status, tag, rank, reason, rank time and tabs to new-keyword values,
            // sets both pause fields to pause, and keeps the word.
            BKeyword.SetAddDefaultBase(key, k);
            var k2 = new MKeyword();
            BKeyword.SetAddDefaultBase(key, k2);

            Assert.True(k.UUID > 0 && k2.UUID > 0 && k.UUID != k2.UUID);
            // Each UUID handed out is also stored as an MUUID row, so selecting with the 包含 sign
            // over both values finds two rows.
            Assert.Equal(2, SqliteDal.Select<MUUID>(key, new List<SqlWhere> { SqliteDal.Where("UUID", ESqlSearchSign.包含, new[] { k.UUID, k2.UUID }) }).Count);
            Assert.Equal((0L, EOnlineStatus.None, ETagType.Default, EPause.pause, EPause.pause, "", "", 0L, 0L),
                (k.ID, k.OnlineStatus, k.Tag, k.Pause, k.PauseBak, k.Rank, k.Reason, k.RankTime, k.Tabs));
            Assert.Equal("鲜花", k.Word);
            Assert.True((DateTime.Now - k.LastUpdateTime).TotalMinutes < 1);
        }

        [Fact]
        public void Android_EditCopiesNamedColumns_UpdateBakAndRestoreBakRoundTrip()
        {
            var src = new MAndroid { AppnameH1 = "旧", PicImg = "p0", Reason = "r0" };
            var val = new MAndroid { AppnameH1 = "新", PicImg = "p1", Reason = "r1", Pause = EPause.pause };
            // Edit copies only the named columns from val to src, and the unknown column name is
            // skipped without an error. AppnameH1 and Pause change, while PicImg and Reason keep
            // p0 and r0.
            BAndroid.Edit(src, val, Androids.AppnameH1, Androids.Pause, "NoSuchColumn");
            Assert.Equal(("新", "p0", "r0", EPause.pause), (src.AppnameH1, src.PicImg, src.Reason, src.Pause));

            // UpdateBak saves the current values and RestoreBak puts them back, which undoes the
            // later changes to name, pause and image relations.
            BAndroid.UpdateBak(src);
            src.AppnameH1 = "改"; src.Pause = EPause.enable; src.ImageLibRelations = "[1]";
            BAndroid.RestoreBak(src);
            Assert.Equal(("新", EPause.pause, (string)null), (src.AppnameH1, src.Pause, src.ImageLibRelations));

            DBKey key = TempDb.New();
            // SetAddDefault gives a UUID and the Add tag. UpdateRepeat then joins the fields with
            // bars, name first and picture second, with empty fields left as blank parts:
            // 新|p0||||.
            BAndroid.SetAddDefault(key, src);
            BAndroid.UpdateRepeat(src);
            Assert.True(src.UUID > 0);
            Assert.Equal((ETagType.Add, "新|p0||||"), (src.Tag, src.Repeat));
        }

        [Fact]
        public void AccountData_ReadAsTheRankAndRegionWindowsAskForIt()
        {
            DBKey key = TempDb.New();
            // Plan types 0, 1 and 2 get UUIDs 10, 11 and 12, and every plan is named after its
            // type.
            SqliteDal.InsertList(key, new[] { 0, 1, 2 }.Select(t => new MPlan { UUID = 10 + t, PlanType = t, Name = "计划" + t, RegionsBak = "[1]" }));
            SqliteDal.Insert(key, new MAccount { ID = 1001, Regions = "[1,2]" });
            SqliteDal.Insert(key, new MAccount { ID = 1002, Regions = "[9]" });
            SqliteDal.InsertList(key, new[] { new MIdea { UUID = 1, GroupID = 7, ShowUrl = "a.com" }, new MIdea { UUID = 2, GroupID = 8 } });

            // Filtering plan type by the set {0, 2} returns plans 10 and 12, which are named 计划0
            // and 计划2.
            var byType = BPlan.GetList(key, new List<SqlWhere> { DalFactory.EditorDB.Plan.GetWhereContain(ESqlConnectionSign.And, JW_Plan.Fields.PlanType, new List<long> { 0, 2 }) }, null, null);
            Assert.Equal(new[] { "计划0", "计划2" }, byType.Select(p => p.Name).OrderBy(n => n));
            // The same filter, built with the AND sign and JW_Plan._.type, also matches two plans.
            var same = BPlan.GetList(key, new List<SqlWhere> { DalFactory.EditorDB.Plan.GetWhereContain(ESqlConnectionSign.AND, JW_Plan._.type, new List<long> { 0, 2 }) }, null, null);
            Assert.Equal(2, same.Count);
            // UUID 99 has no row, so only plan 11 comes back. An empty UUID list gives an empty
            // result instead of every plan.
            Assert.Equal(new long[] { 11 }, BPlan.GetList(key, new List<long> { 11, 99 }).Select(p => p.UUID));
            Assert.Empty(BPlan.GetList(key, new List<long>()));

            var ideas = BIdea.GetList(key, new List<SqlWhere> { new SqlWhere { ColumnName = "GroupID", Connection = ESqlConnectionSign.And, Search = ESqlSearchSign.等于, Value = 7L } });
            Assert.Equal("a.com", ideas.Single().ShowUrl);
            // A where clause on a column the table does not have gives an empty list, not an
            // exception.
            Assert.Empty(BIdea.GetList(key, new List<SqlWhere> { SqliteDal.Where("NoSuchColumn", ESqlSearchSign.等于, 1) }));

            // GetByAccountID reads the account row whose ID matches the key's account, which is
            // 1001 here. A fresh folder keyed to account 3003 has no account row, so the call
            // gives null.
            Assert.Equal("[1,2]", BAccount.GetByAccountID(key).Regions);
            Assert.Null(BAccount.GetByAccountID(TempDb.New("3003")));
        }

        [Fact]
        public void Dal_UpdatesOnlyTheChosenColumns_AndKeepsEachAccountApart()
        {
            DBKey key = TempDb.New();
            SqliteDal.InsertList(key, new[] { Keyword(1, 100, "鲜花"), Keyword(2, 100, "花店") });
            var k = Keyword(1, 555, "改词");
            k.Rank = "2"; k.RankRegion = "北京";
            // Update writes only the named Rank and RankRegion columns of the row with UUID 1. The
            // new word 改词 and plan 555 on the passed model are not stored, and row 2 keeps an
            // empty rank.
            Assert.Equal(1, SqliteDal.Update(key, k, "Rank", "RankRegion"));
            var rows = BKeyword.GetList(key, new List<long> { 1, 2 }).OrderBy(x => x.UUID).ToList();
            Assert.Equal(("鲜花", 100L, "2", "北京"), (rows[0].Word, rows[0].PlanUUID, rows[0].Rank, rows[0].RankRegion));
            Assert.Empty(rows[1].Rank);

            // Rows are kept apart per account: a key for 1002 finds none of account 1001's
            // keywords. Setting DBKey.UserIndex also hides them, so it is reset to null
            // afterwards.
            var other = new DBKey { DBType = EDBType.EditorDB, Key = "1002" };
            Assert.Empty(BKeyword.GetList(other, new List<long> { 1 }));
            DBKey.UserIndex = "u1";
            Assert.Empty(BKeyword.GetList(key, new List<long> { 1 }));
            DBKey.UserIndex = null;
        }
    }
}
