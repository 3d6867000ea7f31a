/*
 * Turns spreadsheet cells, each an XTRecord with Row, Col and Value, into table items (XTTblData)
 * and form items (XTFrmData) for several import sheets. Each GroupXTLeg method walks its record
 * list once. The record's row picks the target field, and its column picks a period or entity
 * index, or a left/right form slot. The collected lists go to AddTblList and then AddFrmList. DZ4
 * and FA2 also post a "Kontrolle notwendig" message through AddMsgValue when their table list is
 * non-empty, and FA2 posts a text message for every record.
 */
using System;
using System.Collections.Generic;

using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    #region Excel Item import

    public partial class SteXTImport
    {
        #region Group FiBu Data - DZ4
        /// <summary>
        /// Maps one sheet in which columns 10, 12 and 14 hold three period values (index 0 to 2)
        /// for the dbVariationsAnalysis table, and column 4 holds single form values on rows 46 to
        /// 52. Rows 46 to 52 go through both switches, so a row-46 cell in column 4 becomes a form
        /// item and a row-46 cell in column 12 becomes a table item.
        /// </summary>
        private void GroupXTLeg_DZ4(List<XTRecord> xtItems)
		{
			EDatZHL datZhl = EDatZHL.dbStatisticsDetails;

			List<XTFrmData> APeriod = new List<XTFrmData>();
			XTFrmData PeriodItem = default (XTFrmData);

			XTRecord xtRec = null;

			ETblZHL tblZhl = ETblZHL.dbVariationsAnalysis;
			List<XTTblData> SPeriodY1 = new List<XTTblData>();
			XTTblData SPeriodItem = default (XTTblData);
			// cPer is reset to -1 for every record; -1 means the column is not a period column, so
			// no table item is built for that cell.
			int cPer = -1;

			for (int i = 0; i < xtItems.Count; i++) {
				xtRec = xtItems[i];
				cPer = -1;

				// Example: a record at Row 9, Col 12 gives cPer 1, and the row switch below then
				// builds column2a for period 1.
				switch (xtRec.Col) {
					case 10:
						cPer = 0;
						break;
					case 12:
						cPer = 1;
						break;
					case 14:
						cPer = 2;
						break;

				}

				// Once the column is a period column, an item is always added, even for unmapped
				// rows, which fall to the default case.
				if (cPer > -1) {
					switch (xtRec.Row) {
						case 4:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column1a, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 5:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column1b, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 9:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column2a, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 10:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column2b, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 11:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column3a, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 12:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column3b, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 13:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column4a, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 14:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column4b, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 18:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column5a, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 19:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column5b, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 20:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column6a, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 21:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column7a, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 22:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column7b, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 23:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column8a, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 24:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column8b, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 29:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column11, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 30:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column12, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 46:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column13a, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 47:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column13b, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 48:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column14a, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 49:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column14b, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 50:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column15a, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 51:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column15b, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 52:
							SPeriodItem = new XTTblData(tblZhl, 0, cPer, ECol_CHL_HDZ.column16, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						// Unmapped rows such as 6 or 25 still produce an entry here, and the Add
						// below stores the default value for them.
						default:
							SPeriodItem = default (XTTblData);
							break;
					}

					// SPeriodY1 grows by one for every record in columns 10, 12 or 14, whether or
					// not its row was mapped.
					SPeriodY1.Add(SPeriodItem);
				}

				// Runs for every record, independent of the period switch above, so exactly one
				// entry is added to APeriod per record. APeriod.Count therefore always equals
				// xtItems.Count.
				switch (xtRec.Row) {
					case 46:
						if (xtRec.Col == 4) {
							// Only column 4 counts for these rows; the same row in any other
							// column yields the default form item.
							PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_HDZ.numMergerAccounting, EFrmCol.Single, xtRec.Value, XTValType.String, XTFuncType.None);
						} else {
							PeriodItem = default (XTFrmData);
						}
						break;
					case 47:
						if (xtRec.Col == 4) {
							PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_HDZ.numEmolumentAccounting, EFrmCol.Single, xtRec.Value, XTValType.String, XTFuncType.None);
						} else {
							PeriodItem = default (XTFrmData);
						}
						break;
					case 48:
						if (xtRec.Col == 4) {
							PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_HDZ.numOtherYESAccounting, EFrmCol.Single, xtRec.Value, XTValType.String, XTFuncType.None);
						} else {
							PeriodItem = default (XTFrmData);
						}
						break;
					case 49:
						if (xtRec.Col == 4) {
							PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_HDZ.numPrivateUsageAccounting, EFrmCol.Single, xtRec.Value, XTValType.String, XTFuncType.None);
						} else {
							PeriodItem = default (XTFrmData);
						}
						break;
					case 50:
						if (xtRec.Col == 4) {
							PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_HDZ.numumRevenueAdditionsAccounting, EFrmCol.Single, xtRec.Value, XTValType.String, XTFuncType.None);
						} else {
							PeriodItem = default (XTFrmData);
						}
						break;
					case 51:
						if (xtRec.Col == 4) {
							PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_HDZ.numumDepreciationAccounting, EFrmCol.Single, xtRec.Value, XTValType.String, XTFuncType.None);
						} else {
							PeriodItem = default (XTFrmData);
						}
						break;
					case 52:
						if (xtRec.Col == 4) {
							PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_HDZ.numGiftsAccounting, EFrmCol.Single, xtRec.Value, XTValType.String, XTFuncType.None);
						} else {
							PeriodItem = default (XTFrmData);
						}
						break;
					default:
						PeriodItem = default (XTFrmData);
						break;
				}

				APeriod.Add(PeriodItem);
			}

			// Because unmapped rows in period columns still add default items, any record in
			// columns 10, 12 or 14 raises this message, not only cells that mapped to a field.
			if (SPeriodY1.Count > 0) {
				AddMsgValue("Domizil/gem. Gesellschaften", "- Kontrolle notwendig");
			}

			// The table list is handed over before the form list; every method in this class that
			// has both keeps this order.
			AddTblList(SPeriodY1);
			AddFrmList(APeriod);
		}
        #endregion

        #region Group Verlustspiegel - FA1
        /// <summary>
        /// Fills loss entries for up to five entities from two row bands. Rows 15 to 29 write to
        /// the dtdProvisions table in blocks of four rows, regardless of column. Rows 31 to 49
        /// write to the dbStatistics table in blocks of four rows, and within those the column also
        /// selects the field. Only table items are produced.
        /// </summary>
        private void GroupXTLeg_FA1(List<XTRecord> xtItems)
		{
			XTRecord xtRec = null;
			List<XTTblData> losCol = new List<XTTblData>();
			XTTblData losItem = default (XTTblData);
			int cEmp = -1;
			// eMod is the row's offset inside its four-row block: 0, 1 and 2 select a field, and 3
			// falls to the default case.
			int eMod = -1;

			for (int j = 0; j < xtItems.Count; j++) {
				xtRec = xtItems[j];
				cEmp = -1;

				// First band: the entity index is the number of whole four-row blocks above the
				// row, counted from row 15.
				if (IntegerExt.IsWithin(xtRec.Row, 15, 29)) {
					// Example: Row 20 gives floor(5 / 4.0) = 1 and eMod 20 - 15 - 4 = 1, so
					// column1d of entity 1. Row 22 gives cEmp 1 and eMod 3, which yields a default
					// item. Row 29 gives cEmp 3 and eMod 2.
					cEmp = (int)Math.Floor((xtRec.Row - 15) / 4.0);
					eMod = xtRec.Row - 15 - cEmp * 4;
					// For rows at or above 15 the floor is never negative, so every row in this
					// band reaches the switch.
					if (cEmp > -1) {
						switch (eMod) {
							case 0:
								losItem = new XTTblData(ETblZHL.dtdProvisions, 0, cEmp, ECol_CHL_IKW.column1c, xtRec.Value, XTValType.String, XTFuncType.None, false);
								break;
							case 1:
								losItem = new XTTblData(ETblZHL.dtdProvisions, 0, cEmp, ECol_CHL_IKW.column1d, xtRec.Value, XTValType.String, XTFuncType.None, false);
								break;
							case 2:
								losItem = new XTTblData(ETblZHL.dtdProvisions, 0, cEmp, ECol_CHL_IKW.column1e, xtRec.Value, XTValType.String, XTFuncType.None, false);
								break;
							default:
								losItem = default (XTTblData);
								break;
						}

						// An item is added for every record in the band, including default items
						// for offset-3 rows.
						losCol.Add(losItem);
					}
				}

				// Second band, counted from row 31: Row 40, Col 9 gives floor(9 / 4.0) = 2 and
				// eMod 1, so column1e of entity 2. Row 49 gives cEmp 4, the fifth entity.
				if (IntegerExt.IsWithin(xtRec.Row, 31, 49)) {
					cEmp = (int)Math.Floor((xtRec.Row - 31) / 4.0);
					eMod = xtRec.Row - 31 - cEmp * 4;
					if (cEmp > -1) {
						switch (eMod) {
							case 0:
								// At offset 0 only columns 6 and 9 map to a field. Offsets 1 and 2
								// use columns 9 and 11, so the same column means different fields
								// at different offsets.
								switch (xtRec.Col) {
									case 6:
										losItem = new XTTblData(ETblZHL.dbStatistics, 0, cEmp, ECol_CHL_IKE.column1c, xtRec.Value, XTValType.String, XTFuncType.None, false);
										break;
									case 9:
										losItem = new XTTblData(ETblZHL.dbStatistics, 0, cEmp, ECol_CHL_IKE.column1d, xtRec.Value, XTValType.String, XTFuncType.None, false);
										break;
									default:
										losItem = default (XTTblData);
										break;
								}
								break;
							case 1:
								switch (xtRec.Col) {
									case 9:
										losItem = new XTTblData(ETblZHL.dbStatistics, 0, cEmp, ECol_CHL_IKE.column1e, xtRec.Value, XTValType.String, XTFuncType.None, false);
										break;
									case 11:
										losItem = new XTTblData(ETblZHL.dbStatistics, 0, cEmp, ECol_CHL_IKE.column1f, xtRec.Value, XTValType.String, XTFuncType.None, false);
										break;
									default:
										losItem = default (XTTblData);
										break;
								}
								break;
							case 2:
								switch (xtRec.Col) {
									case 9:
										// Offset-2 values are typed Integer, while offsets 0 and 1
										// in both bands are typed String.
										losItem = new XTTblData(ETblZHL.dbStatistics, 0, cEmp, ECol_CHL_IKE.column1g, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
										break;
									case 11:
										losItem = new XTTblData(ETblZHL.dbStatistics, 0, cEmp, ECol_CHL_IKE.column1h, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
										break;
									default:
										losItem = default (XTTblData);
										break;
								}
								break;
							default:
								losItem = default (XTTblData);
								break;
						}

						// As in the first band, a record with an unmapped column or offset 3 still
						// appends a default item.
						losCol.Add(losItem);
					}
				}
			}

			// Only the table list is passed on; FA1 builds no form items and posts no message.
			AddTblList(losCol);
		}
        #endregion

        #region Group Steuerausscheidung - FA2
        /// <summary>
        /// Reads a sheet whose columns 8, 10, 12 and 14 map to entity indexes 0 to 3 for the
        /// dbCompanyActivity table, on odd rows from 3 to 33. Column 3 on rows 13, 15, 17 and 33
        /// gives single form values. Column 5 on six rows gives text that is reported as a message
        /// rather than stored.
        /// </summary>
        private void GroupXTLeg_FA2(List<XTRecord> xtItems)
		{
			EDatZHL datZhl = EDatZHL.dtdProvisions;

			List<XTFrmData> APeriod = new List<XTFrmData>();
			XTFrmData PeriodItem = default (XTFrmData);

			XTRecord xtRec = null;

			ETblZHL tblZhl = ETblZHL.dbCompanyActivity;
			List<XTTblData> SPeriodY1 = new List<XTTblData>();
			XTTblData SPeriodItem = default (XTTblData);
			int cEmp = -1;
			// Text is reassigned in every branch of the third switch, so it always holds this
			// record's message or null, never a value from an earlier record.
			string Text;
			string TextB;

			for (int m = 0; m < xtItems.Count; m++) {
				xtRec = xtItems[m];
				cEmp = -1;

				switch (xtRec.Col) {
					case 8:
						cEmp = 0;
						break;
					case 10:
						cEmp = 1;
						break;
					case 12:
						cEmp = 2;
						break;
					case 14:
						cEmp = 3;
						break;
				}

				if (cEmp > -1) {
					// Row 3 (column1c) is the only row typed String here; all other mapped rows
					// are Integer. Unmapped rows in these columns still add the default item.
					switch (xtRec.Row) {
						case 3:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column1c, xtRec.Value, XTValType.String, XTFuncType.None, false);
							break;
						case 5:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column2a, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 7:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column2b, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 9:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column2c, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 11:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column2d, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 13:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column2e, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 15:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column2f, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 17:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column2g, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 19:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column2h, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 25:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column2k, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 27:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column2l, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 29:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column2m, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 31:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column2n, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 33:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column2p, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						default:
							SPeriodItem = default (XTTblData);
							break;
					}

					SPeriodY1.Add(SPeriodItem);
				}

				// Independent of the table switch: a row-13 cell in column 3 becomes form column3,
				// while the same row in column 8 becomes table column2e.
				switch (xtRec.Row) {
					case 13:
						if (xtRec.Col == 3) {
							PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_IKA.column3, EFrmCol.Single, xtRec.Value, XTValType.String, XTFuncType.None);
						} else {
							PeriodItem = default (XTFrmData);
						}
						break;
					case 15:
						if (xtRec.Col == 3) {
							PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_IKA.column4, EFrmCol.Single, xtRec.Value, XTValType.String, XTFuncType.None);
						} else {
							PeriodItem = default (XTFrmData);
						}
						break;
					case 17:
						if (xtRec.Col == 3) {
							PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_IKA.column5, EFrmCol.Single, xtRec.Value, XTValType.String, XTFuncType.None);
						} else {
							PeriodItem = default (XTFrmData);
						}
						break;
					case 33:
						if (xtRec.Col == 3) {
							PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_IKA.column9, EFrmCol.Single, xtRec.Value, XTValType.String, XTFuncType.None);
						} else {
							PeriodItem = default (XTFrmData);
						}
						break;
					default:
						PeriodItem = default (XTFrmData);
						break;
				}

				// One entry per record, default when the row and column do not match, so
				// APeriod.Count equals xtItems.Count.
				APeriod.Add(PeriodItem);

				// For rows 5, 7, 9, 25, 27 and 29, a column-5 cell value is appended to a fixed
				// label naming the position. Every other cell leaves Text null.
				switch (xtRec.Row) {
					case 5:
						if (xtRec.Col == 5) {
							Text = "- (gelöscht) Pos 1.a Immobilien, Text > " + xtRec.Value;
						} else {
							Text = null;
						}
						break;
					case 7:
						if (xtRec.Col == 5) {
							Text = "- (gelöscht) Pos 1.a Anlagen/Mobilien, Text > " + xtRec.Value;
						} else {
							Text = null;
						}
						break;
					case 9:
						if (xtRec.Col == 5) {
							Text = "- (gelöscht) Pos 1.a Warenvorräte, Text > " + xtRec.Value;
						} else {
							Text = null;
						}
						break;
					case 25:
						if (xtRec.Col == 5) {
							Text = "- (gelöscht) Pos 1.b Flüssige Mittel, Text > " + xtRec.Value;
						} else {
							Text = null;
						}
						break;
					case 27:
						if (xtRec.Col == 5) {
							Text = "- (gelöscht) Pos 1.b Forderungen, Text > " + xtRec.Value;
						} else {
							Text = null;
						}
						break;
					case 29:
						if (xtRec.Col == 5) {
							Text = "- (gelöscht) Pos 1.b übrige Aktiven, Text      > " + xtRec.Value;
						} else {
							Text = null;
						}
						break;
					default:
						Text = null;
						break;
				}

				TextB = "Ausscheidung Seite 2";

				// Called once for every record, with the same heading and with Text null when no
				// label applies.
				AddMsgValue(TextB, Text);
			}

			// The count includes default items, so any record in columns 8, 10, 12 or 14 raises
			// this message.
			if (SPeriodY1.Count > 0) {
				AddMsgValue("Steuerausscheidung", "- Kontrolle notwendig");
			}

			AddTblList(SPeriodY1);
			AddFrmList(APeriod);
		}
        #endregion

        #region Group Steuerausscheidung - IK/HG Allgemeines - FA3
        /// <summary>
        /// Same column-to-entity scheme as FA2 (columns 8, 10, 12 and 14 map to indexes 0 to 3) and
        /// the same table, but only rows 7, 9, 11 and 19 map to fields. Column 3 on rows 3 and 11
        /// gives form values. No messages are posted.
        /// </summary>
        private void GroupXTLeg_FA3(List<XTRecord> xtItems)
		{
			EDatZHL datZhl = EDatZHL.dtdProvisions;

			List<XTFrmData> APeriod = new List<XTFrmData>();
			XTFrmData PeriodItem = default (XTFrmData);

			XTRecord xtRec = null;

			ETblZHL tblZhl = ETblZHL.dbCompanyActivity;
			List<XTTblData> SPeriodY1 = new List<XTTblData>();
			XTTblData SPeriodItem = default (XTTblData);
			int cEmp = -1;

			for (int n = 0; n < xtItems.Count; n++) {
				xtRec = xtItems[n];
				cEmp = -1;

				switch (xtRec.Col) {
					case 8:
						cEmp = 0;
						break;
					case 10:
						cEmp = 1;
						break;
					case 12:
						cEmp = 2;
						break;
					case 14:
						cEmp = 3;
						break;
				}

				// Unmapped rows in the entity columns still add a default item, so SPeriodY1 has
				// one entry per record in those columns.
				if (cEmp > -1) {
					switch (xtRec.Row) {
						case 7:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column5h, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 9:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column5j, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 11:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column5k, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						case 19:
							SPeriodItem = new XTTblData(tblZhl, 0, cEmp, ECol_CHL_IKA.column6, xtRec.Value, XTValType.Integer, XTFuncType.None, false);
							break;
						default:
							SPeriodItem = default (XTTblData);
							break;
					}

					SPeriodY1.Add(SPeriodItem);
				}

				// Row 11 feeds both switches: column 3 becomes a form item, while columns 8 to 14
				// become column5k table items.
				switch (xtRec.Row) {
					case 3:
						if (xtRec.Col == 3) {
							// This value is passed with type Enum, unlike the String form values
							// elsewhere in this class.
							PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_IKA.numPCConformityLabel, EFrmCol.Single, xtRec.Value, XTValType.Enum, XTFuncType.None);
						} else {
							PeriodItem = default (XTFrmData);
						}
						break;
					case 11:
						if (xtRec.Col == 3) {
							PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_IKA.numPenaltyPaymentAdmin, EFrmCol.Single, xtRec.Value, XTValType.String, XTFuncType.None);
						} else {
							PeriodItem = default (XTFrmData);
						}
						break;
					default:
						PeriodItem = default (XTFrmData);
						break;
				}

				APeriod.Add(PeriodItem);
			}

			AddTblList(SPeriodY1);
			AddFrmList(APeriod);
		}
        #endregion

        #region Group Steuerausscheidung - IK/HG Eröffnung - FA4
        /// <summary>
        /// Builds only form items for rows 3 to 15 (odd rows), each typed Integer. The cell's
        /// column picks the side: column 7 goes to the Left slot, and every other column goes to
        /// Right.
        /// </summary>
        private void GroupXTLeg_FA4(List<XTRecord> xtItems)
		{
			EDatZHL datZhl = EDatZHL.dtdProvisions;

			XTRecord xtRec = null;
			List<XTFrmData> APeriod = new List<XTFrmData>();
			XTFrmData PeriodItem = default (XTFrmData);
			EFrmCol ap = EFrmCol.Null;

			for (int o = 0; o < xtItems.Count; o++) {
				xtRec = xtItems[o];
				// Any column other than 7, including ones outside the form's two value columns, is
				// treated as Right. Example: Row 9, Col 7 gives column1v Left, and Row 9, Col 8
				// gives column1v Right.
				if (xtRec.Col == 7) {
					ap = EFrmCol.Left;
				} else {
					ap = EFrmCol.Right;
				}

				switch (xtRec.Row) {
					case 3:
						PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_IKA.column1s, ap, xtRec.Value, XTValType.Integer, XTFuncType.None);
						break;
					case 5:
						PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_IKA.column1t, ap, xtRec.Value, XTValType.Integer, XTFuncType.None);
						break;
					case 7:
						PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_IKA.column1u, ap, xtRec.Value, XTValType.Integer, XTFuncType.None);
						break;
					case 9:
						PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_IKA.column1v, ap, xtRec.Value, XTValType.Integer, XTFuncType.None);
						break;
					case 11:
						PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_IKA.column2s, ap, xtRec.Value, XTValType.Integer, XTFuncType.None);
						break;
					case 13:
						PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_IKA.column2t, ap, xtRec.Value, XTValType.Integer, XTFuncType.None);
						break;
					case 15:
						PeriodItem = new XTFrmData(datZhl, 0, EFrm_CHL_IKA.numfcConformityLabel, ap, xtRec.Value, XTValType.Integer, XTFuncType.None);
						break;
					// Even rows and rows outside 3 to 15 yield the default item.
					default:
						PeriodItem = default (XTFrmData);
						break;
				}

				// One entry per record, so APeriod.Count equals xtItems.Count.
				APeriod.Add(PeriodItem);
			}

			AddFrmList(APeriod);
		}
        #endregion
    }
    #endregion
}
