/*
 * COM-visible, late-bound entry point, suitable for spreadsheet-style callers. It opens payroll
 * data directories and answers person and amount lookups against them. AlrinorLogin normalizes a
 * directory path and creates and fetches an AlrinorXlsMan for it. It then caches the manager in
 * two static dictionaries, shared by every instance in the process, under the positive login id it
 * returned. The other public methods must be called with that id: they resolve it through
 * GetManData and delegate to the manager, returning null or Double.MinValue when the id is
 * unknown.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Runtime.InteropServices;

namespace PersonData
{
    [ComVisible(true)]
    [Guid("3062A62D-7495-491F-8FA3-C4E873893699")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class AlrinorXlsFunc
    {
        // fs - file system info
        private static Dictionary<string, int> fsManPath = null;
        /// <summary>
        /// fsManPath maps a full directory path to its login id, and fsManData maps that id to its
        /// manager. Both are filled together and only after a successful Login and Fetch.
        /// </summary>
        private static Dictionary<int, AlrinorXlsMan> fsManData = null;

        static AlrinorXlsFunc()
        {
            fsManPath = new Dictionary<string, int>();
            fsManData = new Dictionary<int, AlrinorXlsMan>();
        }

        public Int32 AlrinorLogin(string dataPath, Int32 useMonth)
        {
            // The literal "resetAll" is a command rather than a path: it empties both caches and
            // returns 0.
            if (dataPath == "resetAll")
            {
                fsManPath.Clear(); fsManData.Clear();
                return 0;
            }
            DirectoryInfo dirInfo = new DirectoryInfo(dataPath);
            // Using the full path lets relative and absolute spellings of the same directory share
            // one cache entry. A null or empty dataPath throws from DirectoryInfo, which is
            // outside the try block.
            string manPath = dirInfo.FullName;
            AlrinorXlsMan manData = null;
            Int32 loginId = 0;
            // A cached path returns its existing id at once, so useMonth from a later call is
            // ignored for that directory.
            if (fsManPath.TryGetValue(manPath, out loginId)) { return loginId; };
            try {
                manData = new AlrinorXlsMan();
                // Open Masterfile and check readability
                loginId = manData.Login(manPath, useMonth);
                // Non-positive ids from Login are returned to the caller but not cached, so the
                // next call with the same path tries again.
                if (loginId > 0) {
                    // Read period Tables
                    manData.Fetch();
                    fsManPath.Add(manPath, loginId);
                    fsManData.Add(loginId, manData);
                }
                return loginId;
            }
            catch {
                // Any exception from creating, logging in or fetching is reported as -1, which
                // keeps it distinct from the 0 returned by "resetAll".
                return (-1);
            }
        }

        /// <summary>
        /// Returns null when loginId does not resolve to a cached manager; otherwise the result
        /// comes from the manager's GetPrsId for lastId.
        /// </summary>
        public string AlrinorPrsId(Int32 loginId, string lastId) {
            AlrinorXlsMan manData = GetManData(loginId) as AlrinorXlsMan;
            if (manData != null) {
                return manData.GetPrsId(lastId);
            }
            return null;
        }

        public string AlrinorMitVal(Int32 loginId, string prsId, Int32 fldId) {
            AlrinorXlsMan manData = GetManData(loginId) as AlrinorXlsMan;
            if (manData != null) {
                return manData.GetMitVal(prsId, fldId);
            }
            return null;
        }

        public double AlrinorLblVal(Int32 loginId, string prsId, string larId, Int32 perFrom, Int32 perTo) {
            AlrinorXlsMan manData = GetManData(loginId) as AlrinorXlsMan;
            if (manData != null) {
                // prsId and larId are trimmed to match the "prsId|larKey" key built in AlrinorXlsVal;
                // null arguments throw.
                return manData.GetLblVal(prsId.Trim(), larId.Trim(), perFrom, perTo);
            }
            // Double.MinValue marks an unknown loginId, which keeps it distinct from the 0.0 that
            // AlrinorXlsVal.GetVal returns for an empty sum.
            return Double.MinValue;
        }

        /// <summary>
        /// Ids of zero or below are never looked up, and unknown ids leave manData null, so callers
        /// get null in both cases.
        /// </summary>
        private object GetManData(int loginId) {
            AlrinorXlsMan manData = null;
            if (loginId > 0) { fsManData.TryGetValue(loginId, out manData); };
            return manData;
        }
    }

}
