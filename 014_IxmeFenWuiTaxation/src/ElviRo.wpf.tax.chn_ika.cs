/*
 * Totals the lines of a linked table by Swiss canton or foreign country into assignable location
 * columns plus a main column and a sum column, and supplies cell formulas that split totals across
 * those columns. CheckData copies each column's selected canton or country into m_colCantons and
 * m_colCountries. CheckStatus derives captions and the m_isESTActive and m_isESTOutbound flags
 * from those arrays. EstSummarize then sums the table lines per location and writes the column
 * cells, so CheckData must run before it whenever the column selectors change. SetColumns fills
 * free columns from locations found in the table and then runs the same sequence.
 */
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.WuiTaxation;
using System;
using System.Threading.Tasks;

namespace IxmeFen.WuiTaxation
{
    public partial class VM_ZHN_IKA : TaxFrmItem
    {
        #region public methods

        /// <summary>
        /// The form counts as having data when the last CheckStatus found an assigned location
        /// column, or found a table line with data located in a real canton or abroad.
        /// </summary>
        public override void EvalData()
        {
            HasData = m_isESTOutbound;
        }

        public override void InitFrmDefaults()
        {
            // The equity rate is seeded only while the cell is still empty, so a value already
            // entered or loaded is kept; the default comes from the common constants for the
            // current tax year.
            if (m_ika3_EqtRate.IsEmpty)
            {
                double eqtRate = TaxConstants.GetCommon(ETaxConst.EquityRate, TaxData.TaxYear);
                m_ika3_EqtRate.SetValue((ValDblK1)eqtRate);
            }
        }

        public override void EnterFrmDisplay()
        {
            // Recomputes status, captions and column totals from the table's current lines each
            // time the form is displayed.
            EstSummarize(m_estView.Calc);
        }

        #endregion public methods

        /// <summary>
        /// Rebuilds the location arrays for the assignable columns from their selector cells. Both
        /// entries are reset first, so a cleared selector leaves the column empty. A selected
        /// canton wins over a selected country, so each column holds at most one of the two.
        /// </summary>
        private void CheckData()
        {
            for (int i = cCanton1; i <= cCanton5; i++)
            {
                m_colCantons[i] = 0;
                m_colCountries[i] = 0;
                if (m_cellColCanton[i].EnumValue > 0)
                {
                    m_colCantons[i] = m_cellColCanton[i].GetEnumVal<Defines.EAdm1CH>();
                }
                else if (m_cellColCountry[i].EnumValue > 0)
                {
                    m_colCountries[i] = m_cellColCountry[i].GetEnumVal<Defines.ECountry>();
                }
            }
        }

        /// <summary>
        /// Reads the location arrays, so CheckData or SetColumns must have filled them first. flag2
        /// means at least one column has a canton or a foreign country. flag1 is searched for only
        /// when no column is assigned; it means the table still has an active line with data that
        /// is located in a real canton or abroad.
        /// </summary>
        private void CheckStatus(WpfTax.ITblCalc taxTable)
        {
            bool flag1 = false;
            bool flag2 = false;
            for (int i = cCanton1; i <= cColSum; i++)
            {
                if (m_colCantons[i] != 0)
                {
                    flag2 = true;
                    ColCaptions[i] = "Kanton " + m_colCantons[i].ToString();
                }
                else if (m_colCountries[i].NotAnyOf(ECountry.Unknown, ECountry.Schweiz))
                {
                    flag2 = true;
                    ColCaptions[i] = "Ausland " + m_colCountries[i].ToString();
                }
                else
                {
                    // Reached for an empty column and for the countries Unknown and Schweiz,
                    // neither of which counts as a foreign location.
                    ColCaptions[i] = "-";
                }
            }
            if (!flag2)
            {
                ECountry cty = 0;
                EAdm1CH ctn = 0;
                for (int i = 0; i < taxTable.TblLines.Count; i++)
                {
                    TLine_CHN_EST line = taxTable.TblLines[i] as TLine_CHN_EST;
                    // Swiss lines count only with a canton other than Unknown or Ausland, while
                    // any non-zero other country counts; the first hit ends the scan.
                    if (line.IsActive)
                    {
                        cty = line.CellCountry.GetValue();
                        ctn = line.CellCanton.GetValue();
                        if (line.HasData)
                        {
                            if (cty == ECountry.Schweiz)
                            {
                                if (ctn.NotAnyOf(EAdm1CH.Unknown, EAdm1CH.Ausland))
                                {
                                    flag1 = true;
                                    break;
                                }
                            }
                            else if (cty != 0)
                            {
                                flag1 = true;
                                break;
                            }
                        }
                    }
                }
            }
            // The main column never has a country. Its canton becomes Ausland when columns are
            // assigned and Unknown otherwise, and EstSummarize uses that canton to look up the
            // main column's sums.
            m_colCountries[cColMain] = 0;
            m_colCantons[cColMain] = flag2 ? EAdm1CH.Ausland : EAdm1CH.Unknown;
            m_cellColCanton[cColMain].SetValue(m_colCantons[cColMain]);
            // m_isESTOutbound feeds HasData and also covers unassigned tables that have located
            // lines. m_isESTActive gates summarizing and needs an assigned column.
            m_isESTOutbound = flag2 || flag1;
            m_isESTActive = flag2;
        }

        /// <summary>
        /// Assigns locations found in the table to free columns. Keys are the lines' country-code
        /// texts, deduplicated by the dictionary. The Ausland key and every key already shown by a
        /// column are removed, then each remaining key takes the first column that has neither a
        /// canton nor a country.
        /// </summary>
        private void SetColumns()
        {
            WpfTax.ITblCalc taxTable = m_estView.Calc;
            DictTxtOf<bool> list1 = new DictTxtOf<bool>();
            string txt = null;
            for (int i = 0; i < taxTable.TblLines.Count; i++)
            {
                TLine_CHN_EST line = taxTable.TblLines[i] as TLine_CHN_EST;
                if (line.IsActive && line.HasData)
                {
                    txt = line.CellCtryCode.GetValue();
                    if (txt != null)
                    {
                        list1.MapValue(txt, true, false);
                    }
                }
            }
            // Removing the Ausland key keeps it out of the assignable columns; when columns are
            // active, the main column already looks up the Ausland sums.
            txt = EAdm1CH.Ausland.ToString();
            list1.DelKey(txt);
            for (int i = cCanton1; i <= cColSum; i++)
            {
                txt = null;
                if (m_colCantons[i] != 0)
                {
                    txt = m_colCantons[i].ToString();
                }
                else if (m_colCountries[i].NotAnyOf(ECountry.Unknown, ECountry.Schweiz))
                {
                    // Country keys are compared in bracketed form, matching the four-character
                    // keys parsed below.
                    txt = $"[{m_colCountries[i].ToString()}]";
                }
                // txt stays null for an empty column, so only assigned locations are removed from
                // the key list.
                if (txt.IsUsed())
                {
                    list1.DelKey(txt);
                }
            }
            if (list1.Count > 0)
            {
                foreach (string ctg in list1.KeyList)
                {
                    for (int i = cCanton1; i <= cCanton5; i++)
                    {
                        if (m_colCantons[i] == 0 && m_colCountries[i] == 0)
                        {
                            // A two-character key is parsed as a canton, and a four-character key
                            // as a bracketed country whose middle two characters name it. The
                            // selector on the other side is cleared, so CheckData later picks up
                            // the new value.
                            if (ctg.Length == 2)
                            {
                                m_colCantons[i] = ctg.ToEnum<EAdm1CH>();
                                m_cellColCanton[i].SetValue(m_colCantons[i]);
                                m_cellColCountry[i].SetValue(ECountry.Unknown);
                                break;
                            }
                            if (ctg.Length == 4)
                            {
                                m_colCountries[i] = ctg.Substring(1, 2).ToEnum<ECountry>();
                                m_cellColCountry[i].SetValue(m_colCountries[i]);
                                m_cellColCanton[i].SetValue(EAdm1CH.Unknown);
                                break;
                            }
                            // A key of any other length is dropped and the column stays free for
                            // the next key. A key is also dropped when no free column is left.
                            break;
                        }
                    }
                }
            }
            // CheckData re-reads the selector cells just written, and then the totals are rebuilt
            // for the new layout.
            CheckData();
            EstSummarize(taxTable);
        }

        /// <summary>
        /// Cell recalculation callback. It re-reads the column selectors, recomputes the totals and
        /// notifies the view that ColCaptions may have changed. It always returns True and does not
        /// use its inputs.
        /// </summary>
        public ValBool RecalcFrmData(ValBool curValue, object[] calcParams, WpfTax.ITaxCell[] calcCells)
        {
            CheckData();
            EstSummarize(m_estView.Calc);
            base.RaisePropChanged(nameof(ColCaptions));
            return ValBool.True;
        }

        /// <summary>
        /// Does nothing while TaxData is suspended or while no column is assigned. Otherwise the
        /// summary runs on a thread-pool task after TaxData.CheckTaxLock. m_isESTActive is read
        /// before the task starts, so it reflects the previous CheckStatus.
        /// </summary>
        private async Task EstCalcTrigger(WpfTax.ITblCalc taxTable)
        {
            if (TaxData.IsSuspended)
            {
                return;
            }
            if (m_isESTActive)
            {
                await Task.Run(() =>
                {
                    TaxData.CheckTaxLock();
                    EstSummarize(taxTable);
                });
            }
        }

        /// <summary>
        /// Sums the active table lines per location and writes the per-column cells and the sum
        /// cells. Each Swiss canton and each foreign country gets one int[cValCount] array of sums.
        /// Each column then takes the array for its canton, or for its country when no canton is
        /// set. Columns with no match show zeros.
        /// </summary>
        private void EstSummarize(WpfTax.ITblCalc taxTable)
        {
            CheckStatus(taxTable);
            if (m_isESTActive)
            {
                Dict<EAdm1CH, int[]> dictSumCtn = new Dict<EAdm1CH, int[]>(false);
                Dict<ECountry, int[]> dictSumCty = new Dict<ECountry, int[]>(false);
                ECountry cty = 0;
                EAdm1CH ctn = 0;
                EOwnType_ZHN_EST eOwn = 0;
                int[] vals = null;
                int[] totVals = null;
                // iCustomCty counts distinct locations with data, lineWithoutLoc counts data lines
                // without a usable location, and lineWithValueUsed counts columns that found a sum
                // array. Together they decide m_isIKAActive.
                int iCustomCty = 0;
                int lineWithValueUsed = 0;
                int lineWithoutLoc = 0;
                for (int iL = 0; iL < taxTable.TblLines.Count; iL++)
                {
                    TLine_CHN_EST line = taxTable.TblLines[iL] as TLine_CHN_EST;
                    if (line.IsActive)
                    {
                        vals = null;
                        cty = line.CellCountry.GetValue();
                        ctn = line.CellCanton.GetValue();
                        eOwn = line.CellCode.GetValue();
                        // Lines without data still read their cells but never get a sum array, so
                        // they add nothing to the totals and do not count as unlocated.
                        if (line.HasData)
                        {
                            if (cty == ECountry.Schweiz)
                            {
                                // A Swiss line with canton 0 counts as unlocated. Any other
                                // canton, Ausland included, gets its own sum array.
                                if (ctn != 0)
                                {
                                    vals = dictSumCtn.GetValue(ctn);
                                    if (vals == null)
                                    {
                                        vals = dictSumCtn.MapValue(ctn, new int[cValCount]);
                                        iCustomCty++;
                                    }
                                }
                                else
                                {
                                    lineWithoutLoc++;
                                }
                            }
                            else if (cty != 0)
                            {
                                vals = dictSumCty.GetValue(cty);
                                if (vals == null)
                                {
                                    vals = dictSumCty.MapValue(cty, new int[cValCount]);
                                    iCustomCty++;
                                }
                            }
                            else
                            {
                                lineWithoutLoc++;
                            }
                        }
                        if (vals != null)
                        {
                            int profit = 0;
                            int repVal = 0;
                            int repMin = 0;
                            int rep = 0;
                            int repEx = 0;
                            // Ownership code 0 takes its source value from _071 and its profit
                            // from _067, and it books into the P buckets. Any other code takes its
                            // source value from _090 and books into the G buckets. Both kinds add
                            // to the shared source, main and additional totals. Example for code
                            // 0: repVal 100, rep 130 and repMin 150 add 30 to cTaxSrcAddP and 20
                            // to cRepValSubP.
                            if (eOwn == 0)
                            {
                                profit = line.GetColValCell(ECol_CHN_EST._067).Int32Val;
                                repVal = line.GetColValCell(ECol_CHN_EST._071).Int32Val;
                                repMin = line.GetColValCell(ECol_CHN_EST._075).Int32Val;
                                rep = line.GetColValCell(ECol_CHN_EST._073).Int32Val;
                                repEx = line.GetColValCell(ECol_CHN_EST._076).Int32Val;
                                vals[cEstProfit] += profit;
                                vals[cTaxValSrc] += repVal;
                                vals[cRepValSrc] += rep;
                                vals[cTaxValMain] += repMin;
                                vals[cRepValAdd] += repEx;
                                vals[cTaxValSrcP] += repVal;
                                vals[cTaxSrcAddP] += (rep - repVal);
                                vals[cRepValSubP] += (repMin - rep);
                            }
                            else
                            {
                                repVal = line.GetColValCell(ECol_CHN_EST._090).Int32Val;
                                repMin = line.GetColValCell(ECol_CHN_EST._075).Int32Val;
                                rep = line.GetColValCell(ECol_CHN_EST._073).Int32Val;
                                repEx = line.GetColValCell(ECol_CHN_EST._076).Int32Val;
                                vals[cTaxValSrc] += repVal;
                                vals[cRepValSrc] += rep;
                                vals[cTaxValMain] += repMin;
                                vals[cRepValAdd] += repEx;
                                vals[cTaxValSrcG] += repVal;
                                vals[cTaxSrcAddG] += (rep - repVal);
                                vals[cRepValSubG] += (repMin - rep);
                            }
                        }
                    }
                }
                totVals = new int[cValCount];
                // Runs from the main column up to cColCount. When columns are active, the main
                // column's canton is Ausland, so it shows Swiss lines whose canton is Ausland. A
                // column with neither a canton nor a country looks up country 0, which this method
                // never maps, so it falls back to zeros.
                for (int iC = cColMain; iC < cColCount; iC++)
                {
                    vals = null;
                    ctn = m_colCantons[iC];
                    if (ctn != 0)
                    {
                        vals = dictSumCtn.GetValue(ctn);
                    }
                    else
                    {
                        vals = dictSumCty.GetValue(m_colCountries[iC]);
                    }
                    // Only matched columns add to the sum column, so locations without a column
                    // are left out of the totals.
                    if (vals == null)
                    {
                        vals = new int[cValCount];
                    }
                    else
                    {
                        lineWithValueUsed++;
                        totVals[cEstProfit] += vals[cEstProfit];
                        totVals[cTaxValSrc] += vals[cTaxValSrc];
                        totVals[cTaxValSrcP] += vals[cTaxValSrcP];
                        totVals[cTaxValSrcG] += vals[cTaxValSrcG];
                        totVals[cRepValSrc] += vals[cRepValSrc];
                        totVals[cTaxValMain] += vals[cTaxValMain];
                        totVals[cRepValAdd] += vals[cRepValAdd];
                        totVals[cTaxSrcAddP] += vals[cTaxSrcAddP];
                        totVals[cTaxSrcAddG] += vals[cTaxSrcAddG];
                        totVals[cRepValSubP] += vals[cRepValSubP];
                        totVals[cRepValSubG] += vals[cRepValSubG];
                    }
                    m_cellColEstProfit[iC].SetValue((ValInt32)vals[cEstProfit]);
                    m_cellColTaxValSrc[iC].SetValue((ValInt32)vals[cTaxValSrc]);
                    m_cellColTaxValSrcP[iC].SetValue((ValInt32)vals[cTaxValSrcP]);
                    m_cellColTaxValSrcG[iC].SetValue((ValInt32)vals[cTaxValSrcG]);
                    m_cellColRepValSrc[iC].SetValue((ValInt32)vals[cRepValSrc]);
                    m_cellColTaxValMain[iC].SetValue((ValInt32)vals[cTaxValMain]);
                    m_cellColRepValAdd[iC].SetValue((ValInt32)vals[cRepValAdd]);
                    m_cellColTaxSrcAddP[iC].SetValue((ValInt32)vals[cTaxSrcAddP]);
                    m_cellColTaxSrcAddG[iC].SetValue((ValInt32)vals[cTaxSrcAddG]);
                    m_cellColRepValSubP[iC].SetValue((ValInt32)vals[cRepValSubP]);
                    m_cellColRepValSubG[iC].SetValue((ValInt32)vals[cRepValSubG]);
                }
                m_cellColEstProfit[cColSum].SetValue((ValInt32)totVals[cEstProfit]);
                m_cellColTaxValSrc[cColSum].SetValue((ValInt32)totVals[cTaxValSrc]);
                m_cellColTaxValSrcP[cColSum].SetValue((ValInt32)totVals[cTaxValSrcP]);
                m_cellColTaxValSrcG[cColSum].SetValue((ValInt32)totVals[cTaxValSrcG]);
                m_cellColRepValSrc[cColSum].SetValue((ValInt32)totVals[cRepValSrc]);
                m_cellColTaxValMain[cColSum].SetValue((ValInt32)totVals[cTaxValMain]);
                m_cellColRepValAdd[cColSum].SetValue((ValInt32)totVals[cRepValAdd]);
                m_cellColTaxSrcAddP[cColSum].SetValue((ValInt32)totVals[cTaxSrcAddP]);
                m_cellColTaxSrcAddG[cColSum].SetValue((ValInt32)totVals[cTaxSrcAddG]);
                m_cellColRepValSubP[cColSum].SetValue((ValInt32)totVals[cRepValSubP]);
                m_cellColRepValSubG[cColSum].SetValue((ValInt32)totVals[cRepValSubG]);
                // Example: lines in two real cantons and one foreign country give iCustomCty 3. If
                // only two of those locations have columns, lineWithValueUsed is 2 and
                // m_isIKAActive becomes false.
                m_isIKAActive = lineWithoutLoc == 0 && lineWithValueUsed == iCustomCty;
            }
            else
            {
                // Without assigned columns, each column cell from cColMain up to cColCount is
                // reset to zero rather than left with earlier values.
                m_isIKAActive = false;
                for (int iC = cColMain; iC < cColCount; iC++)
                {
                    m_cellColEstProfit[iC].SetValue(ValInt32.Zero);
                    m_cellColTaxValSrc[iC].SetValue(ValInt32.Zero);
                    m_cellColTaxValSrcP[iC].SetValue(ValInt32.Zero);
                    m_cellColTaxValSrcG[iC].SetValue(ValInt32.Zero);
                    m_cellColRepValSrc[iC].SetValue(ValInt32.Zero);
                    m_cellColTaxValMain[iC].SetValue(ValInt32.Zero);
                    m_cellColRepValAdd[iC].SetValue(ValInt32.Zero);
                    m_cellColTaxSrcAddP[iC].SetValue(ValInt32.Zero);
                    m_cellColTaxSrcAddG[iC].SetValue(ValInt32.Zero);
                    m_cellColRepValSubP[iC].SetValue(ValInt32.Zero);
                    m_cellColRepValSubG[iC].SetValue(ValInt32.Zero);
                }
            }
            // UI states and formulas are refreshed in both branches, after the flags and the cell
            // values are final.
            MaintainUIStates();
            MaintainFormulas();
        }

        /// <summary>
        /// Splits the debt totals by column kind. The sum over columns with a canton goes to the
        /// SCol of m_ikaCTot494, and the sum over columns with a country goes to m_ikaCTot496.
        /// </summary>
        private void OnDbtTotValueChanged(object sender, Events.ValueChangedArgs e)
        {
            (ValInt32 swiss, ValInt32 germany) = CalcRecapValues(m_ika2_DbtTot);
            m_ikaCTot494.SCol.SetTaxVal(swiss);
            m_ikaCTot496.SCol.SetTaxVal(germany);
        }

        /// <summary>
        /// Makes the same split for the income totals; the country share is written to both the
        /// SCol and the FCol of m_ikaCTot396.
        /// </summary>
        private void OnIncTotValueChanged(object sender, Events.ValueChangedArgs e)
        {
            (ValInt32 swiss, ValInt32 germany) = CalcRecapValues(m_ika4_IncTot);
            m_ikaCTot394.SCol.SetTaxVal(swiss);
            m_ikaCTot396.SCol.SetTaxVal(germany);
            m_ikaCTot396.FCol.SetTaxVal(germany);
        }

        /// <summary>
        /// Sums the given cells over column indices 2 to 6 that are flagged in m_colActive. A
        /// column adds to swissVal when it has a canton and to germanyVal when it has a country.
        /// refSourceCells must hold at least seven entries.
        /// </summary>
        private (ValInt32 swissVal, ValInt32 germanyVal) CalcRecapValues(WpfTax.ITaxCell<ValInt32>[] refSourceCells)
        {
            int swissVal = 0;
            int germanyVal = 0;
            for (int iC = 2; iC <= 6; iC++)
            {
                if (m_colActive[iC])
                {
                    if (m_colCantons[iC] != 0)
                    {
                        swissVal += refSourceCells[iC].Int32Val;
                    }
                    if (m_colCountries[iC] != 0)
                    {
                        germanyVal += refSourceCells[iC].Int32Val;
                    }
                }
            }
            return ((ValInt32)swissVal, (ValInt32)germanyVal);
        }

        /// <summary>
        /// Returns zero unless calcCells[3] is unchecked and both total and rate are positive. The
        /// decimal constructor with scale 2 yields 0.01, so the rate is read as a percent: a total
        /// of 200000 at rate 1.5 gives 3000. The int cast truncates any fraction.
        /// </summary>
        private ValInt32 CalcEqtInterest(ValInt32 curValue, object[] calcParams, WpfTax.ITaxCell[] calcCells)
        {
            ValInt32 outVal = ValInt32.Zero;
            decimal eqtTotal = calcCells[1].DecimalVal;
            decimal eqtRate = calcCells[2].DecimalVal;
            if (calcCells[3].NotChecked && eqtTotal > decimal.Zero && eqtRate > decimal.Zero)
            {
                outVal = (ValInt32)(int)(eqtTotal * eqtRate * new decimal(1, 0, 0, false, 2));
            }
            return outVal;
        }

        /// <summary>
        /// Keeps a manual entry in calcCells[0]. Otherwise calcCells[1..7] map to indices 0..6, and
        /// the result is the size of the loss in column calcParams[0]. For example, -500 gives 500,
        /// while a positive value or index 0 gives 0.
        /// </summary>
        private ValInt32 CalcIncLoss1(ValInt32 curValue, object[] calcParams, WpfTax.ITaxCell[] calcCells)
        {
            ValInt32 outVal = curValue;
            if (!calcCells[0].IsManualEntry)
            {
                int colIdx = (int)calcParams[0];
                int cellIntVal = 0;
                int[] fullIn = new int[7];
                int fullInVal = 0;
                int[] effIn = new int[7];
                for (int i = 0; i <= 6; i++)
                {
                    cellIntVal = calcCells[i + 1].Int32Val;
                    if (cellIntVal != 0)
                    {
                        fullIn[i] = cellIntVal;
                        if (i > 0)
                        {
                            fullInVal += cellIntVal;
                            if (cellIntVal < 0)
                            {
                                effIn[i] = cellIntVal * -1;
                            }
                        }
                    }
                }
                outVal = (ValInt32)effIn[colIdx];
            }
            return outVal;
        }

        /// <summary>
        /// Offsets losses against incomes across indices 1 to 6 and returns the share for column
        /// calcParams[0]; a manual entry in calcCells[0] is kept. When there are only incomes or
        /// only losses, every share is zero. Otherwise loss columns return a positive amount and
        /// income columns a negative one.
        /// </summary>
        private ValInt32 CalcIncLoss2(ValInt32 curValue, object[] calcParams, WpfTax.ITaxCell[] calcCells)
        {
            ValInt32 outVal = curValue;
            if (!calcCells[0].IsManualEntry)
            {
                int colIdx = (int)calcParams[0];
                int cellIntVal = 0;
                int[] fullIn = new int[7];
                int fullIn_Tot = 0;
                int[] effIn_Inc = new int[7];
                int effIn_IncTot = 0;
                int[] effIn_Dbt = new int[7];
                int effIn_DbtTot = 0;
                int[] effIn = new int[7];
                for (int i = 0; i <= 6; i++)
                {
                    cellIntVal = calcCells[i + 1].Int32Val;
                    if (cellIntVal != 0)
                    {
                        fullIn[i] = cellIntVal;
                        if (i > 0)
                        {
                            fullIn_Tot += cellIntVal;
                            if (cellIntVal > 0)
                            {
                                effIn_Inc[i] = cellIntVal;
                                effIn_IncTot += cellIntVal;
                            }
                            else
                            {
                                cellIntVal *= -1;
                                effIn_Dbt[i] = cellIntVal;
                                effIn_DbtTot += cellIntVal;
                            }
                        }
                    }
                }
                if (effIn_DbtTot > 0 && effIn_IncTot > 0)
                {
                    // When incomes exceed losses, each income is cut in proportion to the total
                    // loss with banker's rounding, and each loss column keeps its full loss. sum
                    // then holds the rounding residual, which is taken from the most negative
                    // share so the income shares total exactly minus the loss. Example: incomes 1,
                    // 1 and 1 against a loss of 2 give ratio 2/3 and shares of -1 each. The
                    // residual is -1, so the first share becomes 0 and the shares sum to -2.
                    if (effIn_IncTot > effIn_DbtTot)
                    {
                        decimal ratio = (decimal)effIn_DbtTot / (decimal)effIn_IncTot;
                        int sum = 0;
                        int minVal = 0;
                        int minIdx = 0;
                        for (int i = 0; i <= 6; i++)
                        {
                            if (effIn_Inc[i] > 0)
                            {
                                effIn[i] = (int)System.Math.Round(effIn_Inc[i] * ratio * decimal.MinusOne, 0, System.MidpointRounding.ToEven);
                                sum += effIn[i];
                                if (effIn[i] < minVal)
                                {
                                    minVal = effIn[i];
                                    minIdx = i;
                                }
                            }
                            else
                            {
                                effIn[i] = effIn_Dbt[i];
                            }
                        }
                        sum += effIn_DbtTot;
                        effIn[minIdx] -= sum;
                    }
                    else
                    {
                        // Also reached when incomes equal losses. Each income column is charged in
                        // full, and each loss is scaled by income over loss and truncated, with no
                        // remainder redistributed. Example: an income of 300 against losses of 400
                        // and 200 gives ratio 0.5 and shares of -300, 200 and 100.
                        decimal ratio = (decimal)effIn_IncTot / (decimal)effIn_DbtTot;
                        for (int i = 0; i <= 6; i++)
                        {
                            if (effIn_Inc[i] > 0)
                            {
                                effIn[i] = effIn_Inc[i] * -1;
                            }
                            else
                            {
                                effIn[i] = (int)(effIn_Dbt[i] * ratio);
                            }
                        }
                    }
                }
                outVal = (ValInt32)effIn[colIdx];
            }
            return outVal;
        }

        /// <summary>
        /// Returns zero unless calcCells[2] is zero and both total and factor are positive. The
        /// product is truncated to int, so 1000 at factor 0.35 gives 350.
        /// </summary>
        private ValInt32 CalcRedEstimates(ValInt32 curValue, object[] calcParams, WpfTax.ITaxCell[] calcCells)
        {
            ValInt32 outVal = ValInt32.Zero;
            decimal totEstIncIn = calcCells[1].DecimalVal;
            decimal deductable = calcCells[2].DecimalVal;
            decimal factor = calcCells[3].DecimalVal;
            if (deductable == decimal.Zero && totEstIncIn > decimal.Zero && factor > decimal.Zero)
            {
                outVal = (ValInt32)(int)(totEstIncIn * factor);
            }
            return outVal;
        }

        #region command delegating methods

        private void ExeCmdAutoSetCol(object param)
        {
            SetColumns();
        }

        /// <summary>
        /// The auto-assign command is enabled only while ColsIncomplete is true.
        /// </summary>
        public bool CanCmdAutoSetCol(object param)
        {
            return ColsIncomplete;
        }

        #endregion command delegating methods
    }
}
