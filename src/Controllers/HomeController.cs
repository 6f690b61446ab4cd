namespace DorleVia.Controllers
{
    using System.Threading;
    using System.Web.Mvc;
    using DorleVia.Models;
    using DorleVia.Models.Dto.SysLogin;
    using DorleVia.Models.Model.Home;
    using DorleVia.Models.Repository.SysLogin;
    using DorleVia.Service;

    public class HomeController : ComnController
    {
        private readonly SysLoginRepository_I sysLoginRepository = new SysLoginRepository();
        private readonly IUserService userService = new UserService();
        private readonly ICommonService commonService = new CommonService();

        /// <summary>
        /// The session's user, the default company and group before sign-in.
        /// </summary>
        [HttpGet]
        public ActionResult Index()
        {
            return Json(this.UserInfo, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Signs in HMD_USERID with HMD_PWD in the session's company and answers with the user's menu.
        /// </summary>
        [HttpPost]
        public ActionResult Login(HomeModel model)
        {
            UserInfo userInfo = this.PrepareModel(model).UserInfo;
            string strUserId = model.HMD.HMD_USERID;

            if (!sysLoginRepository.ValidateUser(userInfo.CompanyCd, strUserId, model.HMD.HMD_PWD).Equals("Y"))
                return Content(getLanguageItem("일치하는정보가없습니다"));

            sysLoginRepository.SetHisLogin(strUserId, Request.UserHostAddress, Request.UserAgent, Thread.CurrentThread.CurrentUICulture.Name);

            SysDto user = userService.GetUser(userInfo.CompanyCd, strUserId);
            this.UserInfo = new UserInfo { CompanyCd = user.Sy_CompanyCd, GroupCd = userInfo.GroupCd, UserId = user.Sy_UserId, UserName = user.Sy_UserName, UserGb = user.Sy_UserGb };

            return Json(userService.GetMenuList(user.Sy_CompanyCd, user.Sy_UserId, user.Sy_UserGb));
        }

        /// <summary>
        /// The button switches of the signed-in user on one menu.
        /// </summary>
        [HttpGet]
        public ActionResult ButtonAuth(string menuId)
        {
            return Content(commonService.GetButtonAuth(this.UserInfo.CompanyCd, this.UserInfo.UserId, menuId));
        }
    }
}
