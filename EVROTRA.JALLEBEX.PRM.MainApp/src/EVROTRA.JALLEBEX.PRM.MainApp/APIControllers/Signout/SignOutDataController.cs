/*
 * Handles a GET sign-out request by forwarding the pManualEclockLogout flag unchanged to
 * UserInfoRepository.SignOut and returning its result as the response.
 */
using EVROTRA.JALLEBEX.PRM.MainApp.Models;
using System.Web;
using System.Web.Http;

namespace EVROTRA.JALLEBEX.PRM.MainApp.APIControllers.Signout
{
    public class SignOutDataController : BaseDataController
    {
        private UserInfoRepository _repository;

        public SignOutDataController()
        {

        }

        /// <summary>
        /// Creates the repository lazily on first access and reuses that instance afterwards; the
        /// constructor leaves the field null.
        /// </summary>
        private UserInfoRepository Repository
        {
            get
            {
                if (_repository == null)
                {
                    _repository = new UserInfoRepository();
                }
                return _repository;
            }
        }

        [HttpGet]
        public dynamic GetUserSignOut(bool pManualEclockLogout)
        {
            return Repository.SignOut(pManualEclockLogout);

        }

    }
}
