/*
 * Runs the login, supplier-account, notice, menu and button-right code against a live database
 * through the repositories and services directly. No controller is involved. xUnit builds a new
 * instance for each test, so the constructor resets the fixture rows every time and no test
 * depends on another's leftovers.
 */
using System.Linq;
using DorleVia.Models.Dto.SCMNT;
using DorleVia.Models.Dto.SysLogin;
using DorleVia.Models.Repository.SCMNT;
using DorleVia.Models.Repository.SysLogin;
using DorleVia.Service;
using Xunit;

namespace DorleVia.Tests
{
    /// <summary>
    /// Sign-in, supplier accounts, notices, menus and button rights, on company "TC".
    /// </summary>
    public class AccountTests
    {
        private readonly SysLoginRepository sysLogin = new SysLoginRepository();
        private readonly SCMNTRepository scmnt = new SCMNTRepository();

        /// <summary>
        /// Deletes come before inserts, so a rerun after a failed test starts from the same rows.
        /// TC10 is a level-1 menu with TC11 to TC13 under it. Each grant row names either a user id
        /// or a user type (GB_USER), never both. The single company-"01" grant lets the tests show
        /// that another company's rights are ignored.
        /// </summary>
        public AccountTests()
        {
            Db.Execute("DELETE FROM user_account WHERE CD_CORP = 'TC'; DELETE FROM menu_right WHERE gm_code LIKE 'TC%';"
                + "DELETE FROM menu WHERE gm_code LIKE 'TC%'; DELETE FROM notice WHERE NO_WRITE LIKE 'TC%';"
                + "DELETE FROM login_history WHERE ID_USER = 'tc_kim'; DELETE FROM department WHERE CD_DEPT = 'TC_D';"
                + "INSERT INTO department (CD_DEPT, NM_DEPT, CD_CORP) VALUES ('TC_D', '구매팀', 'TC');"
                + "INSERT INTO user_account (CD_CORP, ID_USER, TX_PASSWD, NM_USER, GB_USER, CD_DEPT, CD_STORE) VALUES ('TC', 'tc_kim', 'Pw1', '김구매', 'A', 'TC_D', 'ST1');"
                + "INSERT INTO menu (gm_code, gm_formid, gm_name, gm_pacode, gm_level) VALUES ('TC10', NULL, '발주', NULL, 1),"
                + "('TC11', 'SCMDL01', '발주등록', 'TC10', 2), ('TC12', 'SCMDL02', '반품등록', 'TC10', 2), ('TC13', 'SCMNT01', '공지', 'TC10', 2);"
                + "INSERT INTO menu_right (CD_CORP, ID_USER, GB_USER, gm_code, gm_new, gm_sel, gm_sav, gm_del, gm_lineadd, gm_linedel) VALUES"
                + "('TC', NULL, 'A', 'TC10', 'N', 'Y', 'N', 'N', 'N', 'N'), ('TC', NULL, 'A', 'TC12', 'N', 'Y', 'N', 'N', 'N', 'N'),"
                + "('TC', 'tc_kim', NULL, 'TC12', 'Y', 'Y', 'Y', 'N', 'N', 'N'), ('TC', NULL, 'B', 'TC13', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y'),"
                + "('TC', 'tc_kim', NULL, 'TC11', 'Y', 'Y', 'Y', 'Y', 'Y', 'N'), ('01', 'tc_kim', NULL, 'TC13', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y')");
        }

        [Fact]
        public void ValidateUser_IsYOnlyForTheIdAndExactPasswordOfThatCompany()
        {
            // Only the exact id, the case-sensitive password and the right company give "Y"; empty
            // and null credentials give "N".
            Assert.Equal("Y", sysLogin.ValidateUser("TC", "tc_kim", "Pw1"));
            Assert.Equal("N", sysLogin.ValidateUser("TC", "tc_kim", "pw1"));
            Assert.Equal("N", sysLogin.ValidateUser("TC", "tc_lee", "Pw1"));
            Assert.Equal("N", sysLogin.ValidateUser("01", "tc_kim", "Pw1"));
            Assert.Equal("N", sysLogin.ValidateUser("TC", "", ""));
            Assert.Equal("N", sysLogin.ValidateUser("TC", null, null));
        }

        [Fact]
        public void SetHisLogin_AddsARowWithTheFourValuesAndTheTime()
        {
            // Single() holds because the constructor removes tc_kim's earlier history rows.
            sysLogin.SetHisLogin("tc_kim", "127.0.0.1", "Mozilla/5.0", "ko-KR");

            var row = Db.Rows("SELECT * FROM login_history WHERE ID_USER = 'tc_kim'").Single();
            Assert.Equal("127.0.0.1", row.TX_IP);
            Assert.Equal("Mozilla/5.0", row.TX_AGENT);
            Assert.Equal("ko-KR", row.TX_CULTURE);
            Assert.NotNull(row.DT_LOGIN);
        }

        [Fact]
        public void BatchPawdChange_SetsTheNewPassword_OnlyWithTheOldOneAndAMatchingConfirmation()
        {
            // The order matters. A wrong old password comes first, then the right old password
            // with a mismatched confirmation, and only the last call changes anything. Each
            // ValidateUser check therefore sees the expected password.
            var change = new SysDto { Sy_CompanyCd = "TC", Sy_UserId = "tc_kim", Sy_OLDPW = "wrong", Sy_NEWPW = "New2", Sy_NEWPWCF = "New2" };
            Assert.Equal("현재 비밀번호가 일치하지 않습니다.", sysLogin.BatchPawdChange(change));

            change.Sy_OLDPW = "Pw1";
            change.Sy_NEWPWCF = "New3";
            Assert.Equal("새 비밀번호와 비밀번호 확인이 다릅니다.", sysLogin.BatchPawdChange(change));
            Assert.Equal("Y", sysLogin.ValidateUser("TC", "tc_kim", "Pw1"));

            change.Sy_NEWPWCF = "New2";
            Assert.Equal("Y", sysLogin.BatchPawdChange(change));
            Assert.Equal("Y", sysLogin.ValidateUser("TC", "tc_kim", "New2"));
            Assert.Equal("N", sysLogin.ValidateUser("TC", "tc_kim", "Pw1"));
        }

        [Fact]
        public void SupplierAccount_OnceAddedSignsIn_CannotBeAddedTwice_AndIsDeleted()
        {
            // After the add, the account signs in and its StoreCode ST9 comes back as
            // Sy_StoreCode. A second add answers the exception text instead of "Y^".
            var account = new SCMNTDto { CD_CORP = "TC", KS_ID = "tc_sup", KS_PASSWD = "s3cret", KS_NAME = "공급사", KS_SABUN = "100", StoreCode = "ST9", StoreName = "본점" };

            Assert.Equal("Y^tc_sup", scmnt.MI_USERINFO_WEB_I(account));
            Assert.Equal("Y", sysLogin.ValidateUser("TC", "tc_sup", "s3cret"));
            Assert.Equal("ST9", new UserService().GetUser("TC", "tc_sup").Sy_StoreCode);
            Assert.Contains("Duplicate entry", scmnt.MI_USERINFO_WEB_I(account));

            Assert.Equal("삭제 되었습니다.", scmnt.MI_USERINFO_WEB_D_D(account));
            Assert.Equal("N", sysLogin.ValidateUser("TC", "tc_sup", "s3cret"));
        }

        [Fact]
        public void Notice_IsSavedBySimpleSave_SavedAgainUnderItsNumber_AndDeleted()
        {
            // Saving twice under NO_WRITE TC1 leaves one row with the second title and the same
            // content, then the delete leaves none.
            var notice = new SCMNTDto { NO_WRITE = "TC1", CD_BSPL = "B1", GB_NOTICE = 1, CK_NOTICE = 0, TX_TITLE = "휴무 안내", TX_CONTENT = "12월 25일 휴무", NM_USER = "김구매", DT_WRITE = "20261214", CD_WRITER = "tc_kim", GB_USER = "A" };

            scmnt.SimpleSave("SCMNT.SCM_NOTICE_I", notice);
            notice.TX_TITLE = "휴무 안내 (수정)";
            scmnt.SimpleSave("SCMNT.SCM_NOTICE_I", notice);

            var row = Db.Rows("SELECT * FROM notice WHERE NO_WRITE = 'TC1'").Single();
            Assert.Equal("휴무 안내 (수정)", row.TX_TITLE);
            Assert.Equal("12월 25일 휴무", row.TX_CONTENT);
            Assert.Equal(1, row.GB_NOTICE);
            Assert.Equal("삭제 되었습니다.", scmnt.SCM_NOTICE_D(notice));
            Assert.Empty(Db.Rows("SELECT * FROM notice WHERE NO_WRITE = 'TC1'"));
        }

        [Fact]
        public void GetUser_GivesTheAccountWithItsDepartment_AndNullForAnUnknownId()
        {
            // GetUser fills the department name from the department table through CD_DEPT and
            // leaves Sy_UserPwd null.
            SysDto user = new UserService().GetUser("TC", "tc_kim");

            Assert.Equal("tc_kim", user.Sy_UserId);
            Assert.Equal("김구매", user.Sy_UserName);
            Assert.Equal("A", user.Sy_UserGb);
            Assert.Equal("TC_D", user.Sy_DeptCode);
            Assert.Equal("구매팀", user.Sy_DeptName);
            Assert.Null(user.Sy_UserPwd);
            Assert.Null(new UserService().GetUser("TC", "tc_none"));
        }

        [Fact]
        public void GetMenuList_GivesTheMenusOfTheUserAndOfItsType_EachOnce_InMenuOrder()
        {
            // Type A grants TC10 and TC12, and tc_kim's own grants are TC11 and TC12, so the list
            // holds TC10, TC11 and TC12, each once. TC13 is granted only to type B and in company
            // 01, so it is absent. On TC12 the user's switches Y^Y^Y^N^N^N replace the type's
            // N^Y^N^N^N^N. gm_hacnt 3 on TC10 equals its three child menus, including ungranted
            // TC13.
            var menus = new UserService().GetMenuList("TC", "tc_kim", "A");

            Assert.Equal(new[] { "TC10", "TC11", "TC12" }, menus.Select(m => m.gm_code));
            Assert.Equal(3, menus[0].gm_hacnt);
            Assert.Equal("발주", menus[2].gm_paname);
            Assert.Equal("SCMDL02", menus[2].gm_formid);
            Assert.Equal(2, menus[2].gm_level);
            Assert.Equal("Y^Y^Y^N^N^N", string.Join("^", menus[2].gm_new, menus[2].gm_sel, menus[2].gm_sav, menus[2].gm_del, menus[2].gm_lineadd, menus[2].gm_linedel));
        }

        [Fact]
        public void GetButtonAuth_JoinsTheSwitchesOfTheUsersAndItsTypesGrants_OrIsEmpty()
        {
            // TC11 takes the user grant alone, and TC10 takes the type-A grant alone. TC13 gives
            // "" because its grants belong to type B and to company 01.
            Assert.Equal("Y^Y^Y^Y^Y^N", new CommonService().GetButtonAuth("TC", "tc_kim", "TC11"));
            Assert.Equal("N^Y^N^N^N^N", new CommonService().GetButtonAuth("TC", "tc_kim", "TC10"));
            Assert.Equal("", new CommonService().GetButtonAuth("TC", "tc_kim", "TC13"));
        }
    }
}
