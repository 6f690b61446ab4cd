/*
 * Exercises HomeController against the real database. The constructor deletes and reinserts one
 * web user, tw_park, one menu, TW1, and its rights row, and clears that user's login history, so
 * each test starts from the same rows. Most tests call actions directly and cast the returned
 * results. The session-expiry test instead runs actions through ControllerActionInvoker, so the
 * action filters run as well.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DorleVia.Controllers;
using DorleVia.Models;
using DorleVia.Models.Dto.Home;
using DorleVia.Models.Model.Home;
using Xunit;

namespace DorleVia.Tests
{
    public class HomeControllerTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own controller and an
        /// empty session.
        /// </summary>
        private readonly HomeController home = Db.WithSession(new HomeController());

        public HomeControllerTests()
        {
            // Deletes come first, so rows left by an earlier or failed run are replaced rather
            // than duplicated. The stored password 'Web1' is what the login test matches against.
            Db.Execute("DELETE FROM user_account WHERE ID_USER = 'tw_park'; DELETE FROM menu_right WHERE gm_code = 'TW1';"
                + "DELETE FROM menu WHERE gm_code = 'TW1'; DELETE FROM login_history WHERE ID_USER = 'tw_park';"
                + "INSERT INTO user_account (CD_CORP, ID_USER, TX_PASSWD, NM_USER, GB_USER) VALUES ('01', 'tw_park', 'Web1', '박주문', 'W');"
                + "INSERT INTO menu (gm_code, gm_formid, gm_name) VALUES ('TW1', 'SCMDL01', '발주등록');"
                + "INSERT INTO menu_right (CD_CORP, GB_USER, gm_code, gm_new, gm_sel, gm_sav, gm_del, gm_lineadd, gm_linedel) VALUES ('01', 'W', 'TW1', 'Y', 'Y', 'N', 'N', 'Y', 'Y')");
        }

        private ActionResult Login(string strPwd)
        {
            return home.Login(new HomeModel(new HomeDto { HMD_USERID = "tw_park", HMD_PWD = strPwd }));
        }

        [Fact]
        public void Index_ShowsTheDefaultCompanyAndGroupBeforeSignIn()
        {
            // With nothing signed in, Index still answers company and group "01" and a null user
            // id.
            var user = (UserInfo)((JsonResult)home.Index()).Data;

            Assert.Equal("01", user.CompanyCd);
            Assert.Equal("01", user.GroupCd);
            Assert.Null(user.UserId);
        }

        [Fact]
        public void Login_KeepsTheUserInTheSessionAndAnswersWithItsMenu_OrWithTheMessage()
        {
            // "web1" differs from the stored "Web1" only in case. The wrong password yields the
            // no-match message and writes no login_history row.
            Assert.Equal("일치하는정보가없습니다", ((ContentResult)Login("web1")).Content);
            Assert.Empty(Db.Rows("SELECT * FROM login_history WHERE ID_USER = 'tw_park'"));

            // A successful login answers with the menu list and stores the user in the session,
            // which the Index call on the same controller then reads back.
            var menus = (IList<LeftMenuDto>)((JsonResult)Login("Web1")).Data;

            Assert.Equal("발주등록", menus.Single(m => m.gm_code == "TW1").gm_name);
            var user = (UserInfo)((JsonResult)home.Index()).Data;
            Assert.Equal("tw_park", user.UserId);
            Assert.Equal("박주문", user.UserName);
            Assert.Equal("W", user.UserGb);
            Assert.Equal("01", user.CompanyCd);
            Assert.Single(Db.Rows("SELECT * FROM login_history WHERE ID_USER = 'tw_park'"));
        }

        [Fact]
        public void ButtonAuth_GivesTheSwitchesOfTheSignedInUser()
        {
            // With no signed-in user the answer is empty. After login it joins the six menu_right
            // flags with '^' in the order gm_new, gm_sel, gm_sav, gm_del, gm_lineadd, gm_linedel,
            // so Y,Y,N,N,Y,Y gives "Y^Y^N^N^Y^Y".
            Assert.Equal("", ((ContentResult)home.ButtonAuth("TW1")).Content);
            Login("Web1");

            Assert.Equal("Y^Y^N^N^Y^Y", ((ContentResult)home.ButtonAuth("TW1")).Content);
        }

        /// <summary>Runs an action with its filters as MVC does and keeps the result it would write.</summary>
        private class ResultInvoker : ControllerActionInvoker
        {
            public ActionResult Result;

            /// <summary>
            /// Filters have already run by this point. Keeping the result instead of executing it
            /// means nothing is written to the response, and the test can inspect the result.
            /// </summary>
            protected override void InvokeActionResult(ControllerContext controllerContext, ActionResult actionResult)
            {
                Result = actionResult;
            }
        }

        private static ActionResult Invoke(HomeController controller, string action)
        {
            var invoker = new ResultInvoker();
            // InvokeAction returns false when no action has that name, so a misspelled action
            // fails here rather than yielding a null result.
            Assert.True(invoker.InvokeAction(controller.ControllerContext, action));
            return invoker.Result;
        }

        [Fact]
        public void SessionExpireFilter_SendsTheCookieOfAnExpiredSessionToTheLanding_AndRunsOtherRequests()
        {
            // A new session that still sends a session cookie looks like a timed-out session. A
            // new session with no cookie is a first visit. The shared controller, whose session is
            // not new and which sends a cookie, is a running session.
            var expired = Db.WithSession(new HomeController(), isNewSession: true);
            expired.Request.Cookies.Add(new HttpCookie("ASP.NET_SessionId", "old"));
            var first = Db.WithSession(new HomeController(), isNewSession: true);
            home.Request.Cookies.Add(new HttpCookie("ASP.NET_SessionId", "kept"));

            // Only the expired case is redirected to the landing page, and its stored user info is
            // cleared. The other two reach the action and get its JSON.
            Assert.Equal("~/Home/Index", ((RedirectResult)Invoke(expired, "Index")).Url);
            Assert.Null(expired.Session["_user_info_"]);
            Assert.IsType<JsonResult>(Invoke(first, "Index"));
            Assert.IsType<JsonResult>(Invoke(home, "Index"));
        }
    }
}
