/*
 * Turns a posted doctor record into general, designation and qualification rows and saves them
 * through one PRMDataService. Each public method wraps its outcome in an anonymous object with
 * Data, Successful and Message fields. saveDocGenInfo saves the general row first, then calls the
 * designation and qualification savers only when their lists have entries. The service is created
 * on first use and shared by later calls on the same repository.
 */
using EVROTRA.JALLEBEX.PRM.DAL;
using EVROTRA.JALLEBEX.PRM.Entities;
using EVROTRA.JALLEBEX.PRM.Entities.customEntities;
using System;
using System.Collections.Generic;
using System.Web;

namespace EVROTRA.JALLEBEX.PRM.MainApp.Models
{
    public class DoctorInfoRepository
    {
        private EVROTRA.JALLEBEX.PRM.DAL.PRMDataService _dataService;
        public DoctorInfoRepository()
        {

        }
        /// <summary>
        /// Creates the data service lazily, so constructing the repository does no work.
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
        /// <summary>
        /// Builds one DocDesiInfo per entry in Des, each tagged with Uname, and saves the whole
        /// list in a single call, returning the service's integer result.
        /// </summary>
        public int saveDoctorDesignationInfo(DocInfoData obj)
        {
            List<DocDesiInfo> designations = new List<DocDesiInfo>();
            for (int i=0;i<obj.Des.Count;i++)
            {
                DocDesiInfo d = new DocDesiInfo();
                d.userName = obj.Uname;
                d.designation = obj.Des[i];
                designations.Add(d);
            }
            return DataService.saveDocDesiInfo(designations);
        }
        /// <summary>
        /// Mirrors the designation saver for Qua, one DocQuaInfo per qualification.
        /// </summary>
        public int saveDoctorQualificationInfo(DocInfoData obj)
        {
            List<DocQuaInfo> qualifications = new List<DocQuaInfo>();
            for (int i = 0; i < obj.Qua.Count; i++)
            {
                DocQuaInfo d = new DocQuaInfo();
                d.userName = obj.Uname;
                d.qualification = obj.Qua[i];
                qualifications.Add(d);
            }
            return DataService.saveDocQuaInfo(qualifications);
        }
        public object saveDocGenInfo(DocInfoData obj)
        {
            try
            {
                DocGenInfo genInfo = new DocGenInfo();
                
                genInfo.firstName = obj.Fname;
                genInfo.lastName = obj.Lname;
                genInfo.username = obj.Uname;
                genInfo.password = obj.Pass;
                genInfo.category = obj.Cat;
               
                int result_1 = DataService.saveDocGenInfo(genInfo);

                // Defaults of 1 let an empty list count as success. For example, with Des empty
                // and two entries in Qua, only the general save and result_3 decide the outcome.
                int result_2 = 1;
                int result_3 = 1;
                if (obj.Des.Count > 0)
                {
                    result_2 = saveDoctorDesignationInfo(obj);
                }
                if (obj.Qua.Count > 0)
                {
                    result_3 = saveDoctorQualificationInfo(obj);
                }
                // All three results must be at least 1; a zero or negative from any save yields
                // result -1.
                if (result_2 >= 1 && result_3 >= 1 && result_1>=1)
                {
                    return new { Data = new { result = 1 }, Successful = true, Message = "" };
                }
                else
                    return new { Data = new { result = -1 }, Successful = "", Message = "Error Occurred!" };
            }
            catch (Exception)
            {
                // Any exception during the saves returns this shape, which has no Data field.
                return new { Successful = false, Message = "Some Error has occurred" };
            }
           
            
        }
        public object getAllDoc()
        {
            try
            {
                return new { Data = new { docs = DataService.getAllDoc(), status = "yes" }, Successful = true, Message = "" };
            }
            catch (Exception)
            {
                // The failure shape uses lower-case keys and status "no".
                return new { successful = false, message = "Some Error has occurred",status="no" };
            }
            
        }
        public object CheckeUserName(DocInfoData obj)
        {
            // Succeeds only when the service returns exactly "yes"; any other value gives the
            // error shape.
            if(DataService.checkUserName(obj).Equals("yes"))
                return new { Data = new { }, Successful = true, Message = ""};
            else
                return new { Data = new { }, Successful = "", Message = "Error Occurred!" };
        }
    }
}
