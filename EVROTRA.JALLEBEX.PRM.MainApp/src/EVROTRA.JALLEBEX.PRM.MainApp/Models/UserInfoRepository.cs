/*
 * Checks a login through the data service and stores the user in the HTTP session, ends the
 * session on sign-out, and reads one field of the session's user by property name. Answers are
 * anonymous objects carrying success and message, and data when there is a result.
 */
using System;
using EVROTRA.JALLEBEX.PRM.DAL;
using EVROTRA.JALLEBEX.PRM.MainApp.WebMessages;
using EVROTRA.JALLEBEX.PRM.UI.Common;

namespace EVROTRA.JALLEBEX.PRM.MainApp.Models
{
    public class UserInfoRepository
    {
        private PRMDataService _dataService;

        private PRMDataService DataService
        {
            get
            {
                if (_dataService == null)
                {
                    _dataService = new PRMDataService();
                }
                return _dataService;
            }
        }

        public object ValidateUser(string userName, string password)
        {
            try
            {
                if (!DataService.validateUser(userName, password))
                {
                    return new { success = false, message = UserMessages.InvalidLogin };
                }
                // Any failure from here on lands in the catch, including a missing HttpContext
                // when the user is stored.
                CurrentUserInfo user = new CurrentUserInfo
                {
                    Login = userName,
                    FullName = DataService.getUserFullName(userName),
                    Category = DataService.getUsercategory(userName)
                };
                SessionManager.CurrentUser = user;
                return new { data = user, success = true, message = "" };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }

        public object SignOut(bool pManual)
        {
            SessionManager.SignOut();
            return new { data = pManual, success = true, message = "" };
        }

        public object GetValue(string value)
        {
            // A null name becomes empty and matches no property; with no session user the value
            // comes from an empty CurrentUserInfo, so data is null.
            var property = typeof(CurrentUserInfo).GetProperty(value ?? "");
            if (property == null)
            {
                return new { success = false, message = "No such value: " + value };
            }
            return new { data = property.GetValue(SessionManager.CurrentUser), success = true, message = "" };
        }
    }
}
