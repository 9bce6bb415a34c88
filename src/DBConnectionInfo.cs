/*
 * Holds the database DSN, user name and password in static fields, so one set of credentials is
 * shared by the whole process; each property reads or writes its field with no checks.
 */
using System;

namespace PreAgentUpgradeChecker
{
    public static class DBConnectionInfo
    {
        static String dbDsn;
        public static String DbDsn
        {
            get
            {
                return dbDsn;
            }
            set
            {
                dbDsn = value;
            }
        }


        static String dbUserName;
        public static String DbUserName
        {
            get
            {
                return dbUserName;
            }
            set
            {
                dbUserName = value;
            }
        }


        static String dbPassword;
        public static String DbPassword
        {
            get
            {
                return dbPassword;
            }
            set
            {
                dbPassword = value;
            }
        }

        /// <summary>
        /// Resets all three values to empty strings rather than null; the controller calls this
        /// each time the database connection page becomes active.
        /// </summary>
        public static void clearDBConnectionInfo()
        {
            DbDsn = "";
            DbUserName = "";
            DbPassword = "";
        }
    }
}
