/*
 * Turns cell records (row, column, value) read from fixed sheet layouts into form entries, table
 * entries, and per-person and per-estate objects. Each method walks its record list once and picks
 * cells purely by coordinates; cells at other positions are dropped. GroupXTNat_HTB and
 * GroupXTNat_HBX collect their entries locally and pass them on through AddFrmList and AddTblList
 * only at the end. GroupXTNat_HBX also writes commute data into the income dictionary of one of
 * two persons. GroupXTNat_LSX and GroupXTNat_LEX fill the shared DictEstData, so records that
 * resolve to the same estate index build up one XTLschData between them.
 */
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using System.Collections.Generic;
using System.Linq;


namespace IxmeFen.WuiTaxation
{
	public partial class SteXTImport
	{
		/// <summary>
		/// Reads one form value from row 6 column 2 and a table from rows 11 to 40, where sheet row
		/// r becomes table row r - 11 (row 11 → 0). Notes from column 2 are also gathered so that,
		/// when area values are sparse, they can be joined into one remark entry. Form entries are
		/// passed on before table entries.
		/// </summary>
		private void GroupXTNat_HTB( List<XTRecord> xtItems )
		{
			EDatZHN datZHN = EDatZHN.DAT_ZPS2;
			ETblZHN tblZHN = ETblZHN.TBL_ZPS2_KIN;
			XTRecord rc = null;
			List<XTFrmData> frmList = new List<XTFrmData>();
			List<XTTblData> tblList = new List<XTTblData>();
			XTTblData tblItem = new XTTblData();
			int tblIdx = 0;
			int tblRow = -1;
			// Holds the cleaned note text of column 2, keyed by table row. It is used only to
			// build the remark after the loop.
			DictIntOf<string> list = new DictIntOf<string>();
			// Counts the column-4 records seen, whatever their content. It counts records, not
			// filled-in values.
			int hasValue = 0;
			for ( int rcIdx = 0; rcIdx < xtItems.Count; ++rcIdx )
			{
				rc = xtItems[rcIdx];
				tblRow = -1;
				if ( rc.Row == 6 && rc.Col == 2 )
				{
					frmList.Add( new XTFrmData( datZHN, 0, EFrm_CHN_OWN.INF_PERS_NAME_VORNAME, EFrmCol.COL_B_DATA, rc.Value, XTValType.String ) );
				}
				else
				{
					// Apart from the name cell, only records in the row range accepted by
					// IsWithin(11, 40) go on to the table.
					if ( !rc.Row.IsWithin( 11, 40 ) )
						continue;
					tblRow = rc.Row - 11;
					switch ( rc.Col )
					{
						case 2:
							tblItem = new XTTblData( tblZHN, tblIdx, tblRow, ECol_CHN_OWN.INF_IMGG_NOTIZ, rc.Value, XTValType.String, XTFuncType.None, false );
							// Keying by table row lets the remark be rebuilt in sheet order later,
							// whatever order the records arrive in.
							list.MapValue( tblRow, CleanText( rc.Value ), false );
							break;
						case 3:
							tblItem = new XTTblData( tblZHN, tblIdx, tblRow, ECol_CHN_OWN.INF_IMGG_LOCA, rc.Value, XTValType.String, XTFuncType.None, false );
							break;
						case 4:
							tblItem = new XTTblData( tblZHN, tblIdx, tblRow, ECol_CHN_OWN.INF_IMGG_AREA, rc.Value, XTValType.Integer, XTFuncType.None, false );
							++hasValue;
							break;
					}
					tblList.Add( tblItem );
				}
			}
			// The remark is built only when area records number under a quarter of the notes,
			// using integer percent. Example: 8 notes and 1 area gives 100/8 = 12, below 25, so
			// the remark is built. 4 notes and 1 area gives exactly 25, so it is not.
			if ( list.Count > 0 && ( hasValue == 0 || hasValue * 100 / list.Count < 25 ) )
			{
				List<string> stringList = new List<string>();
				List<int> keyList = list.KeyList;
				// Sorting the keys makes the remark lines follow table-row order.
				keyList.Sort();
				for ( int index = 0; index < keyList.Count; ++index )
					stringList.Add( list.GetValue( keyList[index] ) );
				string str = string.Join( System.Environment.NewLine, (IEnumerable<string>)stringList ).Replace( '\t', ' ' );
				// Two passes shrink a run of four spaces to two and then one. A run of five ends
				// as two, so longer runs are not fully collapsed.
				for ( int i = 0; i < 2; ++i )
					str = str.Replace( "  ", " " );
				// Caption and remark both go to DAT_ZPS3 at index 0 as Direct values, and they are
				// added only together.
				frmList.Add( new XTFrmData( EDatZHN.DAT_ZPS3, 0, EFrm_CHN_INF.TXT_MORE_CAPTION, EFrmCol.COL_B_DATA, "Konvert - Eigene Aufstellung", XTValType.Direct, XTFuncType.None ) );
				frmList.Add( new XTFrmData( EDatZHN.DAT_ZPS3, 0, EFrm_CHN_INF.TXT_MORE_REMARK, EFrmCol.COL_B_DATA, str, XTValType.Direct, XTFuncType.None ) );
			}
			AddFrmList( frmList );
			AddTblList( tblList );
		}

		/// <summary>
		/// Maps one person's sheet into form entries, checkbox flags and up to four commute
		/// records. Those records are then placed into income slots of that person's income
		/// dictionary.
		/// </summary>
		private void GroupXTNat_HBX( List<XTRecord> xtItems, EPrsCol prsIdx )
		{
			XTRecord xtRc = null;
			// prsIdx chooses both the income dictionary and col_B: 0 for COL_B_PRSB, 1 for any
			// other value. Every form entry below carries col_B as its index.
			DictIntOf<XTIncData> prsIncData = prsIdx == EPrsCol.COL_B_PRSB ? DictHEIncP1 : DictHEIncP2;
			string str;
			EDatZHN datZHN = EDatZHN.DAT_ZHN_HBA;
			int col_B = prsIdx == EPrsCol.COL_B_PRSB ? 0 : 1;
			List<XTFrmData> frmList = new List<XTFrmData>();
			XTFrmData xtFrm;
			bool useEmployee = false;
			bool netSalary = false;
			bool isCar = false;
			bool isOwner = false;
			bool isBike = false;
			XTMotData ownerWork1 = new XTMotData();
			XTMotData ownerWork2 = new XTMotData();
			XTMotData ownerFabi1 = new XTMotData();
			XTMotData ownerFabi2 = new XTMotData();
			for ( int index = 0; index < xtItems.Count; ++index )
			{
				xtRc = xtItems[index];
				int row = xtRc.Row;
				int col = xtRc.Col;
				// In rows that have them, columns 19 and 23 feed the same field into COL_C_ADD and
				// COL_D_ADD. Text columns go to COL_B_DATA, and rows 58 to 61 column 24 are read
				// as BoolTrue ticks. Any unmapped cell yields a default XTFrmData.
				switch ( row )
				{
					case 15:
						switch ( col )
						{
							case 13:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_DESC_2, EFrmCol.COL_B_DATA, xtRc.Value, XTValType.String );
								break;
							case 19:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_WORK_DAYS_1, EFrmCol.COL_C_ADD, xtRc.Value, XTValType.Integer );
								break;
							case 23:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_WORK_DAYS_1, EFrmCol.COL_D_ADD, xtRc.Value, XTValType.Integer );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 17:
						switch ( col )
						{
							case 14:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_DESC_3, EFrmCol.COL_B_DATA, xtRc.Value, XTValType.String );
								break;
							case 19:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_WORK_DAYS_2, EFrmCol.COL_C_ADD, xtRc.Value, XTValType.Integer );
								break;
							case 23:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_WORK_DAYS_2, EFrmCol.COL_D_ADD, xtRc.Value, XTValType.Integer );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 22:
						switch ( col )
						{
							case 19:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_EXTRA_KM_MAIN_DAYS, EFrmCol.COL_C_ADD, xtRc.Value, XTValType.Integer );
								break;
							case 23:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_EXTRA_KM_MAIN_DAYS, EFrmCol.COL_D_ADD, xtRc.Value, XTValType.Integer );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 30:
						switch ( col )
						{
							case 14:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_DESC_4, EFrmCol.COL_B_DATA, xtRc.Value, XTValType.String );
								break;
							case 19:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_EXTRA_KM_HB_BASE, EFrmCol.COL_C_ADD, xtRc.Value, XTValType.Integer );
								break;
							case 23:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_EXTRA_KM_HB_BASE, EFrmCol.COL_D_ADD, xtRc.Value, XTValType.Integer );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 32:
						switch ( col )
						{
							case 19:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_YEAR_COUNT, EFrmCol.COL_C_ADD, xtRc.Value, XTValType.Integer );
								break;
							case 23:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_YEAR_COUNT, EFrmCol.COL_D_ADD, xtRc.Value, XTValType.Integer );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 35:
						switch ( col )
						{
							case 8:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_DESC_1, EFrmCol.COL_B_DATA, xtRc.Value, XTValType.String );
								break;
							case 16:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_FACT_WEEKS, EFrmCol.COL_B_DATA, xtRc.Value, XTValType.Integer );
								break;
							case 19:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_EXTRA_KM_HB_COUNT, EFrmCol.COL_C_ADD, xtRc.Value, XTValType.Integer );
								break;
							case 23:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_EXTRA_KM_HB_COUNT, EFrmCol.COL_D_ADD, xtRc.Value, XTValType.Integer );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 37:
						switch ( col )
						{
							case 19:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_EXTRA_FOOD_BASE, EFrmCol.COL_C_ADD, xtRc.Value, XTValType.Integer );
								break;
							case 23:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_EXTRA_FOOD_BASE, EFrmCol.COL_D_ADD, xtRc.Value, XTValType.Integer );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 39:
						switch ( col )
						{
							case 19:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_EXTRA_FOOD_COUNT, EFrmCol.COL_C_ADD, xtRc.Value, XTValType.Integer );
								break;
							case 23:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_EXTRA_FOOD_COUNT, EFrmCol.COL_D_ADD, xtRc.Value, XTValType.Integer );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 41:
						switch ( col )
						{
							case 19:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_EXTRA_ACCOM_BASE, EFrmCol.COL_C_ADD, xtRc.Value, XTValType.Integer );
								break;
							case 23:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_EXTRA_ACCOM_BASE, EFrmCol.COL_D_ADD, xtRc.Value, XTValType.Integer );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 45:
						switch ( col )
						{
							case 19:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_EXTRA_ACCOM_COUNT, EFrmCol.COL_C_ADD, xtRc.Value, XTValType.Integer );
								break;
							case 23:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_EXTRA_ACCOM_COUNT, EFrmCol.COL_D_ADD, xtRc.Value, XTValType.Integer );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 48:
						switch ( col )
						{
							case 19:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_OTHER_BASE, EFrmCol.COL_C_ADD, xtRc.Value, XTValType.Integer );
								break;
							case 23:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_OTHER_BASE, EFrmCol.COL_D_ADD, xtRc.Value, XTValType.Integer );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 50:
						switch ( col )
						{
							case 19:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_OTHER_COUNT, EFrmCol.COL_C_ADD, xtRc.Value, XTValType.Integer );
								break;
							case 23:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_OTHER_COUNT, EFrmCol.COL_D_ADD, xtRc.Value, XTValType.Integer );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 58:
						switch ( col )
						{
							case 24:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_OUTSIDE_HB_AFTER_2017_1, EFrmCol.COL_B_DATA, xtRc.Value, XTValType.BoolTrue );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 59:
						switch ( col )
						{
							case 24:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_OUTSIDE_HB_AFTER_2017_2, EFrmCol.COL_B_DATA, xtRc.Value, XTValType.BoolTrue );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 60:
						switch ( col )
						{
							case 24:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_OUTSIDE_HB_AFTER_2017_3, EFrmCol.COL_B_DATA, xtRc.Value, XTValType.BoolTrue );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					case 61:
						switch ( col )
						{
							case 24:
								xtFrm = new XTFrmData( datZHN, col_B, EFrm_ZHN_HBA.EDIT_OUTSIDE_HB_AFTER_2017_4, EFrmCol.COL_B_DATA, xtRc.Value, XTValType.BoolTrue );
								break;
							default:
								xtFrm = new XTFrmData();
								break;
						}
						break;
					default:
						xtFrm = new XTFrmData();
						break;
				}
				XTFrmData xtFrmData = xtFrm;
				// Only entries reporting IsValid are kept. A value in row 39 (cols 19/23) sets
				// useEmployee, and a value in row 50 (cols 19/23) sets netSalary.
				if ( xtFrmData.IsValid )
				{
					frmList.Add( xtFrmData );
					if ( xtFrmData.HasValue )
					{
						if ( xtRc.Row == 39 )
							useEmployee = true;
						else if ( xtRc.Row == 50 )
							netSalary = true;
					}
				}
				// A second pass over the same record follows. Rows 22 and 50 are also mapped by
				// the switch above, so one cell can both add a form entry and update the flags or
				// commute data here.
				if ( xtRc.Row == 20 )
				{
					// Rows 20 and 71 only ever set flags to true, so they stay true once set. Both
					// rows set a flag only for a ticked cell.
					if ( !IsBoolTrue( xtRc ) )
						continue;
					switch ( xtRc.Col )
					{
						case 8:
							isCar = true;
							continue;
						case 12:
							isBike = true;
							continue;
						case 15:
							isOwner = true;
							continue;
						default:
							continue;
					}
				}
				else if ( xtRc.Row == 22 )
				{
					// Any record in row 22 marks ownerWork1 active, even a blank cell or column
					// 19/23, because this runs before the empty check. Location takes the raw
					// Value; Journeys falls back to JRN_ONEWAY when CreateEnum finds no match in
					// the text.
					ownerWork1.IsActive = true;
					str = CleanText( xtRc.Value );
					if ( !str.IsUsed() )
						continue;
					switch ( xtRc.Col )
					{
						case 3:
							ownerWork1.Location = xtRc.Value;
							continue;
						case 5:
							ownerWork1.WorkDays = ( (object)xtRc.Value ).ToDouble();
							continue;
						case 8:
							ownerWork1.Distance = xtRc.Value.ToRndInt();
							continue;
						case 10:
							ownerWork1.Journeys = this.CreateEnum<ETaxMotoJourneys>( str, ETaxMotoJourneys.JRN_ONEWAY );
							continue;
						default:
							continue;
					}
				}
				else if ( xtRc.Row == 24 )
				{
					// Same column layout as row 22, applied to the second work record.
					ownerWork2.IsActive = true;
					str = CleanText( xtRc.Value );
					if ( !str.IsUsed() )
						continue;
					switch ( xtRc.Col )
					{
						case 3:
							ownerWork2.Location = xtRc.Value;
							continue;
						case 5:
							ownerWork2.WorkDays = ( (object)xtRc.Value ).ToDouble();
							continue;
						case 8:
							ownerWork2.Distance = xtRc.Value.ToRndInt();
							continue;
						case 10:
							ownerWork2.Journeys = this.CreateEnum<ETaxMotoJourneys>( str, ETaxMotoJourneys.JRN_ONEWAY );
							continue;
						default:
							continue;
					}
				}
				else if ( xtRc.Row == 50 )
				{
					// Column 14 sets netSalary to whether its cleaned text equals "netto". This
					// can clear a true set by row 50 columns 19/23 above, so the last such record
					// in list order decides.
					str = CleanText( xtRc.Value );
					if ( str.IsUsed() && xtRc.Col == 14 )
						netSalary = str == "netto";
				}
				else if ( xtRc.Row == 67 )
				{
					// Rows 67 and 69 fill the two IsFabi records with their own column layout (2,
					// 5, 10, 13 instead of 3, 5, 8, 10).
					ownerFabi1.IsFabi = true;
					ownerFabi1.IsActive = true;
					str = CleanText( xtRc.Value );
					if ( !str.IsUsed() )
						continue;
					switch ( xtRc.Col )
					{
						case 2:
							ownerFabi1.Location = xtRc.Value;
							continue;
						case 5:
							ownerFabi1.WorkDays = ( (object)xtRc.Value ).ToDouble();
							continue;
						case 10:
							ownerFabi1.Distance = xtRc.Value.ToRndInt();
							continue;
						case 13:
							ownerFabi1.Journeys = this.CreateEnum<ETaxMotoJourneys>( str, ETaxMotoJourneys.JRN_ONEWAY );
							continue;
						default:
							continue;
					}
				}
				else if ( xtRc.Row == 69 )
				{
					ownerFabi2.IsFabi = true;
					ownerFabi2.IsActive = true;
					str = CleanText( xtRc.Value );
					if ( !str.IsUsed() )
						continue;
					switch ( xtRc.Col )
					{
						case 2:
							ownerFabi2.Location = xtRc.Value;
							continue;
						case 5:
							ownerFabi2.WorkDays = ( (object)xtRc.Value ).ToDouble();
							continue;
						case 10:
							ownerFabi2.Distance = xtRc.Value.ToRndInt();
							continue;
						case 13:
							ownerFabi2.Journeys = this.CreateEnum<ETaxMotoJourneys>( str, ETaxMotoJourneys.JRN_ONEWAY );
							continue;
						default:
							continue;
					}
				}
				else if ( xtRc.Row == 71 )
				{
					if ( !IsBoolTrue( xtRc ) )
						continue;
					switch ( xtRc.Col )
					{
						case 5:
							isCar = true;
							continue;
						case 10:
							isBike = true;
							continue;
						default:
							continue;
					}
				}
			}
			// Adding the checkboxes after the loop makes each one appear at most once, however
			// many cells triggered it.
			if ( useEmployee )
			{
				xtFrm = new XTFrmData( EDatZHN.DAT_ZHN_INC, col_B, EFrm_CHN_INC.CHK_USE_EMPLOYEE, EFrmCol.COL_B_DATA, true, XTValType.Direct );
				frmList.Add( xtFrm );
			}
			if ( netSalary )
			{
				xtFrm = new XTFrmData( EDatZHN.DAT_ZHN_INC, col_B, EFrm_CHN_INC.CHK_NET_SALARY, EFrmCol.COL_B_DATA, true, XTValType.Direct );
				frmList.Add( xtFrm );
			}
			List<XTMotData> xtMotDataList = new List<XTMotData>();
			XTMotData xtMotData = null;
			// One slot per income index 0 to 5: 1 means taken by motor data, -1 means the income
			// exists without motor data, and 0 means there is no income at that index.
			int[] incState = new int[6];
			int motoUsedCount = 0;
			int motoFreeCount = 0;
			// The fixed order work1, work2, fabi1, fabi2 decides which record gets the lower slot.
			if ( ownerWork1.IsUsed() )
				xtMotDataList.Add( ownerWork1 );
			if ( ownerWork2.IsUsed() )
				xtMotDataList.Add( ownerWork2 );
			if ( ownerFabi1.IsUsed() )
				xtMotDataList.Add( ownerFabi1 );
			if ( ownerFabi2.IsUsed() )
				xtMotDataList.Add( ownerFabi2 );
			if ( xtMotDataList.Count > 0 )
			{
				if ( prsIncData.Count > 0 )
				{
					// Income keys outside 0 to 5 are not looked at.
					for ( int incIdx = 0; incIdx < incState.Length; ++incIdx )
					{
						if ( prsIncData.HasKey( incIdx ) )
						{
							if ( prsIncData.GetValue( incIdx ).IsMotoUsed() )
							{
								incState[incIdx] = 1;
								++motoUsedCount;
							}
							else
							{
								incState[incIdx] = -1;
								++motoFreeCount;
							}
						}
					}
					foreach ( XTMotData motData in xtMotDataList )
					{
						// Work records are placed only when no existing income already uses motor
						// data, while fabi records are always placed. A record that is not placed
						// keeps the IncPos it already had.
						if ( motData.IsFabi || ( motoUsedCount == 0 ) )
						{
							for ( int posIdx = 0; posIdx < incState.Length; ++posIdx )
							{
								// Since && binds before ||, free-income slots (-1) are used while
								// motoFreeCount > 0, and after that empty slots (0). Example: key
								// 0 used and key 1 free give [1,-1,0,0,0,0], used 1, free 1. The
								// first fabi record takes slot 1 (free becomes 0), and the second
								// takes slot 2 (free becomes -1).
								if ( motoFreeCount > 0 && incState[posIdx] < 0 || ( ( motoFreeCount < 1 && incState[posIdx] == 0 ) ) )
								{
									motData.IncPos = posIdx;
									incState[posIdx] = 1;
									--motoFreeCount;
									break;
								}
							}
						}
					}
				}
				else
				{
					// With no income data, used records take list positions. For example, if only
					// work2 and fabi1 are used, they get 0 and 1.
					for ( int index = 0; index < xtMotDataList.Count; ++index )
						xtMotDataList[index].IncPos = index;
				}
				for ( int index = 0; index < xtMotDataList.Count; ++index )
				{
					xtMotData = xtMotDataList[index];
					if ( xtMotData.IsFabi )
						Val_IsFabi[col_B] = true;
					if ( xtMotData.IncPos >= 0 )
					{
						// When IncPos has no entry, the factory supplies an employee income with
						// default arguments.
						XTIncData incData = prsIncData.GetValue( xtMotData.IncPos, () => new XTIncData( ETaxJobsEmployment.EMP_EMPLOYEE, 0, false ) );
						incData.MotoOwnership = xtMotData.GetOwner( isOwner );
						// The vehicle and owner flags are person-wide, so every placed record gets
						// the same vehicle. A ticked car wins over a ticked bike.
						incData.MotoVehicle = isCar ? ETaxMotoVehicle.Auto : ( isBike ? ETaxMotoVehicle.Bike : ETaxMotoVehicle.None );
						incData.MotoDaysWork = xtMotData.WorkDays;
						incData.MotoDistance = xtMotData.Distance;
						incData.MotoJourneys = xtMotData.Journeys;
						incData.Location = xtMotData.Location;
					}
				}
			}
			// Only form entries are passed on here. Commute data went straight into the XTIncData
			// objects from prsIncData.
			AddFrmList( frmList );
		}

		/// <summary>
		/// Reads estate blocks of five rows, from row 10 up to row 58, into DictEstData. Each block
		/// is keyed by its block number plus rowOffset.
		/// </summary>
		private void GroupXTNat_LSX( List<XTRecord> xtItems, int rowOffset )
		{
			DictIntOf<XTLschData> dictEstData = DictEstData;
			XTRecord xtRc = null;
			XTLschData lschData = null;
			int estIdx = -1;
			int estRow = -1;
			int estCol = -1;
			string str = null;
			for ( int index = 0; index < xtItems.Count; ++index )
			{
				xtRc = xtItems[index];
				estIdx = -1;
				estRow = -1;
				estCol = -1;
				// Example: row 23 gives 13, so block 2 and row 3 within the block; with rowOffset
				// 0 the index is 2. Records outside the range keep estIdx -1.
				if ( xtRc.Row.IsWithin( 10, 58 ) )
				{
					estRow = xtRc.Row - 10;
					estIdx = (int)System.Math.Floor( estRow / 5.0 );
					estRow -= estIdx * 5;
					estCol = xtRc.Col;
					str = CleanText( xtRc.Value );
					estIdx += rowOffset;
				}
				// Indexes of 0 or below are skipped, so with rowOffset 0 the block at rows 10 to
				// 14 is never stored.
				if ( estIdx <= 0 )
					continue;
				// A value rounding to 100 in block row 0, column 6 is dropped before the lookup.
				// It neither sets RepWert nor fetches an entry.
				if ( estRow == 0 && estCol == 6 && str.ToRndInt() == 100 )
					continue;
				// Looking up by index lets records of different blocks, and the LEX records, land
				// in the same XTLschData when their indexes match.
				lschData = dictEstData.GetValue( estIdx, () => new XTLschData( EOwnType_ZHN_EST.None ) );
				switch ( estRow )
				{
					case 0:
						switch ( estCol )
						{
							case 4:
								lschData.RepLand = ( str == "Landw Rep.wert" );
								continue;
							case 6:
								lschData.RepWert = str.ToRndInt();
								continue;
							default:
								continue;
						}
					case 1:
						switch ( estCol )
						{
							case 3:
								// Postcode and place both come from the same cell text, through
								// TextPlz and TextOrt. A null result from CreateValue leaves the
								// field null.
								lschData.Plz = CreateValue( XTValType.Func, XTFuncType.TextPlz, str )?.ToString();
								lschData.Ort = CreateValue( XTValType.Func, XTFuncType.TextOrt, str )?.ToString();
								continue;
							case 7:
								lschData.Ausland = this.cIKAAUSLAND.Contains<string>( str );
								// A name listed in cIKAAUSLAND marks the estate as foreign and
								// leaves Kanton Undefined. Any other text is parsed as an EAdm1CH
								// value.
								lschData.Kanton = lschData.Ausland ? EAdm1CH.Undefined : str.ToEnum<EAdm1CH>();
								continue;
							default:
								continue;
						}
					case 2:
						if ( estCol == 3 )
							lschData.Str = str;
						continue;
					case 3:
						switch ( estCol )
						{
							case 3:
								// These are substring replacements, so the words are shortened
								// wherever they appear inside longer text.
								lschData.Art = str.Replace( "Mehrfamilienhaus", "MFH" ).Replace( "Wohnblock", "MFH" ).Replace( "Einfamilienhaus", "EFH" );
								continue;
							case 7:
								lschData.Areal = str.ToRndInt();
								continue;
							case 10:
								lschData.EWert = str.ToRndInt();
								continue;
							case 12:
								lschData.VWert = str.ToRndInt();
								continue;
							default:
								continue;
						}
					// Block row 4, and any unmapped row or column, is ignored.
					default:
						continue;
				}
			}
		}

		/// <summary>
		/// Reads income blocks of four rows, from row 4 up to row 42, into the same DictEstData
		/// entries used by GroupXTNat_LSX, keyed by block number plus rowOffset.
		/// </summary>
		private void GroupXTNat_LEX( List<XTRecord> xtItems, int rowOffset )
		{
			DictIntOf<XTLschData> dictEstData = DictEstData;
			XTRecord xtRc = null;
			XTLschData lschData = null;
			int estIdx = -1;
			int estRow = -1;
			int estCol = -1;
			string str = null;
			for ( int index = 0; index < xtItems.Count; ++index )
			{
				xtRc = xtItems[index];
				estIdx = -1;
				estRow = -1;
				estCol = -1;
				// Example: row 14 gives 10, so block 2 and row 2 within the block; row 4 gives
				// block 0 and row 0.
				if ( xtRc.Row.IsWithin( 4, 42 ) )
				{
					estRow = xtRc.Row - 4;
					estIdx = (int)System.Math.Floor( estRow / 4.0 );
					estRow -= estIdx * 4;
					estCol = xtRc.Col;
					str = CleanText( xtRc.Value );
					estIdx += rowOffset;
				}
				// Unlike in GroupXTNat_LSX, the entry is fetched before the column is checked. So
				// any cell of a block with an index above 0 fetches it, even an unmapped one.
				if ( estIdx > 0 )
				{
					lschData = dictEstData.GetValue( estIdx, () => new XTLschData( EOwnType_ZHN_EST.None ) );
					switch ( estRow )
					{
						case 0:
							if ( estCol != 14 )
								continue;
							// Only the exact cleaned text "netto" sets IsNetto. Any other text in
							// column 14 clears it.
							lschData.IsNetto = ( str == "netto" );
							continue;
						case 2:
							switch ( estCol )
							{
								case 3:
									lschData.PErtrag = str.ToRndInt();
									continue;
								case 5:
									lschData.GErtrag = str.ToRndInt();
									continue;
								case 10:
									lschData.UKosten = str.ToRndInt();
									continue;
								default:
									continue;
							}
						// Block rows 1 and 3 carry nothing that is read here.
						default:
							continue;
					}
				}
			}
		}
	}
}
