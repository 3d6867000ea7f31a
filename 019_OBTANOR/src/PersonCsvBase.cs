/*
 * COM-visible base for address sources that keep one text file in memory, implementing the
 * IAlrinorAdress calls on top of CsvHelper. Subclasses supply the file name, the ID column and an
 * enum whose member names label the columns. They also supply three hooks: split a line, pick the
 * browse columns and decide exclusions. AdrInit loads the file from the given directory, and
 * AdrSelect or AdrReadByID puts one person into CurPersonRec. AdrGetAddresse reads from that
 * person until the next lookup or AdrClose clears it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

using System.Windows;

namespace OBTANOR
{
    [ComVisible(true)]
    [Guid("E19871D8-55BF-4536-9D6E-795B43DD18EA")]
    public abstract class PersonCsvBase : IAlrinorAdress, IDisposable
    {
        #region Definitions

        protected enum eBrw
        {
            /// <summary>
            /// Order of the browse columns, matching the indices PrsRecBrw reads.
            /// </summary>
            PersonId = 0, LastName, FirstName, Zip, City, Birthdate, Unit, Division,
        }

        #endregion

        #region Constants

        private const int cALRINOR_ERROR = -1;
        private const int cALRINOR_SUCCESS = 0;

        #endregion

        #region Properties

        private bool m_disposed;
        /// <summary>
        /// Created by the first AdrInit that finds the file and set back to null by ShutData.
        /// </summary>
        private CsvHelper m_csv;
        private string m_fileName;
        private int m_fldPrsId;
        private string[] m_fldNames;
        private bool m_hasHeader;

        public bool IsClosed { get => (m_csv?.IsClosed ?? true); }
        public bool IsReady { get => (m_csv?.IsReady ?? false); }

        public List<PrsRecBrw> LstPersonBrw { get; private set; } = new List<PrsRecBrw>();

        private PrsRecCur CurPersonRec { get; set; } = new PrsRecCur();

        #endregion

        #region Constructor and Destruction

        public PersonCsvBase(string fileName, int fldPrsId, Type fldType, bool hasHeader)
        {
            m_fileName = fileName;
            m_fldPrsId = fldPrsId;
            // Enum.GetNames lists members by value, so with subclass enums numbered 0, 1, 2 and
            // on, the name at position i labels column i. PrsRecCur later matches these names to
            // EFld.
            m_fldNames = Enum.GetNames(fldType);
            m_hasHeader = hasHeader;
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

        /// <summary>
        /// cfgString: Path, in dem die Datendateien liegen.
        /// </summary>
        protected virtual int InitData(string cfgString)
        {
            if (IsClosed)
            {
                // The file is looked up in the directory given as the configuration string. A
                // missing file, or one already loaded, gives -1 without touching the current
                // state.
                string cnStr = Path.Combine(cfgString, m_fileName);
                if (File.Exists(cnStr))
                {
                    m_csv = m_csv ?? new CsvHelper();
                    return m_csv.InitConnection(cnStr, m_fldPrsId, m_fldNames, m_hasHeader, fields => ReadAllFields(fields));
                }
            }
            return cALRINOR_ERROR;
        }

        protected virtual int ShutData()
        {
            // Löschen der Datensätze
            CurPersonRec.Invalidate();

            // Schliessen der Datenbank-Verbindung
            m_csv?.CloseConnection();
            m_csv = null;

            return cALRINOR_SUCCESS;
        }

        protected virtual int ShowBrowser(string prsId)
        {
            if (IsReady)
            {
                string curSel = null;
                string mitExcludes = null;
                // A leading '*' means preselect: *42 lists every record with 42 selected. Any
                // other value, such as 5|7|, is an exclude list that leaves out 5 and 7.
                if (prsId?.Length > 0 && prsId.StartsWith("*")) curSel = prsId.Substring(1);
                else mitExcludes = prsId;

                // The previous person is dropped before the dialog opens, so a cancelled dialog
                // leaves no record current.
                CurPersonRec.Invalidate();

                LstPersonBrw.Clear();
                m_csv.GetAllRecords(result =>
                {
                    LstPersonBrw.Add(new PrsRecBrw(result));
                },
                    fields => GetBrwFields(fields), CheckInclude, mitExcludes);
                // Null when the dialog was cancelled, which FindPerson turns into -1.
                string selId = DlgPersonBrw.ShowModal(LstPersonBrw, curSel);

                return FindPerson(selId);
            }
            return cALRINOR_ERROR;
        }

        protected virtual int FindPerson(string prsId)
        {
            if (IsReady)
            {
                CurPersonRec.Invalidate();
                if (prsId?.Length > 0)
                {
                    // Field names are requested only until a mapping exists, but CsvHelper
                    // supplies them every time and PrsRecCur rebuilds the mapping whenever names
                    // arrive.
                    m_csv.GetOneRecord(prsId, !CurPersonRec.IsInit, (result, names) =>
                    {
                        CurPersonRec.Populate(result, names);
                    });
                }
            }
            // Without a hit the record stays invalidated, so an unknown or empty ID gives -1.
            return (CurPersonRec.IsValid ? cALRINOR_SUCCESS : cALRINOR_ERROR);
        }

        protected virtual string ProvideValue(int fldId)
        {
            string val = string.Empty;
            if (IsReady && CurPersonRec.IsValid)
            {
                try
                {
                    // A field number that is not mapped gives "". One out of range throws, and the
                    // catch turns that into an empty string.
                    EFld fld = (EFld)Enum.ToObject(typeof(EFld), fldId);
                    val = CurPersonRec.GetValue(fld);
                }
                catch { }
            }
            return val;
        }

        /// <summary>
        /// Splits one file line into fields; CsvHelper calls it for every line, the header
        /// included.
        /// </summary>
        protected abstract string[] ReadAllFields(string csvLine);

        /// <summary>
        /// Liefert die für die Browser-Ansicht nötigen Felder.
        /// -> PersonId, LastName, FirstName, Zip, City, Birthdate, Unit, Division
        /// </summary>
        /// <param name="csvFields">Vollständige Liste der Personaldaten</param>
        /// <returns>Liste der aus "csvFields" zu übernehmenden Felder</returns>
        protected abstract string[] GetBrwFields(string[] csvFields);

        /// <summary>
        /// Returns true to keep the record in the browse list; called only when the exclude list is
        /// non-empty.
        /// </summary>
        protected abstract bool CheckInclude(string[] csvFields, string mitExcludes);

        #endregion
    }
}
