using System.Web.Mvc;

namespace DorleVia.Filters
{
    /// <summary>
    /// A request that sends the session cookie of a session that no longer exists runs no action: it
    /// is sent to the landing page, and that next request runs normally.
    /// </summary>
    public class SessionExpireFilter : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var context = filterContext.HttpContext;
            string cookie = context.Request.Headers["Cookie"];

            if (context.Session.IsNewSession && cookie != null && cookie.Contains("ASP.NET_SessionId"))
            {
                filterContext.Result = new RedirectResult("~/Home/Index");
            }
        }
    }
}
