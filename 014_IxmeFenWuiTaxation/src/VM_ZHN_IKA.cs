/*
 * View model for a tax allocation form whose figures are spread over eight columns: cColSte,
 * cColMain, five location columns each set by a canton or country, and cColSum. The constructor
 * sets four form titles and creates the auto-set command. Init hooks a trigger on the default view
 * of the EST table and binds the form's recalc cell to the canton and country cells of the
 * location columns. It then checks the data and runs a first summary. MaintainUIStates turns the
 * active flag and each column's location into per-column flags, which the IsHideCol properties
 * pass to the view through property-change notifications.
 */
using System.Windows;
using IxmeFen.Mvvm;

using IxmeFen.Defines;
using IxmeFen.Value;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
   /// <summary>
   /// class VM_ZHN_IKA
   /// </summary>
   public partial class VM_ZHN_IKA : TaxFrmItem
   {
      /// <summary>
      /// ExeCmdAutoSetCol and CanCmdAutoSetCol are its execute and can-execute handlers, set in the
      /// constructor; the private setter keeps outside code from replacing it.
      /// </summary>
      public VMCommand CmdAutoSetCol { get; private set; }
      //
      const int cColSte = 0;
      const int cColMain = 1;
      /// <summary>
      /// Indexes 2 to 6 are the five location columns; Init and MaintainUIStates treat exactly this
      /// inclusive range as the columns that carry a canton or a country.
      /// </summary>
      const int cCanton1 = 2;
      const int cCanton2 = 3;
      const int cCanton3 = 4;
      const int cCanton4 = 5;
      const int cCanton5 = 6;
      const int cColSum = 7;
      /// <summary>
      /// Number of columns, so valid column indexes run from 0 to 7; the loop in MaintainUIStates
      /// stops before this value.
      /// </summary>
      const int cColCount = 8;
      /// <summary>
      /// Each view index is one above its matching column index, with 0 for the form itself:
      /// cViewSte = 1 against cColSte = 0, cViewCol1 = 3 against cCanton1 = 2, and cViewSum = 8
      /// against cColSum = 7.
      /// </summary>
      public const int cViewFrm = 0;
      public const int cViewSte = 1;
      public const int cViewMain = 2;
      public const int cViewCol1 = 3;
      public const int cViewCol2 = 4;
      public const int cViewCol3 = 5;
      public const int cViewCol4 = 6;
      public const int cViewCol5 = 7;
      public const int cViewSum = 8;
      const int cViewCount = 9;
      /// <summary>
      /// Value kinds, one for each m_cellCol array from m_cellColEstProfit to m_cellColRepValSubG,
      /// in the same order; cValCount = 11 matches those eleven arrays.
      /// </summary>
      const int cEstProfit = 0;
      const int cTaxValSrc = 1;
      const int cTaxValSrcP = 2;
      const int cTaxValSrcG = 3;
      const int cRepValSrc = 4;
      const int cTaxValMain = 5;
      const int cRepValAdd = 6;
      const int cTaxSrcAddP = 7;
      const int cTaxSrcAddG = 8;
      const int cRepValSubP = 9;
      const int cRepValSubG = 10;
      const int cValCount = 11;
      /// <summary>
      /// The form's data key (its own EDatZHN slot).
      /// </summary>
      const int cVMID = (int)EDatZHN.SteIKA;
      //
      TblView m_estView;
      /// <summary>
      /// These flags feed ColsIncomplete, and m_isIKAActive also gates every column in
      /// MaintainUIStates.
      /// </summary>
      bool m_isESTOutbound;
      bool m_isESTActive;
      bool m_isIKAActive;
      bool m_isFormulaActive;
      //
      FrmItm m_ikaCTot394;
      FrmItm m_ikaCTot396;
      FrmItm m_ikaCTot494;
      FrmItm m_ikaCTot496;
      FrmItm m_hfaCVal290;
      //
      string[] m_colCaptions;
      ECountry[] m_colCountries;
      EAdm1CH[] m_colCantons;
      //
      bool[] m_colActive;
      //
      //---
      // fundamental form settings
      public string[] ColCaptions
      {
         get { return m_colCaptions; }
         set { m_colCaptions = value; }
      }

      public bool IsHideCol1 
      { 
         // Col1 reads array index 2 (cCanton1) because indexes 0 and 1 belong to the two fixed
         // columns; Col2 to Col5 are shifted the same way.
         get { return !m_colActive[cCanton1]; } 
      }
      public bool IsHideCol2 
      { 
         get { return !m_colActive[cCanton2]; } 
      }
      public bool IsHideCol3
      {
         get { return !m_colActive[cCanton3]; } 
      }
      public bool IsHideCol4 
      { 
         get { return !m_colActive[cCanton4]; } 
      }
      public bool IsHideCol5 
      { 
         get { return !m_colActive[cCanton5]; } 
      }
      public bool ColsIncomplete
      {
         // True only when m_isESTOutbound is set and m_isIKAActive or m_isESTActive is clear. For
         // example, outbound with IKA active and EST inactive gives true, while not outbound gives
         // false whatever the other two hold.
         get { return m_isESTOutbound && (!m_isIKAActive || !m_isESTActive); }
      }
      //
      //---
      // form cells
      ITaxCell<ValBool> m_cellFrmRecalc;
      ITaxCell<ValBool> m_cellIsActive;
      /// <summary>
      /// Per-column cell arrays indexed by the column constants; Init reads m_cellColCanton and
      /// m_cellColCountry only at indexes 2 to 6, so those entries must be set before it runs.
      /// </summary>
      ITaxCell<ECountry>[] m_cellColCountry;
      ITaxCell<EAdm1CH>[] m_cellColCanton;
      ITaxCell<ValInt32>[] m_cellColEstProfit;
      ITaxCell<ValInt32>[] m_cellColTaxValSrc;
      ITaxCell<ValInt32>[] m_cellColTaxValSrcP;
      ITaxCell<ValInt32>[] m_cellColTaxValSrcG;
      ITaxCell<ValInt32>[] m_cellColRepValSrc;
      ITaxCell<ValInt32>[] m_cellColTaxValMain;
      ITaxCell<ValInt32>[] m_cellColRepValAdd;
      ITaxCell<ValInt32>[] m_cellColTaxSrcAddP;
      ITaxCell<ValInt32>[] m_cellColTaxSrcAddG;
      ITaxCell<ValInt32>[] m_cellColRepValSubP;
      ITaxCell<ValInt32>[] m_cellColRepValSubG;
      ITaxCell<ValInt32>[] m_ika2_AssIct;
      ITaxCell<ValInt32>[] m_ika2_AssBiz;
      ITaxCell<ValInt32>[] m_ika2_AssHbs;
      ITaxCell<ValInt32>[] m_ika2_AssPos1;
      ITaxCell<ValInt32>[] m_ika2_AssPos2;
      ITaxCell<ValInt32>[] m_ika2_AssFenlevel;
      ITaxCell<ValInt32>[] m_ika2_AssTot;
      ITaxCell<ValDecNano>[] m_ika2_AssPrc;
      ITaxCell<ValInt32>[] m_ika2_DbtSte;
      ITaxCell<ValInt32>[] m_ika2_DbtBiz;
      ITaxCell<ValInt32>[] m_ika2_DbtPos1;
      ITaxCell<ValInt32>[] m_ika2_DbtPos2;
      ITaxCell<ValInt32>[] m_ika2_DbtSum1;
      ITaxCell<ValInt32>[] m_ika2_DbtPos3;
      ITaxCell<ValInt32>[] m_ika2_DbtPos4;
      ITaxCell<ValInt32>[] m_ika2_DbtSum2;
      ITaxCell<ValInt32>[] m_ika2_DbtPos5;
      ITaxCell<ValInt32>[] m_ika2_DbtPos6;
      ITaxCell<ValInt32>[] m_ika2_DbtPos7;
      ITaxCell<ValInt32>[] m_ika2_DbtTot;
      ITaxCell<ValBool> m_ika3_EqtNoRate;
      ITaxCell<ValDblK1> m_ika3_EqtRate;
      ITaxCell<ValInt32>[] m_ika3_IncHbs;
      ITaxCell<ValInt32>[] m_ika3_IncIct;
      ITaxCell<ValInt32>[] m_ika3_RedAvw;
      ITaxCell<ValInt32>[] m_ika3_IncDbtB;
      ITaxCell<ValInt32>[] m_ika3_EqtTot;
      ITaxCell<ValInt32>[] m_ika3_EqtInt1;
      ITaxCell<ValInt32>[] m_ika3_IncPos1;
      ITaxCell<ValInt32>[] m_ika3_IncPos2;
      ITaxCell<ValInt32>[] m_ika3_IncTot1;
      ITaxCell<ValInt32>[] m_ika3_IncLoss1;
      ITaxCell<ValInt32>[] m_ika3_IncSum1;
      ITaxCell<ValInt32>[] m_ika3_RedDbtP;
      ITaxCell<ValInt32>[] m_ika3_RedDbtB;
      ITaxCell<ValInt32>[] m_ika3_IncPos3;
      ITaxCell<ValInt32>[] m_ika3_IncSum2;
      ITaxCell<ValInt32>[] m_ika3_IncLoss2;
      ITaxCell<ValInt32>[] m_ika3_EqtInt2;
      ITaxCell<ValInt32>[] m_ika3_IncLoss3;
      ITaxCell<ValInt32>[] m_ika3_IncSum3;
      ITaxCell<ValInt32>[] m_ika3_IncSalP1;
      ITaxCell<ValInt32>[] m_ika3_IncSalP2;
      ITaxCell<ValInt32>[] m_ika3_IncBizP1;
      ITaxCell<ValInt32>[] m_ika3_IncBizP2;
      ITaxCell<ValInt32>[] m_ika3_IncPos4;
      ITaxCell<ValInt32>[] m_ika3_IncPos5;
      ITaxCell<ValInt32>[] m_ika3_IncRent;
      ITaxCell<ValInt32>[] m_ika3_IncFenlevel;
      ITaxCell<ValInt32>[] m_ika3_RedJobP1;
      ITaxCell<ValInt32>[] m_ika3_RedJobP2;
      ITaxCell<ValInt32>[] m_ika3_Red3rd;
      ITaxCell<ValInt32>[] m_ika3_RedPens;
      ITaxCell<ValInt32>[] m_ika3_RedPos1;
      ITaxCell<ValInt32>[] m_ika3_RedPos2;
      ITaxCell<ValInt32>[] m_ika3_IncSum4;
      ITaxCell<ValInt32>[] m_ika4_IncSum5;
      ITaxCell<ValInt32>[] m_ika4_IncLoss4;
      ITaxCell<ValInt32>[] m_ika4_IncSum6;
      ITaxCell<ValDecNano>[] m_ika4_PrcSum6;
      ITaxCell<ValInt32>[] m_ika4_RedAliH;
      ITaxCell<ValInt32>[] m_ika4_RedAliC;
      ITaxCell<ValInt32>[] m_ika4_RedDual;
      ITaxCell<ValInt32>[] m_ika4_RedStudy;
      ITaxCell<ValInt32>[] m_ika4_RedHKK;
      ITaxCell<ValInt32>[] m_ika4_RedHVP;
      ITaxCell<ValInt32>[] m_ika4_RedAPP;
      ITaxCell<ValInt32>[] m_ika4_RedAGZ;
      ITaxCell<ValInt32>[] m_ika4_RedPos3;
      ITaxCell<ValInt32>[] m_ika4_RedPos4;
      ITaxCell<ValInt32>[] m_ika4_RedFenlevel;
      ITaxCell<ValInt32>[] m_ika4_IncSum7;
      ITaxCell<ValInt32>[] m_ika4_IncLoss5;
      ITaxCell<ValInt32>[] m_ika4_IncSum8;
      ITaxCell<ValDecNano>[] m_ika4_PrcSum8;
      ITaxCell<ValInt32>[] m_ika4_RedChld;
      ITaxCell<ValInt32>[] m_ika4_RedSupp;
      ITaxCell<ValInt32>[] m_ika4_RedCare;
      ITaxCell<ValInt32>[] m_ika4_RedPos5;
      ITaxCell<ValInt32>[] m_ika4_RedPos6;
      ITaxCell<ValInt32>[] m_ika4_IncSum9;
      ITaxCell<ValInt32>[] m_ika4_RedAuto;
      ITaxCell<ValInt32>[] m_ika4_IncTot;
      //
      //---
      /// <summary>
      /// constructor
      /// </summary>
      public VM_ZHN_IKA() : base(ETaxFrmDisplay.ViewWithPrintPreview, EFrmZHN.SteIKA1, EFrmZHN.SteIKA1, 4, 1)
      {
         // FormTitles is filled at indexes 0 to 3, so the base constructor must leave it with at
         // least four entries.
         this.PrintDuplex = true;
         this.FormTitles[0] = "Steuerausscheidung - Zuteilung";
         this.FormTitles[1] = "Steuerausscheidung - Vermögen";
         this.FormTitles[2] = "Steuerausscheidung - Einkommen";
         this.FormTitles[3] = "Steuerausscheidung - Reineinkommen";
         CmdAutoSetCol = new VMCommand(ExeCmdAutoSetCol, CanCmdAutoSetCol, null);
      }
      //
      //---
      /// <summary>
      /// The allocation follows the property lines of the EST table: a change there summarizes it
      /// again, and the form's recalc cell does so when a column's canton or country changes.
      /// </summary>
      public override void Init()
      {
         m_estView = TaxData.Tbl[ETblZHN.EST0].Default;
         // Registers EstCalcTrigger with the number 1500 on the EST view's calculation, so changes
         // in the EST table lead to a new summary.
         m_estView.Calc.AddTrigger(1500, EstCalcTrigger);
         var locCells = new List<ITaxCell>();
         // Collects ten cells, the canton and the country of each location column from 2 to 6; a
         // change in any of them makes the recalc cell run RecalcFrmData.
         for (int i = cCanton1; i <= cCanton5; i++)
         {
            locCells.Add(m_cellColCanton[i]);
            locCells.Add(m_cellColCountry[i]);
         }
         m_cellFrmRecalc.SetCalcFunc(false, RecalcFrmData).UseCells(locCells.ToArray());
         CheckData();
         // The first summary runs at the end of Init, after the recalc cell is wired, so the form
         // reflects the EST table without waiting for a trigger.
         EstSummarize(m_estView.Calc);
      }

      public override void InitFocus() => SetInitCell(null);

      /// <summary>
      /// Clears every cell of the form's own data slot, which is found through cVMID.
      /// </summary>
      public override void RunClear() => FrmClear(TaxData.Frm[(EDatZHN)cVMID].View.ToArray());

      /// <summary>
      /// Clearing is offered only while the form holds data.
      /// </summary>
      public override bool CanClear => HasData;

      /// <summary>
      /// After a summary: a column takes part while the allocation is active and, for the five
      /// other locations, while it has a canton or a foreign country; the view's column flags follow.
      /// </summary>
      void MaintainUIStates()
      {
         for (int i = cColSte; i < cColCount; i++)
         {
            // Columns outside 2 to 6 always count as located. A location column counts when its
            // canton is nonzero or its country is neither Unknown nor Schweiz; for example, canton
            // 0 with country Schweiz gives false, so that column is hidden.
            bool hasLoc = i < cCanton1 || i > cCanton5 || m_colCantons[i] != 0 ||
               m_colCountries[i].NotAnyOf(ECountry.Unknown, ECountry.Schweiz);
            // With m_isIKAActive clear, every column, the fixed ones included, becomes inactive.
            m_colActive[i] = m_isIKAActive && hasLoc;
         }
         // Raised only after all flags are set, so bindings read one consistent set of values.
         RaisePropChanged(nameof(IsHideCol1));
         RaisePropChanged(nameof(IsHideCol2));
         RaisePropChanged(nameof(IsHideCol3));
         RaisePropChanged(nameof(IsHideCol4));
         RaisePropChanged(nameof(IsHideCol5));
         // ColsIncomplete depends only on the three flags, not on m_colActive; raising it here
         // lets the view refresh it together with the columns.
         RaisePropChanged(nameof(ColsIncomplete));
      }
   }
}
