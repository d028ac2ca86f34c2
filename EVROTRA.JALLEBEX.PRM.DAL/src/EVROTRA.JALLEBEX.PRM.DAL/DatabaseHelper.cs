using System;
using System.Data.Entity;
using System.Configuration;

namespace EVROTRA.JALLEBEX.PRM.DAL
{
    public sealed class DatabaseHelper
    {
        /// <summary>
        /// Volatile so threads reading outside the lock see a fully constructed instance.
        /// </summary>
        private static volatile DatabaseHelper _instance;

        /// <summary>
        /// Gets the Database Connection String for Main Database.
        /// </summary>
        /// <value> The Main Database ConnectionString. </value>
        public string MainDBConnectionString { get; private set; }

        private static readonly Object SyncRoot = new Object();

        private DatabaseHelper()
        {
            // Read once per process, so later config changes are not picked up; a missing entry
            // throws on first Instance access.
            string mainDbConnectionString =
                ConfigurationManager.ConnectionStrings["MainDBConnectionString"].ConnectionString;
            MainDBConnectionString = mainDbConnectionString;

        }
        /// <summary>
        /// Gets the DatabaseHelper Instance.
        /// </summary>
        /// <value> The DatabaseHelper Instance. </value>
                public static DatabaseHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (SyncRoot)
                    {
                        // Checked again inside the lock because another thread may have created
                        // the instance while this one waited.
                        if (_instance == null)
                        {
                            _instance = new DatabaseHelper();
                        }
                    }
                }
                return _instance;
            }
        }





    }
}
