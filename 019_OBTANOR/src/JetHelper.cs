/*
 * Wraps one OLE DB connection to an Access database file through the Jet 4.0 provider and reads
 * person rows from table ADR. InitConnection opens the connection. GetAllRecords streams the
 * browse columns of each row through a filter and a callback. GetOneRecord fetches every column of
 * the row with a given ID, optionally with the column names. Column values are handed out as
 * strings, and CloseConnection closes and drops the connection so that it can be opened again.
 */
using System;

using System.Data;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;

namespace OBTANOR
{
    /// <summary>
    /// Datenbank-Zugriff
    /// </summary>
    public class JetHelper
    {
        #region Constants

        private const string cMdbTable = "ADR";
        /// <summary>
        /// Column order here fixes the array order that PrsRecBrw reads at indices 0 to 7.
        /// </summary>
        private const string cBrwFields = "ID, NAME, VORNAME, PLZ, ORT, GEBURT, GRUPPE, ABTEILUNG";

        #endregion

        #region Properties

        private OleDbConnection m_dbConnection;

        /// <summary>
        /// A connection that was never created counts as closed and not ready.
        /// </summary>
        public bool IsClosed { get => (m_dbConnection?.State != ConnectionState.Open); }
        public bool IsReady { get => (m_dbConnection?.State == ConnectionState.Open); }

        #endregion

        #region Public methods

        public int InitConnection(string fileName)
        {
            string cnStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName + ";Persist Security Info=False";
            try
            {
                // An existing connection object is reused; opening one that is already open
                // throws, which yields -1.
                m_dbConnection = m_dbConnection ?? new OleDbConnection(cnStr);
                m_dbConnection.Open();
            }
            catch { return -1; }
            // Returns -1 if the connection could not be made or opened, otherwise 0.
            return 0;
        }

        public void CloseConnection()
        {
            try
            {
                // Errors while closing are ignored.
                m_dbConnection?.Close();
                m_dbConnection = null;
            }
            catch { }
        }

        public void GetAllRecords(Action<string[]> recAction, Func<OleDbDataReader, string, bool> chkInclude, string mitExcludes)
        {
            string cmdStr = ("SELECT " + cBrwFields + " FROM " + cMdbTable).Trim();
            string[] record = null;
            var dbCommand = new OleDbCommand(cmdStr, m_dbConnection);
            var dbReader = dbCommand.ExecuteReader();
            if (dbReader != null && !dbReader.IsClosed)
            {
                if (dbReader.HasRows)
                {
                    // A null or empty exclude list keeps every row without calling the filter.
                    bool noSkip = String.IsNullOrEmpty(mitExcludes);
                    while (dbReader.Read())
                    {
                        if (noSkip || chkInclude(dbReader, mitExcludes))
                        {
                            record = new string[dbReader.FieldCount];
                            for (int fldNr = 0; fldNr < dbReader.FieldCount; fldNr++)
                            {
                                // Database nulls become empty strings, since DBNull.ToString
                                // returns an empty string.
                                record[fldNr] = dbReader.GetValue(fldNr)?.ToString() ?? string.Empty;
                            }
                            recAction(record);
                        }
                    }
                }
                dbReader.Close();
            }
        }

        public void GetOneRecord(string prsId, bool withNames, Action<string[], string[]> recAction)
        {
            string condStr = "ID = ?";
            string cmdStr = ("SELECT * FROM " + cMdbTable + " WHERE (" + condStr + ")").Trim();
            string[] record = null;
            string[] fldNames = null;
            var dbCommand = new OleDbCommand(cmdStr, m_dbConnection);
            // OLE DB binds '?' placeholders by position, so the parameter name is not matched
            // against the query.
            dbCommand.Parameters.AddWithValue("@ID", prsId);
            var dbReader = dbCommand.ExecuteReader();
            if (dbReader != null && !dbReader.IsClosed)
            {
                // Only the first matching row is read; an ID with no row never calls recAction.
                if (dbReader.HasRows && dbReader.Read()) // maximal 1 Zeile erwartet
                {
                    record = new string[dbReader.FieldCount];
                    if (withNames)
                    {
                        // The caller asks for names only while its current record has no field
                        // mapping yet.
                        fldNames = new string[dbReader.FieldCount];
                        for (int fldNr = 0; fldNr < dbReader.FieldCount; fldNr++)
                        {
                            fldNames[fldNr] = dbReader.GetName(fldNr);
                        }
                    }
                    for (int fldNr = 0; fldNr < dbReader.FieldCount; fldNr++)
                    {
                        record[fldNr] = dbReader.GetValue(fldNr)?.ToString() ?? string.Empty;
                    }
                    recAction(record, fldNames);
                }
                dbReader.Close();
            }
        }

        #endregion
    }
}
