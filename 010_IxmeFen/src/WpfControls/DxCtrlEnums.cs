namespace IxmeFen.WpfControls
{
    /// <summary>Kind of a Dx control; the drawing and key handling branch on it.</summary>
    public enum ECtrlType
    {
        None,
        Entry,
        Combo,
        Select,
        Check,
        Radio,
        Push,
        Toggle,
        // the tax controls' own kinds (011)
        Address,
        BoxAuto,
        BoxDate,
        Integer,
        Double,
        WinGrad01,
        WinGrad02,
        // the tax controls' names (011) for a check box, a combo box and a select
        Boolean = Check,
        CbBox = Check,
        ComboBox = Combo,
        TxSelect = Select,
    }

    /// <summary>Display mode of a control, ordered: the code compares with &lt; and &gt;=.</summary>
    public enum ECtrlMode
    {
        Display,
        Hoover,
        Focused,
        Editing,
        TableRecord,
        Printing,
        // compared by the tax controls (011), set by none
        Skip,
        EntrError,
        ReadOnly,
        Unloaded,
        Print = Printing,
        // the tax controls' names (011): editing an entry or a list, and focused in a cell
        Edit = Editing,
        Edt = Editing,
        EditEntry = Editing,
        EntrList = Editing,
        InCell = Focused,
    }

    /// <summary>State of a control, ordered from unusable to enabled.</summary>
    public enum ECtrlState
    {
        None,
        Void,
        Disabled,
        ReadOnly,
        Enabled,
        // compared by the tax controls (011), set by none
        Focused,
    }

    /// <summary>Sign drawn in the menu area of a control.</summary>
    public enum ESignMenu
    {
        None,
        HasData,
        TblData,
        IsTotal,
        IsManual,
        IsOverwrite,
        IsEdit,
        IsCalc,
        HasCalc,
        // the tax controls' names (011), by the cell state each stands for
        Data = HasData,
        RefData = HasData,
        Empty = TblData,
        RefScan = TblData,
        TableTotal = IsTotal,
        Manual = IsManual,
        EditEntry = IsManual,
        Override = IsOverwrite,
        EditOverWrite = IsOverwrite,
        Edit = IsEdit,
        EditChain = IsEdit,
        Calc = IsCalc,
        CalcMove = IsCalc,
        Sum = HasCalc,
        RefCalc = HasCalc,
    }

    /// <summary>Sign drawn in the check area: IsChecked false, true and null.</summary>
    public enum ESignCheck
    {
        None,
        Checked,
        Intermediate,
    }

    /// <summary>Tint of a drawn part; the tint tables have one slot per value (0 to 8).</summary>
    public enum EDrawTint
    {
        None,
        Disabled,
        Enabled,
        Hoover,
        Current,
        Focused,
        Editing,
        ErrorState,
        DefaultState,
        Active = Current,
    }

    /// <summary>Format of a date control's text.</summary>
    public enum EDateFormat
    {
        ShortDate,
        MonthDay,
        MonthYearFirst,
        MonthYearLast,
        // the tax date control's names
        TT4D = ShortDate, TT2D = MonthDay, MM4D = MonthYearFirst, MM4M = MonthYearLast,
    }

    /// <summary>Part of a formatted date-time text.</summary>
    public enum EDateTimePart
    {
        Day,
        Month,
        Year,
        Hour,
        Minute,
        Second,
        Other,
    }

    /// <summary>Window command a system command icon draws.</summary>
    public enum SysCmdType
    {
        CloseWindow,
    }
}
