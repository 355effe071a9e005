/*
 * Hands out one Database object, resolved once from the Enterprise Library container's
 * configuration and then shared by every factory instance and every caller for the life of the
 * process.
 */
using System;
using System.ServiceModel;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace DalvaTra.DataAccess
{
    public class DatabaseFactory
    {
        private static volatile Database _instance;

        private static object _syncRoot = new Object();

        /// <summary>
        /// The function creates database instance of db
        /// </summary>
        /// <returns></returns>

        public Database GetDatabaseInstance()
        {
            return GetDbInstance();
        }


        /// <summary>
        /// Function to get Database instance
        /// </summary>
        /// <returns></returns>
        private static Database GetDbInstance()
        {
            if (_instance == null)
            {
                lock (_syncRoot)
                {
                    // This is double-checked locking. The outer test skips the lock once the
                    // instance is set, and this inner test stops two threads that both saw null
                    // from resolving it twice. Volatile makes the published reference visible to
                    // other threads.
                    if (_instance == null)
                    {
                        _instance = EnterpriseLibraryContainer.Current
                        .GetInstance<Database>();

                    }
                }
            }
            return _instance;
        }
    }

   
}
