/*
 * Declares the StudentObj body type, holding one student id, and a Web API controller that builds
 * a SamplesRepository in its constructor and keeps it behind the private Repository property.
 */
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using EVROTRA.JALLEBEX.PRM.MainApp.Models;
using EVROTRA.JALLEBEX.PRM.MainApp.Helpers;
using EVROTRA.JALLEBEX.PRM.Entities;
using EVROTRA.JALLEBEX.PRM.Entities.customEntities;
using EVROTRA.JALLEBEX.PRM.UI.Common;


namespace EVROTRA.JALLEBEX.PRM.MainApp.APIControllers
{
    public class StudentObj
    {
        public int StudentID { get; set; }
    }

    public class SamplesDataController : BaseDataController
    {
        #region Properties
        private readonly SamplesRepository _repository;
        #endregion

        public SamplesDataController()
        {
            _repository = new SamplesRepository();
        }

        #region Methods
        private SamplesRepository Repository
        {
            get { return _repository; }
        }

        #endregion
    }
}
