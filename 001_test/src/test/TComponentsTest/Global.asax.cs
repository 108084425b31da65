/*
 * Runs App_Data/Users.sql as one command against the LocalSqliteServer connection, built through
 * the provider factory its settings name; the script runs on every start, with no check for an
 * existing store.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.IO;

namespace TComponentsTest
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // 成员资格存储(LocalSqliteServer, App_Data 中)缺少时按 App_Data/Users.sql 创建
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings["LocalSqliteServer"];
            // If that connection string is absent, cs is null and this line throws.
            using (DbConnection conn = DbProviderFactories.GetFactory(cs.ProviderName).CreateConnection())
            {
                conn.ConnectionString = cs.ConnectionString;
                conn.Open();
                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = File.ReadAllText(Server.MapPath("~/App_Data/Users.sql"));
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
