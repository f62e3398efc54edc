/*
 * Drives the add windows' logic by reflection, from a kind name such as "SeniorCss": the model
 * type is "M"+kind, the validator is kind+"Validate", and the business class is "B"+kind. Every
 * test starts from a temporary database that holds one account, one plan (UUID 10, ID 110) and two
 * groups (UUID 21 and 22, ID 121 and 122). The save theory fills a model with valid text,
 * validates it, runs the B class's default, repeat and backup steps in that order, then adds the
 * item to both groups and reads the rows back. The validator theory breaks one field and compares
 * the error message, and the tree test adds a second plan and checks each group filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Editor.Bll.Validate.Template;
using Editor.BLL.EditorDB;
using Editor.DalSQLite;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Xunit;

namespace Tests.Editor
{
    /// <summary>The add windows below the UI: validator, B* defaults, the AddCommand write, and the group tree's filters.</summary>
    [Collection("EditorDB")]
    public class AddWindowsTests
    {
        /// <summary>
        /// FlattenHierarchy lets these lookups also find public static methods that a B or
        /// validator class inherits from a base class.
        /// </summary>
        const BindingFlags Static = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;

        /// <summary>
        /// Looks the type up by name in the domain assembly, so "Android" gives
        /// Editor.Domain.EditorDB.MAndroid.
        /// </summary>
        static Type Model(string kind) => typeof(MAndroid).Assembly.GetType("Editor.Domain.EditorDB.M" + kind);

        /// <summary>
        /// These are the fields the tests fill: the model's public string fields, leaving out those
        /// declared on TemplateBase and the Bak and Relations fields.
        /// </summary>
        static IEnumerable<FieldInfo> Content(Type t) => t.GetFields().Where(f => f.FieldType == typeof(string) && f.DeclaringType != typeof(TemplateBase)
            && !f.Name.EndsWith("Bak") && !f.Name.EndsWith("Relations"));

        static string ValidText(string f) => f == "ShowUrl" ? "www.a.com" : f.Contains("Url") ? "http://www.a.com/x" : f.EndsWith("Img") ? "a.png"
            : f == "Title" || f.Contains("Desc") || f.Contains("desc") ? "标题文字标题文字标题" : f == "TelPhone" ? "010-12345678" : "子链";

        /// <summary>
        /// Fields that Content leaves out keep their default values.
        /// </summary>
        static object NewValid(string kind)
        {
            object m = Activator.CreateInstance(Model(kind));
            foreach (FieldInfo f in Content(m.GetType())) f.SetValue(m, ValidText(f.Name));
            return m;
        }

        /// <summary>
        /// The overload is chosen by exact parameter types (DBKey, model type), so "Phone" calls
        /// PhoneValidate.Validate(DBKey, MPhone).
        /// </summary>
        static ValidResult Validate(DBKey key, string kind, object m) => (ValidResult)typeof(PhoneValidate).Assembly.GetType("Editor.Bll.Validate.Template." + kind + "Validate")
            .GetMethod("Validate", Static, new[] { typeof(DBKey), m.GetType() }).Invoke(null, new[] { key, m });

        /// <summary>
        /// Each group's ID is its UUID plus 100, and the save test relies on this when it checks
        /// r.group + 100.
        /// </summary>
        static DBKey AccountWithTwoGroups()
        {
            DBKey key = TempDb.New();
            SqliteDal.Insert(key, new MAccount { ID = 1001, Domain = "a.com" });
            SqliteDal.Insert(key, new MPlan { UUID = 10, ID = 110, Name = "计划一" });
            SqliteDal.InsertList(key, new[] { new MGroup { UUID = 21, ID = 121, PlanUUID = 10, PlanID = 110, Name = "组A" }, new MGroup { UUID = 22, ID = 122, PlanUUID = 10, PlanID = 110, Name = "组B" } });
            return key;
        }

        /// <summary>
        /// Sixteen kinds, each one a row for the save theory.
        /// </summary>
        public static IEnumerable<object[]> Kinds => new[] { "Highlight", "Android", "Ios", "Phone", "SeniorAndroid", "SeniorAndroidMulti", "SeniorBanner", "SeniorBooking",
            "SeniorBooth", "SeniorCss", "SeniorDetail", "SeniorGolden", "SeniorHunter", "SeniorImgLink", "SeniorIos", "SeniorIosMulti" }.Select(k => new object[] { k });

        [Theory]
        [MemberData(nameof(Kinds))]
        public void Save_ValidatesDefaultsAndWritesOneItemUnderEachTickedGroup(string kind)
        {
            DBKey key = AccountWithTwoGroups();
            object m = NewValid(kind);
            // The model must pass validation before the save steps run; on failure, the
            // validator's message is shown.
            Assert.False(Validate(key, kind, m).IsError, Validate(key, kind, m).Message);
            Type b = typeof(BTemplateAdd).Assembly.GetType("Editor.BLL.EditorDB.B" + kind);
            b.GetMethod("SetAddDefault", Static, new[] { typeof(DBKey), m.GetType() }).Invoke(null, new[] { key, m });
            b.GetMethod("UpdateRepeat", Static, new[] { m.GetType() }).Invoke(null, new[] { m });
            b.GetMethod("UpdateBak", Static, new[] { m.GetType() }).Invoke(null, new[] { m });
            // The ticked groups are passed by UUID (21, 22). The returned list holds the UUIDs of
            // the new items.
            var ids = (List<long>)typeof(BTemplateAdd).GetMethod("AddToGroups").MakeGenericMethod(m.GetType()).Invoke(null, new object[] { key, new List<long> { 21, 22 }, m });

            // Collects, for each row the query returns for the model's type, the columns the
            // assertions need, together with the first content field.
            var rows = new List<(long uuid, long group, long groupId, long plan, long tag, long pause, string repeat, string first)>();
            string firstField = Content(m.GetType()).First().Name;
            SqliteDal.Query(key, m.GetType(), null, null, r => rows.Add(((long)r["UUID"], (long)r["GroupUUID"], (long)r["GroupID"], (long)r["PlanUUID"], (long)r["Tag"], (long)r["Pause"],
                (string)r["Repeat"], (string)r[firstField])));
            Assert.Equal(ids.OrderBy(i => i), rows.Select(r => r.uuid).OrderBy(i => i));
            Assert.Equal(new long[] { 21, 22 }, rows.Select(r => r.group).OrderBy(g => g));
            // For the row under group 21, this expects GroupID 121, PlanUUID 10, the Add tag, the
            // paused state, and the first field's text unchanged.
            Assert.All(rows, r => Assert.Equal((r.group + 100, 10L, (long)ETagType.Add, (long)EPause.pause, ValidText(firstField)), (r.groupId, r.plan, r.tag, r.pause, r.first)));
            Assert.All(rows, r => Assert.Contains(ValidText(firstField), r.repeat));
            // Two distinct UUIDs show that each group got its own item, not one item shared
            // between them.
            Assert.Equal(2, ids.Distinct().Count());
        }

        /// <summary>
        /// Each case breaks one field and expects the message that ErrorManager gives for the code.
        /// Code 0 marks the Phone case, whose blank (one-space) number is compared with a fixed
        /// text instead.
        /// </summary>
        [Theory]
        [InlineData("SeniorCss", "Title", "", 9012011)]
        [InlineData("SeniorCss", "ShowUrl", "www.b.com", 9012002)]
        [InlineData("SeniorBanner", "DescText", "短描述", 9012061)]
        [InlineData("SeniorBooth", "ShowUrl", "http://www.a.com", 901877)]
        [InlineData("SeniorDetail", "TargetUrl", "www.a.com/x", 9011510)]
        [InlineData("SeniorGolden", "SubpathUrl23", "", 9012068)]
        [InlineData("SeniorBooking", "SubpathPrice2", "一二三四五六七八九", 9012064)]
        [InlineData("SeniorHunter", "H11", "", 9012066)]
        [InlineData("SeniorAndroid", "AppdescText", "短", 9012032)]
        [InlineData("SeniorAndroid", "PicImg", "", 9012016)]
        [InlineData("SeniorAndroidMulti", "AndroiddownloadUrl3", "", 9011552)]
        [InlineData("SeniorIosMulti", "Appname2H1", "", 9012030)]
        [InlineData("SeniorIosMulti", "IosdownloadUrl1", "ftp://a", 9011510)]
        [InlineData("Phone", "TelPhone", " ", 0)]
        public void NewValidators_RefuseABrokenField_WithTheNearestValidatorsCode(string kind, string field, string value, int code)
        {
            DBKey key = AccountWithTwoGroups();
            object m = NewValid(kind);
            // All other fields keep the text that passes validation in the save theory.
            m.GetType().GetField(field).SetValue(m, value);
            ValidResult r = Validate(key, kind, m);
            Assert.True(r.IsError);
            Assert.Equal(code == 0 ? "推广电话不能为空" : ErrorManager.GetValidationResult(code).Message, r.Message);
        }

        [Fact]
        public void Tree_LoadsPlansAndGroups_AndFiltersByTextExistOnlineAndPause()
        {
            // Adds plan 30 with 组C (effective, enabled) and 组D (paused), and puts one SeniorBooth
            // item under 组A (UUID 21), so each filter keeps a different set of groups.
            DBKey key = AccountWithTwoGroups();
            SqliteDal.Insert(key, new MPlan { UUID = 30, Name = "计划二" });
            SqliteDal.InsertList(key, new[]
            {
                new MGroup { UUID = 31, PlanUUID = 30, Name = "组C", OnlineStatus = EOnlineStatus.Group_Effective, Pause = EPause.enable },
                new MGroup { UUID = 32, PlanUUID = 30, Name = "组D", Pause = EPause.pause },
            });
            SqliteDal.Insert(key, new MSeniorBooth { UUID = 5, GroupUUID = 21 });
            List<SelectTreeNode> plans = BSelectTree.Load(key);
            // Builds a new search task for each call, so only one filter is set at a time. It
            // returns the names of the remaining groups, joined in tree order.
            Func<TreeViewSearchType, object, string> groups = (type, value) =>
            {
                var task = new TreeViewSearchTask { Key = key };
                task.Search[type] = value;
                return string.Join(",", BSelectTree.Filter(key, plans, task).SelectMany(p => p.Children).Select(g => g.Name));
            };
            Assert.Equal("组A,组B,组C,组D", groups(TreeViewSearchType.Key, ""));
            Assert.Equal("组C,组D", groups(TreeViewSearchType.SearchName, "计划二"));
            Assert.Equal("组B", groups(TreeViewSearchType.TextFilter, "B"));
            // InExist with Not keeps the groups with no SeniorBooth item, which is every group but
            // 组A.
            Assert.Equal("组B,组C,组D", groups(TreeViewSearchType.InExist, new TreeViewSearchExist { ExistStatus = TreeExistStatus.Not, Type = EDataType.SeniorBooth }));
            Assert.Equal("组A", groups(TreeViewSearchType.SearchExist, new TreeViewSearchExist { ExistStatus = 1, Type = EDataType.SeniorBooth }));
            // Filtering by Effective keeps 组C, which was stored as Group_Effective.
            Assert.Equal("组C", groups(TreeViewSearchType.IsOnline, EOnlineStatus.Effective));
            Assert.Equal("组D", groups(TreeViewSearchType.SearchPause, EPause.PauseAll));
            // The plan UUID 30 expands to its groups 31 and 32, and the group UUID 21 is kept as
            // it is. The result is sorted before the comparison.
            Assert.Equal(new long[] { 21, 31, 32 }, BSelectTree.GroupsOf(plans, new long[] { 30, 21 }).OrderBy(g => g));
        }
    }
}
