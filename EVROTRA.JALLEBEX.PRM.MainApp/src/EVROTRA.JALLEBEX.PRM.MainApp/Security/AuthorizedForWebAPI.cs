/*
 * Setting Response in OnAuthorization stops Web API before the action runs and returns that 401
 * answer.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using EVROTRA.JALLEBEX.PRM.MainApp.WebMessages;
using EVROTRA.JALLEBEX.PRM.UI.Common;

namespace EVROTRA.JALLEBEX.PRM.MainApp.Security
{
    /// <summary>
    /// An API call without a logged-in user gets 401.
    /// </summary>
    public class AuthorizedForWebAPI : AuthorizationFilterAttribute
    {
        public override void OnAuthorization(HttpActionContext actionContext)
        {
            // CurrentUser never returns null: without a stored user it gives an empty one, whose
            // null Login fails here.
            if (string.IsNullOrEmpty(SessionManager.CurrentUser.Login))
            {
                actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Unauthorized, new { success = false, message = UserMessages.NotLoggedIn });
            }
        }
    }
}
