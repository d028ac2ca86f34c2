/*
 * Exposes the editable ROS, PMH, medication and lab option lists as API actions. Each action is a
 * one-line forward to a ModifyFormRepository built per controller instance. The small classes at
 * the top are request bodies: FieldObj carries a name for adds, labDataObj a name and type for lab
 * adds, toUpdate an id plus a new name, and toUpdateLab an id, name and type. The remove actions
 * reuse toUpdate and read only ToBeUpdated. Results are the repository's anonymous objects
 * carrying success, reason and, when successful, data.
 */
using System;
using System.Web;
using System.Web.Mvc;
using EVROTRA.JALLEBEX.PRM.MainApp.Models;
using EVROTRA.JALLEBEX.PRM.MainApp.Helpers;
using EVROTRA.JALLEBEX.PRM.Entities;
using EVROTRA.JALLEBEX.PRM.Entities.customEntities;
using EVROTRA.JALLEBEX.PRM.UI.Common;
using EVROTRA.JALLEBEX.PRM.MainApp.Models.Samples;


namespace EVROTRA.JALLEBEX.PRM.MainApp.APIControllers
{
    /// <summary>
    /// Body for the ROS, PMH and medication add actions; only Name is read.
    /// </summary>
    public class FieldObj
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Body for the three lab add actions; Name and Type reach the repository in that order.
    /// </summary>
    public class labDataObj
    {
        public string Name { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// Body for rename actions and also for every remove action, which reads only ToBeUpdated as
    /// the row id.
    /// </summary>
    public class toUpdate
    {
        public int ToBeUpdated { get; set; }
        public string UpdatedName { get; set; }
    }

    /// <summary>
    /// Lab rename body: ToBeUpdated is the row id, and UpdatedName and UpdatedType are passed after
    /// it in that order.
    /// </summary>
    public class toUpdateLab
    {
        public int ToBeUpdated { get; set; }
        public string UpdatedName { get; set; }
        public string UpdatedType { get; set; }
    }

    /// <summary>
    /// Body holding a single int id.
    /// </summary>
    public class toDelete
    {
        public int ToBeDeleted { get; set; }
    }


    public class ModifyFormController : BaseDataController
    {
        #region Properties

        /// <summary>
        /// Built once per controller instance; the repository opens its own data service lazily.
        /// </summary>
        private readonly ModifyFormRepository _FormRepository;
        #endregion

        public ModifyFormController()
        {
            _FormRepository = new ModifyFormRepository();
        }

        #region Methods
        private ModifyFormRepository FormRepository
        {
            get { return _FormRepository; }
        }

        /// <summary>
        /// Reading obj.Name happens here, outside the repository's try block, so a null body fails
        /// before the repository can turn the error into its success = false object.
        /// </summary>
        [HttpPost]
        public Object addNewRos(FieldObj obj)
        {
            return FormRepository.addNewRos(obj.Name);
        }

        [HttpPost]
        public Object addNewPMH(FieldObj obj)
        {
            return FormRepository.addNewPMH(obj.Name);
        }

        [HttpPost]
        public Object addNewVisitMeds(FieldObj obj)
        {
            return FormRepository.addNewVisitMeds(obj.Name);
        }

        [HttpPost]
        public Object addNewHisMeds(FieldObj obj)
        {
            return FormRepository.addNewHisMeds(obj.Name);
        }

        /// <summary>
        /// The action name differs from the repository method it calls, addCommonMed.
        /// </summary>
        [HttpPost]
        public Object addNewCommonMed(FieldObj obj)
        {
            return FormRepository.addCommonMed(obj.Name);
        }

        /// <summary>
        /// Lab adds pass both Name and Type, unlike the name-only adds above.
        /// </summary>
        [HttpPost]
        public Object addNewVLab(labDataObj obj)
        {
            return FormRepository.addNewVLab(obj.Name,obj.Type);
        }

        [HttpPost]
        public Object addNewHisLab(labDataObj obj)
        {
            return FormRepository.addNewHisLab(obj.Name, obj.Type);
        }

        [HttpPost]
        public Object addNewCLab(labDataObj obj)
        {
            return FormRepository.addNewCLab(obj.Name, obj.Type);
        }

        /// <summary>
        /// List actions take no input and return the whole list under a per-list key, here
        /// data.rosList.
        /// </summary>
        [HttpGet]
        public Object getRosList()
        {
            return FormRepository.getRosList();
        }

        [HttpPost]
        public Object updateRos(toUpdate obj)
        {
            // ToBeUpdated is the row id and goes into the repository's oName parameter;
            // UpdatedName becomes nName.
            return FormRepository.updateRos(obj.ToBeUpdated, obj.UpdatedName);
        }

        [HttpPost]
        public Object removeROS(toUpdate obj)
        {
            // The remove actions pass ToBeUpdated as the id to delete, and UpdatedName is not
            // read.
            return FormRepository.deleteRos(obj.ToBeUpdated);
        }

        [HttpPost]
        public Object removePMH(toUpdate obj)
        {
            return FormRepository.deletePMH(obj.ToBeUpdated);
        }

        [HttpPost]
        public Object removeHLab(toUpdate obj)
        {
            return FormRepository.deleteHLab(obj.ToBeUpdated);
        }

        [HttpPost]
        public Object removeVLab(toUpdate obj)
        {
            return FormRepository.deleteVLab(obj.ToBeUpdated);
        }

        [HttpPost]
        public Object removecLab(toUpdate obj)
        {
            return FormRepository.deleteCLab(obj.ToBeUpdated);
        }

        [HttpPost]
        public Object removeHMed(toUpdate obj)
        {
            return FormRepository.deleteHMed(obj.ToBeUpdated);
        }

        [HttpPost]
        public Object removeVMed(toUpdate obj)
        {
            return FormRepository.deleteVMed(obj.ToBeUpdated);
        }

        [HttpPost]
        public Object removeCMed(toUpdate obj)
        {
            return FormRepository.deleteCMed(obj.ToBeUpdated);
        }

        [HttpGet]
        public Object getPMHList()
        {
            return FormRepository.getPMHList();
        }

        [HttpPost]
        public Object updatePMH(toUpdate obj)
        {
            return FormRepository.updatePMH(obj.ToBeUpdated, obj.UpdatedName);
        }

        [HttpGet]
        public Object getVMedsList()
        {
            return FormRepository.getVMedsList();
        }

        [HttpGet]
        public Object getHMedsList()
        {
            return FormRepository.getHMedsList();
        }

        [HttpGet]
        public Object getCMedsList()
        {
            return FormRepository.getCMedsList();
        }

        /// <summary>
        /// The medication renames follow the same id-then-name mapping as updateRos.
        /// </summary>
        [HttpPost]
        public Object updateVMed(toUpdate obj)
        {
            return FormRepository.updateVMed(obj.ToBeUpdated, obj.UpdatedName);
        }

        [HttpPost]
        public Object updateHMed(toUpdate obj)
        {
            return FormRepository.updateHMed(obj.ToBeUpdated, obj.UpdatedName);
        }

        [HttpPost]
        public Object updateCMed(toUpdate obj)
        {
            return FormRepository.updateCMed(obj.ToBeUpdated, obj.UpdatedName);
        }

        [HttpGet]
        public Object getVLabList()
        {
            return FormRepository.getVLabList();
        }

        [HttpGet]
        public Object getHLabList()
        {
            return FormRepository.getHLabList();
        }

        [HttpGet]
        public Object getCLabList()
        {
            return FormRepository.getCLabList();
        }

        /// <summary>
        /// Lab renames add UpdatedType as the third argument, so one call carries the id, new name
        /// and new type.
        /// </summary>
        [HttpPost]
        public Object updateVLab(toUpdateLab obj)
        {
            return FormRepository.updateVLab(obj.ToBeUpdated, obj.UpdatedName,obj.UpdatedType);
        }

        [HttpPost]
        public Object updateHLab(toUpdateLab obj)
        {
            return FormRepository.updateHLab(obj.ToBeUpdated, obj.UpdatedName, obj.UpdatedType);
        }

        [HttpPost]
        public Object updateCLab(toUpdateLab obj)
        {
            return FormRepository.updateCLab(obj.ToBeUpdated, obj.UpdatedName, obj.UpdatedType);
        }
        #endregion
    }
}
