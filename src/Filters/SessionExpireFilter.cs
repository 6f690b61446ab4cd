using System.Web.Mvc;

namespace DorleVia.Filters
{
    /// <summary>
    /// A request that sends the session cookie of a session that no longer exists runs no action: it
    /// is sent to the landing page. The host gives the redirect a fresh session cookie, so that next
    /// request runs normally. A first request sends no session cookie and runs as well.
    /// </summary>
    public class SessionExpireFilter : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var context = filterContext.HttpContext;
            if (context.Session.IsNewSession && context.Request.Cookies["ASP.NET_SessionId"] != null)
            {
                filterContext.Result = new RedirectResult("~/Home/Index");
            }
        }
    }
}
