/*
 * Checks the template validators. Each Validate overload takes a database key and either a whole
 * item or a value with its field name, and returns a ValidResult. The builders at the top make
 * items that pass, and each case breaks one field to see which rule code comes back.
 * CommonValidate's helpers for length, HTTP headers, account domains and wildcard braces are also
 * tested on their own, and EditorConfig.IgnoreValidate is shown to turn every check off.
 */
using System.Collections.Generic;
using Editor.BLL.Validate;
using Editor.Bll.Validate.Template;
using Editor.DalSQLite;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Xunit;

namespace Tests.Editor
{
    [Collection("EditorDB")]
    public class ValidateTests
    {
        /// <summary>
        /// These builders make items that pass every rule, and the tests change one field at a time
        /// from there.
        /// </summary>
        static MAndroid Android() => new MAndroid { AppnameH1 = "测试应用", PicImg = "img1", AndroiddownloadUrl = "http://a.com/x.apk", AndroiddetailUrl = "http://a.com/d", PackageNameH1 = "com.a", PackageVersionH1 = "1.0" };
        static MIos Ios() => new MIos { AppnameH1 = "测试应用", PicImg = "img1", IosdownloadUrl = "https://apps.example.com/x" };
        static MSeniorIos SeniorIos() => new MSeniorIos { Title = "北京鲜花速递当天送达", ShowUrl = "www.example.com", TargetUrl = "http://www.example.com/a", AppnameH1 = "鲜花", AppdescText = "鲜花速递当天送达好评", PicImg = "p", IosdownloadUrl = "https://apps.example.com/x" };
        static MSeniorImgLink ImgLink() => new MSeniorImgLink { Title = "北京鲜花速递当天送达", DescText = "鲜花速递当天送达全城配送", PicImg = "p", ShowUrl = "www.example.com", TargetUrl = "http://www.example.com/a", SubpathText1 = "买花", SubpathText2 = "订花", SubpathUrl1 = "http://www.example.com/1", SubpathUrl2 = "http://www.example.com/2" };

        /// <summary>
        /// Compares messages rather than codes, so the code must map to a message in ErrorManager,
        /// and that message must not be empty.
        /// </summary>
        static void AssertCode(int code, ValidResult r)
        {
            Assert.True(r.IsError);
            Assert.Equal(ErrorManager.GetValidationResult(code).Message, r.Message);
            Assert.NotEmpty(r.Message);
        }

        [Fact]
        public void Validators_PassAGoodItem_AndGiveTheMessageOfTheBrokenRule()
        {
            DBKey key = TempDb.New();
            Assert.False(AndroidValidate.Validate(key, Android()).IsError);
            Assert.False(IosValidate.Validate(key, Ios()).IsError);
            Assert.False(HighlightValidate.Validate(key, new MHighlight { LogoImg = "logo" }).IsError);
            Assert.False(SeniorIosValidate.Validate(key, SeniorIos()).IsError);
            Assert.False(SeniorImgLinkValidate.Validate(key, ImgLink()).IsError);

            // A 33-character app name is too long (9011533) and an ftp link is refused as the iOS
            // download (9011551). A blank logo fails (904000), a one-character description is too
            // short (9012032), and an empty second sub-link text fails (9012066).
            var a = Android(); a.AppnameH1 = new string('a', 33);
            AssertCode(9011533, AndroidValidate.Validate(key, a));
            var i = Ios(); i.IosdownloadUrl = "ftp://x";
            AssertCode(9011551, IosValidate.Validate(key, i));
            AssertCode(904000, HighlightValidate.Validate(key, new MHighlight { LogoImg = " " }));
            var s = SeniorIos(); s.AppdescText = "短";
            AssertCode(9012032, SeniorIosValidate.Validate(key, s));
            var l = ImgLink(); l.SubpathText2 = "";
            AssertCode(9012066, SeniorImgLinkValidate.Validate(key, l));

            // The field overloads pick the rule by field name. A download URL without a scheme
            // gives 9011548, 17 characters of sub-link text give 9012064, and a short app name
            // passes.
            AssertCode(9011548, AndroidValidate.Validate(key, "a.com/x.apk", "AndroiddownloadUrl"));
            AssertCode(9012064, SeniorImgLinkValidate.Validate(key, new string('x', 17), JW_SeniorImgLink.SubpathText1_Field));
            Assert.False(SeniorIosValidate.Validate(key, "鲜花", "AppnameH1").IsError);
        }

        [Fact]
        public void ACheckThatThrows_RefusesTheItem()
        {
            DBKey key = TempDb.New();
            // A null item gives an error result instead of an exception escaping the call.
            Assert.True(SeniorIosValidate.Validate(key, (MSeniorIos)null).IsError);
            Assert.True(SeniorImgLinkValidate.Validate(key, (MSeniorImgLink)null).IsError);
            Assert.True(PhoneValidate.Validate(key, (MPhone)null).IsError);
        }

        [Fact]
        public void IgnoreValidate_LetsEveryItemPass()
        {
            DBKey key = TempDb.New();
            try
            {
                // While IgnoreValidate is 1, even empty items pass. The finally block sets it back
                // so that a failed assertion cannot leave validation off for other tests, and the
                // last check shows that the blank logo fails again.
                EditorConfig.IgnoreValidate = 1;
                Assert.False(AndroidValidate.Validate(key, new MAndroid()).IsError);
                Assert.False(SeniorImgLinkValidate.Validate(key, new MSeniorImgLink()).IsError);
                Assert.False(HighlightValidate.Validate(key, "", "LogoImg").IsError);
            }
            finally
            {
                EditorConfig.IgnoreValidate = 0;
            }
            Assert.True(HighlightValidate.Validate(key, "", "LogoImg").IsError);
        }

        [Fact]
        public void Rules_LengthsCountWideCharsTwice_AfterRegionBracketsAndPunctuation()
        {
            DBKey key = TempDb.New();
            // GetLength counts a wide character as 2, so two letters and two Chinese characters
            // give 6.
            Assert.Equal(6, CommonValidate.GetLength("ab中文"));
            // This title passes even with its region bracket, wildcard braces and punctuation. The
            // shorter {地域}鲜花速递当天！ and a run of 17 花 (34 by GetLength) both fail with the same
            // title-length code, 9012033.
            var s = SeniorIos(); s.Title = "{地域}鲜花速递当天送达{鲜花}速递当天送！！";
            Assert.False(SeniorIosValidate.Validate(key, s).IsError);
            s.Title = "{地域}鲜花速递当天！";
            AssertCode(9012033, SeniorIosValidate.Validate(key, s));
            s.Title = new string('花', 17);
            AssertCode(9012033, SeniorIosValidate.Validate(key, s));
            Assert.False(SeniorImgLinkValidate.Validate(key, new string('x', 16), JW_SeniorImgLink.SubpathText1_Field).IsError);
        }

        [Fact]
        public void Rules_HttpHeader_RequiredOnLinks_ForbiddenOnTheDisplayUrl()
        {
            DBKey key = TempDb.New();
            Assert.True(CommonValidate.CheckURLHttpHeader("HTTPS://a.com"));
            Assert.False(CommonValidate.CheckURLHttpHeader("a.com/http://"));
            // The display URL must not carry a scheme (901877), while sub-link URLs must have one
            // (9011510).
            var s = SeniorIos(); s.ShowUrl = "http://www.example.com";
            AssertCode(901877, SeniorIosValidate.Validate(key, s));
            var l = ImgLink(); l.SubpathUrl1 = "www.example.com/1";
            AssertCode(9011510, SeniorImgLinkValidate.Validate(key, l));
        }

        [Fact]
        public void Rules_DomainCheck_UsesTheAccountsDomains()
        {
            DBKey key = TempDb.New();
            // The account row holds the main domain and a JSON list of open domains. A subdomain
            // of either one passes, with or without a scheme. The bare open domain fails with the
            // flag set, and badexample.com fails because it is not a subdomain of example.com.
            SqliteDal.Insert(key, new MAccount { ID = 1001, Domain = "example.com", OpenDomain = "[\"open.cn\"]" });
            Assert.True(CommonValidate.DomainValid(key, "www.example.com/a", true));
            Assert.True(CommonValidate.DomainValid(key, "http://shop.open.cn/x", false));
            Assert.False(CommonValidate.DomainValid(key, "open.cn", true));
            Assert.False(CommonValidate.DomainValid(key, "http://badexample.com", false));
            var s = SeniorIos(); s.ShowUrl = "www.other.com";
            AssertCode(9012002, SeniorIosValidate.Validate(key, s));
            var l = ImgLink(); l.SubpathUrl2 = "http://other.com/2";
            AssertCode(9012003, SeniorImgLinkValidate.Validate(key, l));
            // Account 2002 has no account row, and any domain passes for it.
            Assert.True(CommonValidate.DomainValid(TempDb.New("2002"), "www.any.com", true));
        }

        [Fact]
        public void Rules_WildcardsAndRegionWords()
        {
            DBKey key = TempDb.New();
            // Three wildcards including {地域} pass. Nested, unbalanced or empty braces fail, and so
            // do three plain wildcards in a title, although a description accepts them.
            Assert.False(CommonValidate.TitleWildValid("{鲜花}{速递}{地域}").IsError);
            foreach (string bad in new[] { "{鲜{花}}", "鲜花}", "{鲜花", "{}鲜花", "{a}{b}{c}" })
                Assert.True(CommonValidate.TitleWildValid(bad).IsError, bad);
            Assert.False(CommonValidate.DescWildValid("{a}{b}{c}").IsError);
            // Two {地域} markers fail. The title field check gives the same message as
            // RegionWildValid, and an unclosed brace in the description also fails.
            Assert.True(CommonValidate.RegionWildValid("{地域}鲜花{地域}").IsError);
            var r = SeniorImgLinkValidate.Validate(key, "{地域}北京鲜花{地域}当天送达", JW_SeniorImgLink.Title_Field);
            Assert.Equal(CommonValidate.RegionWildValid("{地域}{地域}").Message, r.Message);
            Assert.True(SeniorImgLinkValidate.Validate(key, "鲜花速递当天送达全城{配送", JW_SeniorImgLink.DescText_Field).IsError);
            // The whole-item checks refuse what the field checks refuse.
            var s = SeniorIos(); s.Title = "{地域}北京鲜花{地域}当天送达";
            Assert.Equal(r.Message, SeniorIosValidate.Validate(key, s).Message);
            var l = ImgLink(); l.Title = s.Title;
            Assert.Equal(r.Message, SeniorImgLinkValidate.Validate(key, l).Message);
            l = ImgLink(); l.DescText = "鲜花速递当天送达全城{配送";
            Assert.True(SeniorImgLinkValidate.Validate(key, l).IsError);
        }
    }
}
