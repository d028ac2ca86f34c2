/*
 * Exposes login, sign-out and a value lookup as Web API actions, each delegating to a
 * UserInfoRepository built in the constructor and returning its result directly.
 */
using EVROTRA.JALLEBEX.PRM.MainApp.Models;
using EVROTRA.JALLEBEX.PRM.MainApp.Util;
using EVROTRA.JALLEBEX.PRM.MainApp.WebMessages;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace EVROTRA.JALLEBEX.PRM.MainApp.APIControllers
{
    public class UserInfoDataController : ApiController
    {
        readonly UserInfoRepository _repository;

        public UserInfoDataController()
        {
            _repository = new UserInfoRepository();
        }

        private UserInfoRepository Repository
        {
            get { return _repository; }
        }

        public class Login
        {
            public string UserName { get; set; }
            public string Password { get; set; }
        }

        [HttpPost]
        public dynamic ValidateUser(Login pLogin)
        {
            // The user name is logged before validation, so pLogin must be non-null; the password
            // is passed on but not logged.
            Utility.LogData("Going to validate Login:" + pLogin.UserName);
            return Repository.ValidateUser(pLogin.UserName, pLogin.Password);
        }

        [HttpGet]
        public dynamic signOut() {
            // Always passes true as the manual logout flag, unlike SignOutDataController, which
            // takes the flag from the query.
            return Repository.SignOut(true);
        }

        [HttpGet]
        public dynamic GetValue(string Value) {
            return Repository.GetValue(Value);
        }
 
    }
}
