/*
 * Empty Web API base class marked with AuthorizedForWebAPI, which the API controllers in this
 * folder extend.
 */
using System.Net.Http;
using System.Web.Http;
using EVROTRA.JALLEBEX.PRM.MainApp.Security;

namespace EVROTRA.JALLEBEX.PRM.MainApp.APIControllers
{
    [AuthorizedForWebAPI]
    public class BaseDataController : ApiController
    {

    }
}
