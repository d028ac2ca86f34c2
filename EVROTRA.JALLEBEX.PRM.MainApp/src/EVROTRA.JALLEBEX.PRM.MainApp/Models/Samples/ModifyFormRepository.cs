/*
 * Turns each form-list edit into one PRMDataService call and wraps the outcome in an anonymous
 * result object for the API layer. There are eight lists: ROS, PMH, visit, history and common
 * medications, and visit, history and common labs, each with add, list, update and delete methods.
 * Every public method has the same shape. Inside a try block it builds { data, success = true,
 * reason = "" } around the service's return value, and any exception becomes { success = false,
 * reason = "Some Error has occurred" } with no data member. One PRMDataService is created on first
 * use and kept for the life of the repository instance.
 */
using System;
using System.Web;
using EVROTRA.JALLEBEX.PRM.Entities;
using EVROTRA.JALLEBEX.PRM.DAL;

namespace EVROTRA.JALLEBEX.PRM.MainApp.Models.Samples
{
    public class ModifyFormRepository
    {
        #region props
        /// <summary>
        /// Stays null until DataService is first read; that one instance is then reused for every
        /// later call on this repository.
        /// </summary>
        private PRMDataService _dataService = null;
        /// <summary>
        /// Every public method first touches this property inside its try block, so an exception
        /// from the PRMDataService constructor is also turned into the failure object instead of
        /// escaping.
        /// </summary>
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
        #endregion    
        /// <summary>
        /// Adds a ROS entry with the given name. On success the caller gets { data = { PK = result
        /// of DataService.addNewRos(name) }, success = true, reason = "" }.
        /// </summary>
        public object addNewRos(string name)
        {
            try
            {
                // The service call runs while the anonymous object is being built, so if it
                // throws, nothing is returned from here and control passes to the catch below.
                return new
                {
                    data = new { PK = DataService.addNewRos(name) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                // The exception is discarded; callers see only success false and a fixed reason.
                // Because this object has no data member, client code must check success before
                // reading data.
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Same result object as addNewRos, with PK taken from DataService.addNewPMH(name).
        /// </summary>
        public object addNewPMH(string name)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.addNewPMH(name) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Adds a HisMeds entry through addNewHisMeds; data.PK carries the service's return value.
        /// </summary>
        public object addNewHisMeds(string name)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.addNewHisMeds(name) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Adds a visit medication through addNewVisitMeds, using the same result object.
        /// </summary>
        public object addNewVisitMeds(string name)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.addNewVisitMeds(name) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Calls addNewCMeds, whose name differs from this method's; the controller's
        /// addNewCommonMed action routes here.
        /// </summary>
        public object addCommonMed(string name)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.addNewCMeds(name) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Lab entries take a type as well as a name. Both strings go unchanged to addNewVLab, and
        /// data.PK holds its result.
        /// </summary>
        public object addNewVLab(string name, string type)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.addNewVLab(name, type) },
                    success = true,
                    reason = "",
                };
                
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Common-lab counterpart of addNewVLab, calling addNewCLab(name, type).
        /// </summary>
        public object addNewCLab(string name, string type)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.addNewCLab(name, type) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// History-lab counterpart, calling addNewHisLab(name, type).
        /// </summary>
        public object addNewHisLab(string name, string type)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.addNewHisLab(name, type) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Returns the full ROS list under data.rosList. List methods name the data member after
        /// the list instead of PK, so clients read a different key for each list.
        /// </summary>
        public object getRosList()
        {
            try
            {
                return new
                {
                    data = new { rosList = DataService.getAllRos() },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// oName is the int id of the row to rename, which the controller fills from
        /// toUpdate.ToBeUpdated, and nName is the new name; data.PK holds what updateRos returns.
        /// </summary>
        public object updateRos(int oName, string nName)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.updateRos(oName, nName)},
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Deletes by id. data.PK carries deleteRos's return value as is, and success true means
        /// only that no exception was thrown.
        /// </summary>
        public object deleteRos(int id)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.deleteRos(id) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// PMH delete, with the same result object, via deletePMH(id).
        /// </summary>
        public object deletePMH(int id)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.deletePMH(id) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// History-lab delete via deleteHLab(id).
        /// </summary>
        public object deleteHLab(int id)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.deleteHLab(id) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Visit-lab delete via deleteVLab(id).
        /// </summary>
        public object deleteVLab(int id)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.deleteVLab(id) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Common-lab delete via deleteCLab(id).
        /// </summary>
        public object deleteCLab(int id)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.deleteCLab(id) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// History-medication delete via deleteHMed(id).
        /// </summary>
        public object deleteHMed(int id)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.deleteHMed(id) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Visit-medication delete via deleteVMed(id).
        /// </summary>
        public object deleteVMed(int id)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.deleteVMed(id) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Calls deleteCMeds; the service method's name ends in an extra s compared with this one.
        /// </summary>
        public object deleteCMed(int id)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.deleteCMeds(id) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Returns the PMH list under data.pmhList.
        /// </summary>
        public object getPMHList()
        {
            try
            {
                return new
                {
                    data = new { pmhList = DataService.getAllPMH() },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }      

        /// <summary>
        /// Same argument roles as updateRos: oName is the int id and nName the new name, and
        /// data.PK holds updatePMH's result.
        /// </summary>
        public object updatePMH(int oName, string nName)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.updatePMH(oName, nName) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Visit medications come back under data.visitMeds, read from getAllvisitMed.
        /// </summary>
        public object getVMedsList()
        {
            try
            {
                return new
                {
                    data = new { visitMeds = DataService.getAllvisitMed() },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Common medications come back under data.commonMeds, read from getAllCommonMed.
        /// </summary>
        public object getCMedsList()
        {
            try
            {
                return new
                {
                    data = new { commonMeds = DataService.getAllCommonMed() },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// History medications come back under data.hisMeds, read from getAllHistoryMed.
        /// </summary>
        public object getHMedsList()
        {
            try
            {
                return new
                {
                    data = new { hisMeds = DataService.getAllHistoryMed() },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Renames a visit medication: oName is the row id and nName the new name, passed to
        /// updateVMed.
        /// </summary>
        public object updateVMed(int oName, string nName)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.updateVMed(oName, nName) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Renames a common medication through updateCMed, with the same id-then-name order.
        /// </summary>
        public object updateCMed(int oName, string nName)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.updateCMed(oName, nName) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Renames a history medication through updateHMed, with the same id-then-name order.
        /// </summary>
        public object updateHMed(int oName, string nName)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.updateHMed(oName, nName) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Visit labs come back under data.visitLabs, read from getAllVisitLab.
        /// </summary>
        public object getVLabList()
        {
            try
            {
                return new
                {
                    data = new { visitLabs = DataService.getAllVisitLab() },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Common labs come back under data.commonLabs, read from getAllCommonLabs.
        /// </summary>
        public object getCLabList()
        {
            try
            {
                return new
                {
                    data = new { commonLabs = DataService.getAllCommonLabs() },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// History labs come back under data.hisLabs, read from getAllHistoryLab.
        /// </summary>
        public object getHLabList()
        {
            try
            {
                return new
                {
                    data = new { hisLabs = DataService.getAllHistoryLab() },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Lab updates carry a third value, nType, the new type. The id, name and type go to
        /// updateVLab in one call, and the controller maps toUpdateLab's ToBeUpdated, UpdatedName
        /// and UpdatedType in that order.
        /// </summary>
        public object updateVLab(int oName, string nName,string nType)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.updateVLab(oName, nName,nType) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Common-lab update with the same three arguments, passed to updateCLab.
        /// </summary>
        public object updateCLab(int oName, string nName, string nType)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.updateCLab(oName, nName, nType) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// History-lab update with the same three arguments, passed to updateHLab.
        /// </summary>
        public object updateHLab(int oName, string nName, string nType)
        {
            try
            {
                return new
                {
                    data = new { PK = DataService.updateHLab(oName, nName, nType) },
                    success = true,
                    reason = "",
                };
            }
            catch (Exception)
            {
                return new { success = false, reason = "Some Error has occurred" };
            }
        }
    }
}
