/*
 * Runs SQL text against a SQL Server database through OLE DB, returning a filled DataSet for
 * queries or nothing for action statements, and can also dump a query result to an XML file plus
 * schema. Every method first calls makeConnection, which replaces the shared connection field with
 * a fresh OleDbConnection built from the connection string, then opens it. The DataSet and XML
 * paths close the connection in a finally block, so their results are disconnected. The
 * reader-returning paths instead leave the connection open until the caller closes the reader. The
 * public entry point executeQuery picks the path from the KOfQ value.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Jalterio.Meltetec.DataAccess.DataManager
{
    /// <summary>
    /// Question types
    /// </summary>
    public enum KOfQ
    {
        SQLSELECT_DATASET = 0,
        SQLOPERATION_NULL = 1,
        // Noms employés par la couche DataAccess : ceux qui servent à des SELECT rendent le DataSet.
        Query = SQLSELECT_DATASET,
        SELECT = SQLSELECT_DATASET,
        DataSetType = SQLSELECT_DATASET,
        kDataSet = SQLSELECT_DATASET,
        OneScalar = SQLSELECT_DATASET,
        WithoutModification = SQLSELECT_DATASET,
        /// <summary>
        /// One and AnyQ share value 1 with SQLOPERATION_NULL, so executeQuery routes them to the
        /// non-returning path; every other alias equals 0 and gets a DataSet.
        /// </summary>
        One = SQLOPERATION_NULL,
        AnyQ = SQLOPERATION_NULL
    }

    public class DBTool
    {
        #region Attributs

        /// <summary>
        /// Built once per instance when the field is initialised, pointing at the named instance
        /// PGIGAZEL on the local machine. For example, with COMPUTERNAME set to HOST1 the source
        /// becomes HOST1\PGIGAZEL. If the variable is unset, concatenation treats null as empty,
        /// giving \PGIGAZEL.
        /// </summary>
        private string connectionString = "Provider=SQLOLEDB;" +
                                          "Data Source=" +
                                          System.Environment.GetEnvironmentVariable("COMPUTERNAME")
                                          + "\\PGIGAZEL;" +
                                          "Initial Catalog=Meltetec;" +
                                          "User Id=sa;" +
                                          "Password=<password>;";
        /// <summary>
        /// Overwritten by every call to makeConnection, so each operation works on its own new
        /// connection object rather than a reused one.
        /// </summary>
        private OleDbConnection connection;

        #endregion

        #region Accessors

        public string ConnectionString
        {
            get { return connectionString; }
        }

        #endregion

        #region Private methods

        //Instanciate connection object
        private void makeConnection()
        {
            try
            {
                // The constructor only parses the string and does not open the connection; callers
                // must call Open afterwards.
                connection = new OleDbConnection(connectionString);
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        //This method executes an select query (select) which returns a DataSet
        private DataSet executeSelectQuery(string sql)
        {
            makeConnection();
            DataSet ds = null;
            try
            {
                connection.Open();
                OleDbCommand cmd = new OleDbCommand(sql, connection);
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                dataAdapter.SelectCommand = cmd;
                ds = new DataSet();
                // Fill adds one table per result set, named Table, Table1 and so on. Because the
                // finally block closes the connection, the returned DataSet holds copies of the
                // rows and needs no open connection.
                dataAdapter.Fill(ds);
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                connection.Close();
            }
            return ds;
        }

        //This method executes a select query (select) which returns a DataAdapter
        private OleDbDataAdapter executeDataAdapterQuery(string sql)
        {
            makeConnection();
            connection.Open();
            OleDbDataAdapter dataAdapter = null;
            try
            {
                OleDbCommand cmd = new OleDbCommand(sql, connection);
                dataAdapter = new OleDbDataAdapter();
                dataAdapter.SelectCommand = cmd;
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                connection.Close();
            }
            return dataAdapter;
        }

        //This method executes an action query which doesn't returns any data
        private void executeOperationQuery(string sql)
        {
            makeConnection();
            OleDbCommand cmd = new OleDbCommand(sql, connection);
            try
            {
                connection.Open();
                // The affected-row count from ExecuteNonQuery is discarded, so callers cannot tell
                // whether any rows changed.
                cmd.ExecuteNonQuery();
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                connection.Close();
            }
        }

        //This method executes an select query (select) which returns a DataReader
        private OleDbDataReader executeDataReaderQuery(string sql)
        {
            makeConnection();
            connection.Open();
            OleDbDataReader datareader = null;
            try
            {
                OleDbCommand cmd = new OleDbCommand(sql, connection);
                // CloseConnection ties the connection's lifetime to the reader: the caller owns
                // the reader and must close or dispose it, which also closes the connection.
                datareader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (OleDbException e)
            {
                throw e;
            }
            return datareader;
        }


        //  This methode executes a stored procedure
        private OleDbDataReader executeStoredQuery(string sql)
        {
            makeConnection();
            connection.Open();
            OleDbDataReader datareader = null;
            try
            {
                OleDbCommand cmd = new OleDbCommand(sql, connection);
                // With StoredProcedure, the sql argument is treated as the procedure name rather
                // than a full statement.
                cmd.CommandType = CommandType.StoredProcedure;
                datareader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (System.Exception e)
            {
                throw e;
            }
            return datareader;
        }


        #endregion

        #region Public methods

        //This method creates an XML file
        public void CreateXmlFile(string sql, string xmlFileName, string schemaFileName)
        {
            makeConnection();
            connection.Open();
            try
            {
                OleDbCommand cmd = new OleDbCommand(sql, connection);
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter();
                dataAdapter.SelectCommand = cmd;
                DataSet ds = new DataSet();
                dataAdapter.Fill(ds);
                // The schema is written before the data, so both files describe the same filled
                // DataSet. Either write overwrites an existing file of that name.
                ds.WriteXmlSchema(schemaFileName);
                ds.WriteXml(xmlFileName);
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                connection.Close();
            }
        }

        public object executeQuery(string sql, KOfQ KOfQ)
        {
            object result = null;
            // Only the two underlying values are handled. An integer cast to KOfQ that matches
            // neither runs nothing and returns null, just as the action path does.
            switch (KOfQ)
            {

                case KOfQ.SQLOPERATION_NULL:
                    executeOperationQuery(sql);
                    break;
                case KOfQ.SQLSELECT_DATASET:
                    result = executeSelectQuery(sql);
                    break;
            }
            return result;
        }

        #endregion
    }
}
