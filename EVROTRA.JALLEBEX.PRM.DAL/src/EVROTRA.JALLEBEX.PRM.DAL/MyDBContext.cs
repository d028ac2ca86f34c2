/*
 * Entity Framework DbContext that exposes one set per doctor, patient, test, view and prescription
 * entity type for querying and saving. Its connection comes from the same "MainDBConnectionString"
 * config entry that DatabaseHelper reads.
 */
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using EVROTRA.JALLEBEX.PRM.Entities;

namespace EVROTRA.JALLEBEX.PRM.DAL
{
    public class MyDBContext : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework require this entry in the application config
        /// file; if it is missing, using the context throws instead of falling back to a database
        /// created by convention.
        /// </summary>
        public MyDBContext()
            : base("name=MainDBConnectionString")
        {
        }

        /// <summary>
        /// By default, Entity Framework maps each set to a table named after the entity type,
        /// pluralized, not after the property name.
        /// </summary>
        public DbSet<DocGenInfo> docGenInfo { get; set; }
        public DbSet<DocDesiInfo> docDesiInfo { get; set; }
        public DbSet<DocQuaInfo> docQuaInfo { get; set; }
        public DbSet<DocPatTrack> docPatTrack { get; set; }
        public DbSet<PatDiseaseInfo> patDiseaseInfo { get; set; }
        public DbSet<PatGeneralHistory> patGeneralHistory { get; set; }
        public DbSet<PatGenInfo> patGenInfo { get; set; }
        public DbSet<patJointInfo> patJointInfo { get; set; }
        public DbSet<PatLabInfo> patLabInfo { get; set; }
        public DbSet<PatMedicineInfo> patMedicineInfo { get; set; }
        public DbSet<PatPMH_Info> patPMH_Info { get; set; }
        public DbSet<PatRosInfo> patRosInfo { get; set; }
        public DbSet<PatUniqueHistory> patUniqueHistory { get; set; }
        public DbSet<PatVisitHistory> patVisitHistory { get; set; }
        public DbSet<TestAsdas> testAsdas { get; set; }
        public DbSet<TestDapsa> testDapsa { get; set; }
        public DbSet<TestSdai> testSdai { get; set; }
        public DbSet<TestSle> testSle { get; set; }
        public DbSet<testBasdai> testBasdai { get; set; }
        /// <summary>
        /// The View-named types are still ordinary DbSets, so each type needs a key and is tracked
        /// like any table entity.
        /// </summary>
        public DbSet<ViewCommonLab> viewCommonLab { get; set; }
        public DbSet<ViewCommonMed> viewCommonMed { get; set; }
        public DbSet<ViewHistoryLab> viewHistoryLab { get; set; }
        public DbSet<ViewHistoryMed> viewHistoryMed { get; set; }
        public DbSet<ViewPMH> viewPMH { get; set; }
        public DbSet<ViewRos> viewRos { get; set; }
        public DbSet<ViewVisitLab> viewVisitLab { get; set; }
        public DbSet<ViewVisitMed> viewVisitMed { get; set; }
        public DbSet<Prescription> prescription { get; set; }
        public DbSet<viewDisease> viewDisease { get; set; }


    }
}
