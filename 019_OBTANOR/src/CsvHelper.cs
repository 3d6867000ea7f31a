/*
 * Loads a delimited text file fully into memory and serves its records by ID. InitConnection reads
 * every line as Windows-1252 and hands each one to the caller's splitter. It files the resulting
 * fields under the value in the ID column. GetAllRecords and GetOneRecord work only on that
 * dictionary and pass records out through callbacks. CloseConnection drops the dictionary, and
 * IsReady and IsClosed test for exactly that.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;

namespace OBTANOR
{
    public class CsvHelper
    {
        #region Properties

        /// <summary>
        /// Records keyed by the value in the ID column; null means nothing is loaded.
        /// </summary>
        Dictionary<string, string[]> m_csvRecords;

        private int m_fldPrsId;
        private string[] m_fldNames;

        public bool IsClosed { get => (m_csvRecords == null); }
        public bool IsReady { get => (m_csvRecords != null); }

        #endregion

        #region Public methods

        public int InitConnection(string filePath, int fldPrsId, string[] fldNames, bool hasHeader, Func<string, string[]> getFields)
        {
            // Create a Dictionary
            m_csvRecords = null;
            m_csvRecords = new Dictionary<string, string[]>();
            m_fldPrsId = fldPrsId;
            m_fldNames = fldNames;

            // Read each record, put each record into a Dictionary
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            // Registering the code-pages provider first makes Windows-1252 available to
            // GetEncoding.
            string[] records = File.ReadAllLines(filePath, Encoding.GetEncoding("Windows-1252"));
            string[] fields = null;
            for (int i = 0; i < records.Length; i++)
            {
                // The splitter also runs on the header line; only the storing below is skipped for
                // it.
                fields = getFields(records[i]);
                if (i > 0 || !hasHeader)
                {
                    var key = fields[m_fldPrsId];
                    // Dictionary.Add throws on a repeated ID, and such an exception reaches the
                    // caller instead of a -1 result.
                    m_csvRecords.Add(key, fields);
                }
            }
            return IsReady ? 0 : -1;
        }

        public void CloseConnection()
        {
            m_csvRecords = null;
        }

        public void GetAllRecords(Action<string[]> recAction, Func<string[], string[]> getFields, Func<string[], string, bool> chkInclude, string mitExcludes)
        {
            if (IsReady)
            {
                // A null or empty exclude list keeps every record without calling the filter.
                bool noSkip = String.IsNullOrEmpty(mitExcludes);
                foreach (var fields in m_csvRecords.Values)
                {
                    if (noSkip || chkInclude(fields, mitExcludes))
                    {
                        recAction(getFields(fields));
                    }
                }
            }
        }

        public void GetOneRecord(string prsId, bool withNames, Action<string[], string[]> recAction)
        {
            string[] item = null;
            // withNames is not consulted, so the stored field names go with every hit. An unknown
            // ID calls nothing. Callers check IsReady first, because the dictionary is null after
            // CloseConnection.
            if (m_csvRecords.TryGetValue(prsId, out item))
            {
                recAction(item, m_fldNames);
            }
        }


        #endregion
    }
}
