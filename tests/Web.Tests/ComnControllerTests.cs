/*
 * Exercises the helpers that HomeController inherits from ComnController, each called directly on
 * a controller that xUnit creates anew for each test. The helpers cover Excel export, model
 * preparation, department lookup, grid-text parsing, language, local time, AES, select-list text
 * and file logging.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Mvc;
using DorleVia.Controllers;
using DorleVia.Models.Dto.SCMDL;
using DorleVia.Models.Model.Home;
using Xunit;

namespace DorleVia.Tests
{
    public class ComnControllerTests
    {
        private readonly HomeController controller = Db.WithSession(new HomeController());

        [Fact]
        public void ConvertExcel_WritesHeadersAndOneRowPerItem_AndAnUnknownColumnAsAnEmptyCell()
        {
            var list = new[] { new SCMDLDto { CD_ITEM = "A1", QT_ORDER = 3 }, new SCMDLDto { CD_ITEM = "B2" } };

            // NO_SUCH is no property of SCMDLDto, so each of the two rows gets one empty cell,
            // which makes two "></td>". Two "<tr>" for two items shows that the header row is not
            // written with that exact tag.
            string html = controller.ConvertExcel(list, new[] { "품번", "수량", "없음" }, new[] { "CD_ITEM", "QT_ORDER", "NO_SUCH" });

            Assert.Contains(">품번</th>", html);
            Assert.Contains(">A1</td>", html);
            Assert.Contains(">3</td>", html);
            Assert.Contains(">B2</td>", html);
            Assert.Equal(2, html.Split(new[] { "<tr>" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(2, html.Split(new[] { "></td>" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void PrepareExcelResult_IsAnExcelDownloadWithTheSpaceOfItsNameAsPercent20()
        {
            ContentResult result = controller.PrepareExcelResult("a b.xls", "<table></table>");

            Assert.Equal("application/ms-excel", result.ContentType);
            Assert.Equal("<table></table>", result.Content);
            Assert.Equal("attachment; filename=a%20b.xls", controller.Response.Headers["content-disposition"]);
        }

        [Fact]
        public void PrepareModel_GivesTheModelTheSessionUser()
        {
            // PrepareModel is not public, so reflection calls it. With no sign-in, the session
            // user has company and group "01", and that same object is stored in the session under
            // _user_info_.
            var model = (HomeModel)typeof(ComnController).GetMethod("PrepareModel", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(controller, new object[] { new HomeModel() });

            Assert.Equal("01", model.UserInfo.CompanyCd);
            Assert.Equal("01", model.UserInfo.GroupCd);
            Assert.Same(model.UserInfo, controller.Session["_user_info_"]);
        }

        [Fact]
        public void GetCompanyCode_ReadsTheDepartmentsCompany_AndNullForAnUnknownDepartment()
        {
            // T_D1 is inserted under company 07 so the lookup has known data; T_NONE has no row
            // and gives null.
            Db.Execute("DELETE FROM department WHERE CD_DEPT = 'T_D1'; INSERT INTO department (CD_DEPT, NM_DEPT, CD_CORP) VALUES ('T_D1', '영업', '07')");

            Assert.Equal("07", controller.GetCompanyCode("T_D1"));
            Assert.Null(controller.GetCompanyCode("T_NONE"));
        }

        [Fact]
        public void ConverterJsonText_GivesOneHashtableOfKeysAndValuesPerGridRow()
        {
            // The input is unquoted brace groups separated by commas, and values come back as
            // strings ("1", not 1). The quoted case shows that colons, commas and @ inside quotes
            // stay in the value.
            ArrayList rows = controller.ConverterJsonText("{a:1,b:x},{a:2,b:y}");

            Assert.Equal(2, rows.Count);
            Assert.Equal("1", ((Hashtable)rows[0])["a"]);
            Assert.Equal("y", ((Hashtable)rows[1])["b"]);

            Hashtable quoted = (Hashtable)controller.ConverterJsonText("{\"time\":\"12:30\",\"note\":\"a, b\",\"mail\":\"kim@scm.kr\"}")[0];
            Assert.Equal("12:30", quoted["time"]);
            Assert.Equal("a, b", quoted["note"]);
            Assert.Equal("kim@scm.kr", quoted["mail"]);
        }

        [Fact]
        public void Language_SwitchesTheCulture_AndLabelsComeFromTheResources_OrAsTheParameter()
        {
            // Culture is set per thread, so the checks read Thread.CurrentThread; a null language
            // falls back to ko-KR. An unknown key comes back unchanged.
            controller.setLanguage("en-US");
            Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("ID를 입력하세요", controller.getLanguageItem("ID를_입력하세요"));
            Assert.Equal("없는_항목", controller.getLanguageItem("없는_항목"));

            controller.setLanguage(null);
            Assert.Equal("ko-KR", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("일치하는정보가없습니다", controller.getLanguageItem("일치하는정보가없습니다"));
        }

        [Fact]
        public void LocalTime_MovesTheServersStandardTimeByTheOffset_WithTheSignOnTheMinutesToo()
        {
            // The base is the server clock minus nine hours, and the offset's sign applies to the
            // minutes too. Example: at 12:00 the base is 03:00, so "-0530" gives 21:30 of the day
            // before and "+0830" gives 11:30. Without a format, the string uses yyyy-MM-dd
            // HH:mm:ss.fff.
            DateTime standard = DateTime.Now.AddHours(-9);

            Assert.InRange((controller.getLocalTime("-0530") - standard.AddHours(-5).AddMinutes(-30)).TotalSeconds, 0, 5);
            Assert.InRange((controller.getLocalTime("+0800") - standard.AddHours(8)).TotalSeconds, 0, 5);
            string local = controller.getLocalTimeString("+0830", "yyyy-MM-dd HH:mm:ss");
            Assert.InRange((DateTime.ParseExact(local, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) - standard.AddHours(8).AddMinutes(30)).TotalSeconds, -1, 5);
            string plain = controller.getLocalTimeString("+0000");
            Assert.InRange((DateTime.ParseExact(plain, "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) - standard).TotalSeconds, -1, 5);
        }

        [Fact]
        public void AES_DecryptsWhatItEncrypted_OverSeveralBlocks_AndAWrongKeyGivesTheInputBack()
        {
            string text = "공급사 주문 확인 - order confirmation text longer than one block";

            // The text spans several 16-byte AES blocks; decrypting with another key returns the
            // cipher text unchanged instead of throwing.
            string cipher = controller.AESEncrypt128(text, "0123456789abcdef");

            Assert.NotEqual(text, cipher);
            Assert.Equal(text, controller.AESDecrypt128(cipher, "0123456789abcdef"));
            Assert.Equal(cipher, controller.AESDecrypt128(cipher, "fedcba9876543210"));
        }

        [Fact]
        public void ConstructSelect_JoinsValueAndTextOfEachItem()
        {
            var items = new[] { new SelectListItem { Value = "1", Text = "일반" }, new SelectListItem { Value = "2", Text = "위탁" } };

            // Pairs are Value:Text joined by ";" with no trailing separator; an empty list gives
            // "".
            Assert.Equal("1:일반;2:위탁", controller.ConstructSelect(new SelectList(items, "Value", "Text")));
            Assert.Equal("", controller.ConstructSelect(new SelectList(new SelectListItem[0], "Value", "Text")));
        }

        [Fact]
        public void DirectWriteLog_AppendsTimedLinesToTodaysFile()
        {
            // A unique temp folder keeps runs apart. The file is named by today's date plus
            // _WriteLog.log, and each line starts with the bracketed time. The 500 parallel calls
            // must all land as whole lines, 2 + 500 = 502.
            string folder = Path.Combine(Path.GetTempPath(), "scm-log-" + Guid.NewGuid()) + Path.DirectorySeparatorChar;

            Log.DirectWriteLog(folder, "first");
            Log.DirectWriteLog(folder, "second");

            string[] lines = File.ReadAllLines(folder + DateTime.Now.ToString("yyyy-MM-dd") + "_WriteLog.log");
            Assert.Equal(2, lines.Length);
            Assert.Matches(@"^\[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\]first$", lines[0]);
            Assert.EndsWith("]second", lines[1]);

            Parallel.For(0, 500, i => Log.DirectWriteLog(folder, "parallel"));
            Assert.Equal(502, File.ReadAllLines(folder + DateTime.Now.ToString("yyyy-MM-dd") + "_WriteLog.log").Length);
        }
    }
}
