using System;
using System.Data.SqlClient;

namespace GenericDBManipulation
{
    /// <summary>
    /// Runs queries on a SQL Server database
    /// </summary>
    public class DataFetcher
    {
        private string strConnection;

        public DataFetcher(string connectionString)
        {
            strConnection = connectionString;
        }

        /// <summary>
        /// Executes a query as a reader: recordsAffected is 0 when it ran, 1 with errorMessage when it failed
        /// </summary>
        public void ExecuteReader(string query, ref int recordsAffected, ref string errorMessage)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(strConnection))
                {
                    con.Open();
                    new SqlCommand(query, con).ExecuteReader().Close();
                }
                recordsAffected = 0;
            }
            catch (Exception ex)
            {
                recordsAffected = 1;
                errorMessage = ex.Message;
            }
        }
    }
}
