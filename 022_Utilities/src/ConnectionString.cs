/*
 * Builds Entity Framework connection strings for SQL Server from a host, catalog, user and
 * password. The parameterless overload reads these four values from the "DefaultConnection" entry
 * in the application configuration, while the other overload takes them as arguments. Both
 * overloads then apply the same fixed SQL settings and wrap the result with the SqlClient provider
 * and the Model1 metadata resources.
 */
using System;
using System.Configuration;
using System.Data.EntityClient;
using System.Data.SqlClient;
using System.Linq;

namespace Utilities
{
    public static class ConnectionString
    {
        /// <summary>
        /// Get Connection String from the default system connection string
        /// </summary>
        /// <returns>Entity connection string</returns>
        public static String GetConnectionString()
        {
            // read the default sql connection string
            SqlConnectionStringBuilder sqlbuilder = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["DefaultConnection"].ToString());

            // Only these four values are carried over, so any other settings in DefaultConnection
            // are dropped and replaced by the fixed ones below.
            String hostname = sqlbuilder.DataSource;
            String dbname = sqlbuilder.InitialCatalog;
            String username = sqlbuilder.UserID;
            String psw = sqlbuilder.Password;

            // create sql connection string
            SqlConnectionStringBuilder sqlbuilder1 = new SqlConnectionStringBuilder();
            sqlbuilder1.DataSource = hostname;
            sqlbuilder1.InitialCatalog = dbname;
            sqlbuilder1.PersistSecurityInfo = true;
            // SQL Server login is used instead of Windows authentication, so the UserID and
            // Password set below are what authenticate.
            sqlbuilder1.IntegratedSecurity = false;
            // Lets more than one reader stay open on the same connection at a time.
            sqlbuilder1.MultipleActiveResultSets = true;
            sqlbuilder1.UserID = username;
            sqlbuilder1.Password = psw;


            // create entity from sql
            EntityConnectionStringBuilder entitybuilder = new EntityConnectionStringBuilder();
            entitybuilder.Provider = "System.Data.SqlClient";
            entitybuilder.ProviderConnectionString = sqlbuilder1.ConnectionString;
            entitybuilder.Metadata = "res://*/Model1.csdl|res://*/Model1.ssdl|res://*/Model1.msl";

            // The SQL string is embedded as a quoted "provider connection string" value next to
            // metadata and provider.
            return entitybuilder.ConnectionString;
            
        }

        /// <summary>
        /// Get Connection String parameterized
        /// </summary>
        /// <param name="host">Host Name</param>
        /// <param name="catalog">Catalog Name</param>
        /// <param name="user">User Name</param>
        /// <param name="pass">Password</param>
        /// <returns>Entity connection string</returns>
        public static String GetConnectionString(String host, String catalog, String user, String pass)
        {
            // create sql connection string
            SqlConnectionStringBuilder sqlbuilder = new SqlConnectionStringBuilder();
            sqlbuilder.DataSource = host;
            sqlbuilder.InitialCatalog = catalog;
            sqlbuilder.PersistSecurityInfo = true;
            sqlbuilder.IntegratedSecurity = false;
            sqlbuilder.MultipleActiveResultSets = true;
            sqlbuilder.UserID = user;
            sqlbuilder.Password = pass;


            // create entity from sql
            EntityConnectionStringBuilder entitybuilder = new EntityConnectionStringBuilder();
            entitybuilder.Provider = "System.Data.SqlClient";
            entitybuilder.ProviderConnectionString = sqlbuilder.ConnectionString;
            entitybuilder.Metadata = "res://*/Model1.csdl|res://*/Model1.ssdl|res://*/Model1.msl";

            return entitybuilder.ConnectionString;

        }


    }
}
