/*
 * Loads personnel records and wage-line values from an ALRINOR data source into in-memory
 * dictionaries, then answers lookups against that snapshot. Login must run first; Fetch then reads
 * the group, department and language tables and the person records, and finally the value rows,
 * which depend on the person maps built by FetchMit, before closing the connection. Afterwards
 * GetPrsId walks persons in numeric id order, GetMitVal returns one person field and GetLblVal
 * sums values over a period range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LohnXTDataLib;

namespace PersonData {
	class AlrinorXlsMan {
		const int cTRUE = 1;
		const int cFALSE = 0;

		// actual ALRINOR data provider
		Login m_alrinorLogin;
		/// <summary>
		/// Also sets the highest valid period in GetLblVal: 12 when true, 17 otherwise.
		/// </summary>
		bool m_useMt;

		// take note of mapping container
		Dictionary<string, string> m_grpData = new Dictionary<string, string>();
		Dictionary<string, string> m_abtData = new Dictionary<string, string>();
		Dictionary<string, string> m_lngData = new Dictionary<string, string>();

		// (pre-)Fetched working set
		Dictionary<string, string> m_mapMitNr = new Dictionary<string, string>();
		Dictionary<string, AlrinorXlsMit> m_mitData = new Dictionary<string, AlrinorXlsMit>();
		Dictionary<string, AlrinorXlsLbl> m_lblData = new Dictionary<string, AlrinorXlsLbl>();

		/// <summary>
		/// Person ids sorted as integers; null until FetchMit has run.
		/// </summary>
		List<string> m_prsOrder;

		// interop wrappers
		internal int Login(string dataPath, int useMt) {
			m_useMt = useMt != cFALSE;
			// The sign of the returned key reports the outcome: 4711 on success, -4711 on failure
			// or exception.
			int rndKey = new Random().Next(1001, 9999);
			// init
			try {
				m_alrinorLogin = new Login();
				m_alrinorLogin.DataPath = dataPath;
				m_alrinorLogin.Open();
				if (m_alrinorLogin.IsValid != cFALSE) {
					return rndKey;
				}
			} catch {
				m_alrinorLogin?.Close();
			}
			return rndKey * -1;
		}

		internal void Fetch() {
			// Needs Login to have assigned m_alrinorLogin; FetchLbl must follow FetchMit because
			// it resolves rows through m_mapMitNr and m_mitData.
			if (m_alrinorLogin.IsValid == cTRUE) {
				FetchGrp();
				FetchAbt();
				FetchLng();
				FetchMit();
				FetchLbl();

				m_alrinorLogin.Close();
			}
		}

		internal void FetchGrp() {
			// create lookup table with personal group as key 
			TableGrp fieldGrp = new TableGrp();
			fieldGrp.Init();

			// iterate rows
			string grpId = null;
			string grpNm = null;
			bool qryOK = fieldGrp.RecCursor.qryFirst();
			while (qryOK) {
				grpId = fieldGrp.Fields[alrinor_FldGrp.GrpNUMMER];
				grpNm = fieldGrp.Fields[alrinor_FldGrp.GrpTEXT];
				// Dictionary.Add throws if a table holds the same id twice.
				m_grpData.Add(grpId, grpNm);
				qryOK = fieldGrp.RecCursor.qryNext();
			}
		}

		internal void FetchAbt() {
			// create lookup table with department groups as key 
			TableAbt fieldAbt = new TableAbt();
			fieldAbt.Init();

			// iterate rows
			string abtId = null;
			string abtNm = null;
			bool qryOK = fieldAbt.RecCursor.qryFirst();
			while (qryOK) {
				abtId = fieldAbt.Fields[alrinor_FldAbt.AbtNUMMER];
				abtNm = fieldAbt.Fields[alrinor_FldAbt.AbtTEXT];
				m_abtData.Add(abtId, abtNm);
				qryOK = fieldAbt.RecCursor.qryNext();
			}
		}

		internal void FetchLng() {
			// create lookup table with languages as key 
			TableLng fieldLng = new TableLng();
			fieldLng.Init();

			// iterate rows
			string lngId = null;
			string lngNm = null;
			bool qryOK = fieldLng.RecCursor.qryFirst();
			while (qryOK) {
				lngId = fieldLng.Fields[alrinor_FldLng.LngNUMMER];
				lngNm = fieldLng.Fields[alrinor_FldLng.LngTEXT];
				m_lngData.Add(lngId, lngNm);
				qryOK = fieldLng.RecCursor.qryNext();
			}
		}

		internal void FetchMit() {
			AlrinorXlsMit mitProxy = null;
			TableMit fieldMit = new TableMit();
			TableMzu fieldMzu = new TableMzu();
			fieldMit.Init();
			fieldMzu.Init();
			bool qryOK = fieldMit.RecCursor.qryFirst();
			string mitNr = null;
			while (qryOK) {
				mitNr = fieldMit.Fields[alrinor_FldMit.MitNRINTERN];
				// Person rows without a matching supplementary record, or whose proxy is not
				// valid, are left out of every map.
				if (fieldMzu.RecCursor.qrySeekKey(mitNr)) {
					mitProxy = new AlrinorXlsMit(m_useMt, fieldMit.Fields, fieldMzu.Fields);
					if (mitProxy.IsValid) { 
						// map internal prs InternalNo vs PersonalID
						m_mapMitNr.Add(mitProxy.MitKey, mitProxy.PersonId);
						// map all personal grp internal data
						m_mitData.Add(mitProxy.PersonId, mitProxy);
					}
				}
				qryOK = fieldMit.RecCursor.qryNext();
			}
			// sort (key)s
			m_prsOrder = m_mitData.Keys.OrderBy(x => Convert.ToInt32(x)).ToList();
		}


		internal void FetchLbl() {
			AlrinorXlsMit mitProxy = null;
			AlrinorXlsLbl lblLarge = null;
			AlrinorXlsVal lblProxy = null;
			string currMitKey = null;
			string currPrsNr = null;
			TableLbl fieldLbl = new TableLbl();
			fieldLbl.Init();
			// iterate rows
			bool qryOK = fieldLbl.RecCursor.qryFirst();
			while (qryOK) {
				currMitKey = fieldLbl.Fields[alrinor_FldLbl.LblMITKEY];				
				// in doubt fetch NEW
				if (mitProxy == null || mitProxy.MitKey != currMitKey) { 
					mitProxy = null;
					if (m_mapMitNr.TryGetValue(currMitKey, out currPrsNr)) {
						m_mitData.TryGetValue(currPrsNr, out mitProxy);
					}
				}
				if (mitProxy != null) { 
					lblProxy = new AlrinorXlsVal(mitProxy.PersonId, mitProxy.PerValid, fieldLbl.Fields);
					// Rows sharing a key are merged into one AlrinorXlsLbl so GetVal sums them.
					if (m_lblData.TryGetValue(lblProxy.Key, out lblLarge)) { 
						lblLarge.AddVal(lblProxy);
					} else {
						lblLarge = new AlrinorXlsLbl(lblProxy);
						m_lblData.Add(lblProxy.Key, lblLarge);
					}
				}
				qryOK = fieldLbl.RecCursor.qryNext();
			}
		}

		/// <summary>
		/// Null or empty input returns the first id, "0" returns the person count as text, and any
		/// other id returns its successor. With order 3, 7, 12: "7" gives "12", while "12" or an
		/// unknown id gives null.
		/// </summary>
		internal string GetPrsId(string lastId) {
			if (lastId?.Length > 0) {
				if (lastId == "0") {
					return m_prsOrder.Count.ToString();
				}
				for (int ix = m_prsOrder.Count - 1, iy = 0; iy < ix; ++iy) {
					if (m_prsOrder[iy] == lastId) { 
						return m_prsOrder[iy + 1];
					}
				}
				return null;
			}
			return m_prsOrder.FirstOrDefault();
		}

		internal string GetMitVal(string prsId, int fldId) {
			// Ids are trimmed before lookup; a person that is not loaded yields null.
			string prsKey = prsId.Trim();
			AlrinorXlsMit mitProxy = null;
			if (!m_mitData.TryGetValue(prsKey, out mitProxy)) { 
				return null;
			}
			PersonField fldKey = PersonField.PersonId;
			try {
				fldKey = (PersonField)Enum.ToObject(typeof(PersonField), fldId);
				if (fldKey == PersonField.Unit) {
					string grpKey = mitProxy.GetVal(fldKey);
					// "000" means no entry and yields an empty string; an unknown code makes the
					// indexer throw, which the catch turns into null.
					if (grpKey != null && grpKey != "000") { 
						return m_grpData?[grpKey];
					}
					return "";
				}
				if (fldKey == PersonField.Division) {
					string abtKey = mitProxy.GetVal(fldKey);
					if (abtKey != null && abtKey != "000") { 
						return m_abtData?[abtKey];
					}
					return "";
				}
				if (fldKey == PersonField.Language) {
					string lngKey = mitProxy.GetVal(fldKey);
					if (lngKey != null) {
						// Language code "000" maps to the fixed text instead of the lookup table.
						if (lngKey == "000") { 
							return "Deutsch";
						}
						return m_lngData?[lngKey];
					}
					return "";
				}
				return mitProxy.GetVal(fldKey);
			} catch {
				// don't care
			}
			return null;
		}

		internal double GetLblVal(string prsId,	string larId, int perFrom, int perTo) {
			string lblKey = prsId + "|" + larId;
			AlrinorXlsLbl valProxy = null;
			int perMax = m_useMt ? 12 : 17;

			// Out-of-range periods return double.MinValue; with m_useMt, 1 to 13 fails while 1 to
			// 12 passes.
			if (perFrom > perTo || perFrom < 1 || perTo > perMax) {
				return double.MinValue;
			}
			if (m_lblData.TryGetValue(lblKey, out valProxy)) { 
				return valProxy.GetVal(perFrom, perTo);
			}
			// A valid range with no stored values counts as zero.
			return 0;
		}
	}
}
