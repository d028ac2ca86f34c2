/*
 * Serves doctor records over Web API by passing each request unchanged to a DoctorInfoRepository
 * built once per controller instance. Two POST actions take a DocInfoData body, one to save
 * general info and one to check a user name, and a GET action returns all doctors. Each action
 * returns the repository's result as an untyped object, with no checks or changes here.
 */
using System;
using System.Web;
using System.Web.Http;
using EVROTRA.JALLEBEX.PRM.MainApp.Models;
using EVROTRA.JALLEBEX.PRM.MainApp.Helpers;
using EVROTRA.JALLEBEX.PRM.Entities;
using EVROTRA.JALLEBEX.PRM.DAL;
using EVROTRA.JALLEBEX.PRM.Entities.customEntities;
using EVROTRA.JALLEBEX.PRM.UI.Common;
namespace EVROTRA.JALLEBEX.PRM.MainApp.APIControllers
{
    public class DocInfoController : BaseDataController
    {
        #region Properties

        private readonly DoctorInfoRepository _DoctorInfoRepository;
        #endregion

        public DocInfoController()
        {
            _DoctorInfoRepository = new DoctorInfoRepository();
           
        }

        #region Methods
        private DoctorInfoRepository doctorRepository
        {
            get { return _DoctorInfoRepository; }
        }

        [HttpPost]
        public Object SaveDocInfo(DocInfoData obj)
        {
            
            return doctorRepository.saveDocGenInfo(obj);
        }

        [HttpPost]
        public Object CheckeUserName(DocInfoData obj)
        {
            
            return doctorRepository.CheckeUserName(obj);
        }

        [HttpGet]
        public Object getAllDoc()
        {
            return doctorRepository.getAllDoc();
        }

      
        #endregion
    }
}
