/*
 * Represents a bookmark-like task that points at one tax cell, with a display name and comment
 * that are kept in step with the owning TaxData. The location is held as a ten-slot int array:
 * slot 0 picks the cell source (1, 2 or 3), slots 1–5 hold form, data or table key, view, item or
 * line, and column, slots 6–8 hold area jump info, and slot 9 holds the form that was current at
 * creation. The array is built from a live cell by CreateKeys, or read back from bytes written by
 * GetRawTaskData. GetCellResult walks the array back into TaxData to find the cell again.
 */
using System;
using IxmeFen;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax
    {
    public class TaxTaskItem : PropNotify, ITaxTaskItem, ITxJump
        {
        public        string                            KeyString     { get; private set; }
        private       TaxData                           m_taxData;
        /// <summary>
        /// Unset slots hold -1; the length is at least 10 after either constructor.
        /// </summary>
        private       int[]                             m_keyJump;
        private       string                            m_displayName;
        private       string                            m_comment;
        private       bool                              m_isComment;
        private       bool                              m_isCreated;

        public        Action<ITaxTaskItem, int, bool>   OnTaskItemChanged
            {
            get                                         ;   set;
            }

        public object FrmTree    { get { return FormKey;     } }
        public object FrmData    { get { return m_keyJump[2];} }
        public int    FrmView    { get { return m_keyJump[3];} }
        public object FrmItm     { get { return m_keyJump[4];} }
        public EFrmCol FrmCol    { get { return m_keyJump[5].ToEnum<EFrmCol>();} }
        public int     AreaRow   { get { return m_keyJump[6];} }
        public int     AreaCol   { get { return m_keyJump[7];} }
        public object  AreaTab   { get { return m_keyJump[8];} }
        public bool    IsTreeItemVisible    { get { return true;   } }
        public string  IconData             { get { return string.Empty; } }
        /// <summary>
        /// Slot 9 wins unless it is -1, e.g. {…, [1]=4, …, [9]=-1} gives 4, while [9]=7 gives 7.
        /// </summary>
        public int     FormKey              { get { return m_keyJump[9] == -1? 
                                                              m_keyJump[1] : m_keyJump[9]; } }
        /// <summary>
        /// Throws if DictTaxFrm has no entry for FormKey, because GetValue then returns the null
        /// default.
        /// </summary>
        public string  FormName             { get { return m_taxData.DictTaxFrm.GetValue(FormKey, null).DisplayName; } }
        public bool    IsValid              { get { return DisplayName.IsUsed(); } }

    #region Serialize Decode / Encode Constructor

    public TaxTaskItem(TaxData taxData, byte[] rawData)
        {
        // Set before loading, so the DisplayName and Comment sets inside SetRawTaskData take the
        // IsCreated branch of UpdateTaskList.
        m_isCreated  = true;
        m_taxData    = taxData;

        //load from binary
        SetRawTaskData(rawData);

        // Assigned last, so the handler is not invoked by the property sets made while loading.
        OnTaskItemChanged = m_taxData.OnTaskItemChanged;
        }

    public TaxTaskItem(ITaxCell taxCell)
        {
        var tupl     = CreateKeys(taxCell);
        m_taxData    = taxCell.TaxData;
        m_keyJump    = tupl.Item1;
        KeyString    = tupl.Item2;
        // Empty cells are toggled to a marked zero before their task info is read.
        if (taxCell.IsEmpty) { taxCell.ToggleMarkZero(); }

        var info     = taxCell .GetTaskItemInfos();
        // Set while m_isCreated is still false, so these assignments neither raise
        // OnTaskItemChanged nor mark the data dirty.
        DisplayName  = info    [0];
        Comment      = info    [1];

        OnTaskItemChanged = m_taxData.OnTaskItemChanged;
        }

    public  byte[]   GetRawTaskData()
        {
        var w = BinaryFactory.GetWriter();
        // Field order here must match the read order in SetRawTaskData: int array, then
        // DisplayName, then Comment.
        w.WriteInt32Array(m_keyJump);
        w.WriteUTF8(DisplayName);
        w.WriteUTF8(Comment);
        return w.GetBinary();
        }

    public  void     SetRawTaskData(byte[] rawBytes)
        {
        var r = BinaryFactory.GetReader(rawBytes);
        m_keyJump   = r.ReadInt32Array(true);
        DisplayName = r.ReadUTF8();
        Comment     = r.ReadUTF8();

        // Shorter arrays are padded with -1 up to ten slots so every indexer up to slot 9 stays in
        // range; e.g. a stored 7-slot array keeps its values in slots 0–6 and gets -1 in 7–9.
        // Longer arrays are kept as read.
        if (m_keyJump.Length < 10) { 
            int[] backup = m_keyJump;
            m_keyJump = new int[] {-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};
            for (int i = 0; i < backup.Length; i++) { m_keyJump[i] = backup[i]; }
            }

        KeyString = CreateKeyString(m_keyJump);
        }

#endregion
#region Data Properties

    public  string   DisplayName 
        {
        get                       { return m_displayName; }
        set                       { 
            SetPropChanged(ref m_displayName, value, () => UpdateTaskList()); 
            }
        }
    public  string   Comment
        {
        get                       { return m_comment; }
        set                       { 
            SetPropChanged(ref m_comment, value, () => UpdateTaskList()); 
            }
        }
    public  bool     IsComment
        {
        get                       { return m_isComment; }
        set                       { 
            SetPropChanged(ref m_isComment, value); 
            }
        }
    public  bool     IsCreated
        {
        get                       { return m_isCreated; }
        set                       { 
            SetPropChanged(ref m_isCreated, value, () => UpdateTaskList()); 
            }
        }

    /// <summary>
    /// Runs after DisplayName, Comment or IsCreated change; it refreshes IsComment and, only for
    /// created items, notifies with index -1 and flags TaxData as dirty.
    /// </summary>
    private  void UpdateTaskList()
        {
        IsComment = Comment.IsUsed();
        if (IsCreated)  { 
            OnTaskItemChanged?.Invoke(this, -1, false);
            m_taxData.SetDataDirty(); 
            }
        }

#endregion
#region Method

    public ITaxCell   GetCellResult()
        {
        ITaxCell result = null;
        // Slot 0 selects the source: 1 form item cell, 2 table calc line cell, 3 Prs cell; any
        // other value, including -1, returns null.
        int      dict   = m_keyJump[0];
        try {
            switch (dict)
                {
                case 1: {
                    int    dataKey = m_keyJump[2];
                    int    viewKey = m_keyJump[3];
                    int    frmKey  = m_keyJump[4];
                    EFrmCol frmCol = m_keyJump[5].ToEnum<EFrmCol>();
                    result         = m_taxData.Frm[dataKey].View[viewKey].
                                              Itm[frmKey][frmCol]; 
                    break;
                    }
                case 2: {
                    int    tblKey  = m_keyJump[2];
                    int    viewKey = m_keyJump[3];
                    int    datRow  = m_keyJump[4];
                    int    calCol  = m_keyJump[5];

                    // Both keys must be set, since CreateKeys leaves them -1 when no table line
                    // was found.
                    if (tblKey > -1 && viewKey > -1)
                        result = m_taxData.Tbl[tblKey].View[viewKey].Calc.
                                           GetAbsLine(datRow)?.GetColCell(calCol, false);
                    break;
                    }
                case 3: {
                    int    rtnKey  = m_keyJump[4];
                    EPrsCol prsCol = m_keyJump[5].ToEnum<EPrsCol>();
                    result         = m_taxData.Prs[rtnKey][prsCol];
                    break;
                    }
                }
            } catch { }
        return  result;
        }

    /// <summary>
    /// Returns the ten-slot key array and its KeyString; a cell that fits none of the three
    /// branches keeps -1 in slots 0–8 and only fills slot 9.
    /// </summary>
    public static (int[], string) 
                      CreateKeys(ITaxCell taxCell)
        {
        int[]  keysInt    = new int [] {-1, -1, -1, -1, -1, -1, -1, -1, -1, -1};
        int    frmKey     = (int)taxCell.TaxForm;
        string keyString  = null;

        if (taxCell.TaxDict == ETaxDict.Val) {
            if (taxCell.DataKey != null) {
                keysInt[0]   = 1;
                keysInt[1]   = frmKey;
                keysInt[2]   = (int)taxCell.DataKey;
                keysInt[3]   = taxCell.ViewKey;
                keysInt[4]   = (int)taxCell.TaxKey;
                keysInt[5]   = (int)taxCell.FrmCol ;
                }
            else if (taxCell.TaxKey != null) {
                keysInt[0]   = 3;
                keysInt[1]   = frmKey;
                keysInt[4]   = (int)taxCell.TaxKey;
                keysInt[5]   = (int)taxCell.PrsCol ;
                }
            }
        else if (taxCell.TaxDict == ETaxDict.Tbl && 
                 taxCell.TblLine != null) {
            keysInt[0]   = 2;
            keysInt[1]   = frmKey;
            keysInt[2]   = (int)taxCell.TblLine.Calc.KeyData;
            keysInt[3]   = taxCell.TblLine.Calc.KeyView;
            keysInt[4]   = taxCell.TblLine.DatRow;
            keysInt[5]   = (int)taxCell.CalcCol ;

            var    treeItm = taxCell.TaxData.DictTaxFrm.GetValue(frmKey, null);
            // Area row, column and tab come from the form's tree item and stay -1 when the form or
            // its jump info is absent.
            int[]  areaInf = treeItm?.GetJumpInfo(taxCell.TblLine);
            if (areaInf   != null) {
                keysInt[6] = areaInf[0];
                keysInt[7] = areaInf[1];
                keysInt[8] = areaInf[2];
                }
            }

        keysInt   [9] = (int)taxCell.TaxData.CurrentTaxForm;

        //pack into a string
        keyString     = CreateKeyString(keysInt);
        return (keysInt, keyString);
        }

    private static string CreateKeyString(int[] k)
        {
        // Leaves out the area slots 6–8, so two tasks differing only in area info share a key;
        // e.g. {1,5,2,0,17,3,…,8} gives "1|5|2|0|17|3|8|".
        return $"{k[0]}|{k[1]}|{k[2]}|{k[3]}|{k[4]}|{k[5]}|{k[9]}|";
        }

    #endregion
    }
}
