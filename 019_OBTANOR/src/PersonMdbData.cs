/*
 * COM-visible IAlrinorAdress implementation over the Access file Adressen.mdb, read through
 * JetHelper. AdrInit opens the database in the given directory. AdrSelect fills the browse list
 * from the database and lets the user pick a person. AdrReadByID loads one person's full row into
 * CurPersonRec, whose field mapping is built from the column names on the first lookup.
 * AdrGetAddresse reads that person's fields until the next lookup or AdrClose clears them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using System.Data;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace OBTANOR
{
    /// <summary>
    /// Schnittstelle der Konkretisierten Zugriffsklasse auf die Datenbank (mdb-File)
    /// </summary>
    [ComVisible(true)]
    [Guid("46E65419-61D5-4BAB-8665-CAFC48DAE685")]
    public class PersonMdbData : IAlrinorAdress, IDisposable
    {
        #region Constants

        private const int cALRINOR_ERROR = -1;
        private const int cALRINOR_SUCCESS = 0;

        #endregion

        #region Properties

        private bool m_disposed;

        public bool IsClosed { get => (m_mdb?.IsClosed ?? true); }
        public bool IsReady { get => (m_mdb?.IsReady ?? false); }

        /// <summary>
        /// Null until AdrInit finds the file; set back to null by ShutData.
        /// </summary>
        JetHelper m_mdb;

        public List<PrsRecBrw> LstPersonBrw { get; private set; } = new List<PrsRecBrw>();

        private PrsRecCur CurPersonRec { get; set; } = new PrsRecCur();

        #endregion

        #region Constructor and Destruction

        public PersonMdbData()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_disposed) return;

            m_disposed = true;
            if (disposing) ShutData();
        }

        #endregion

        #region AlrinorAdressBase (IAlrinorAdress)

        public int AdrInit(string cfgString) => InitData(cfgString);

        public int AdrClose() => ShutData();

        public int AdrSelect(int hWnd, string prsId) => ShowBrowser(prsId);

        public int AdrReadByID(string prsId, int mode) => FindPerson(prsId);

        public string AdrGetAddresse(int fldId) => ProvideValue(fldId);

        #endregion

        #region AlrinorAdressBase

        private int InitData(string cfgString)
        {
            if (IsClosed)
            {
                // The file name is fixed and only its directory comes from the configuration
                // string. An already open connection or a missing file gives -1.
                string cnStr = Path.Combine(cfgString, "Adressen.mdb");
                if (File.Exists(cnStr))
                {
                    m_mdb = m_mdb ?? new JetHelper();
                    return m_mdb.InitConnection(cnStr);
                }
            }
            return cALRINOR_ERROR;
        }

        private int ShutData()
        {
            // Löschen der Datensätze
            CurPersonRec.Invalidate();

            // Schliessen der Datenbank-Verbindung
            m_mdb?.CloseConnection();
            m_mdb = null;

            return cALRINOR_SUCCESS;
        }

        private int ShowBrowser(string prsId)
        {
            if (IsReady)
            {
                string curSel = null;
                string mitExcludes = null;
                // *42 preselects 42 and lists everything; any other value, such as 5|7|, lists
                // every record except 5 and 7.
                if (prsId?.Length > 0 && prsId.StartsWith("*")) curSel = prsId.Substring(1);
                else mitExcludes = prsId;

                CurPersonRec.Invalidate();

                LstPersonBrw.Clear();
                // Each browse row is the eight selected columns, passed to PrsRecBrw in that
                // order.
                m_mdb.GetAllRecords(result =>  LstPersonBrw.Add(new PrsRecBrw(result)),
                    CheckInclude, mitExcludes);
                string selId = DlgPersonBrw.ShowModal(LstPersonBrw, curSel);

                // A cancelled dialog yields null, and FindPerson then returns -1 because the
                // record was already invalidated.
                return FindPerson(selId);
            }
            return cALRINOR_ERROR;
        }

        private int FindPerson(string prsId)
        {
            if (IsReady)
            {
                // Löschen des aktuellen Datensatzes im Puffer
                CurPersonRec.Invalidate();
                if (prsId?.Length > 0)
                {
                    // Column names are fetched only until CurPersonRec has a mapping, so later
                    // lookups reuse the positions found on the first one. Names must be spelled
                    // exactly as in PrsRecCur.BuildMapping to be mapped.
                    m_mdb.GetOneRecord(prsId, !CurPersonRec.IsInit, (result, names) =>
                    {
                        CurPersonRec.Populate(result, names);
                    });
                }
            }
            // An ID with no row never calls Populate, so the record stays invalid and -1 is
            // returned.
            return (CurPersonRec.IsValid ? cALRINOR_SUCCESS : cALRINOR_ERROR);
        }

        private string ProvideValue(int fldId)
        {
            string val = string.Empty;
            if (IsReady && CurPersonRec.IsValid)
            {
                try
                {
                    // An unmapped field number gives "". One out of range throws and is returned as
                    // an empty string.
                    EFld fld = (EFld)Enum.ToObject(typeof(EFld), fldId);
                    val = CurPersonRec.GetValue(fld);
                }
                catch { }
            }
            return val;
        }

        /// <summary>
        /// Finds the ID column by name on each row. With the exclude list 5|7| and an ID of 7, the
        /// search for |7| succeeds in |5|7|, so the row gets false and is skipped.
        /// </summary>
        protected bool CheckInclude(OleDbDataReader dbReader, string mitExcludes)
        {
            string id = null;
            for (int fldNr = 0; fldNr < dbReader.FieldCount; fldNr++)
            {
                if (dbReader.GetName(fldNr) == "ID")
                {
                    id = "|" + (dbReader.GetValue(fldNr)?.ToString() ?? string.Empty) + "|";
                    break;
                }
            }
            // IDs are matched as "|ID|" against the '|'-terminated exclude list. With no ID column,
            // id is null and this line throws.
            return (("|" + mitExcludes).IndexOf(id) < 0);
        }


        #endregion
    }
}
