using System;
using System.Collections.Generic;
using System.Linq;

namespace IxmeFen.WpfTax;

/// <summary>
/// Verallgemeinerte Schnittstelle einer Steuerdaten-Zelle, an WPF gebunden
/// </summary>
public partial class TaxCell<TValue> : ITaxCell
{
    #region Eigenschaften Interface ITaxCell

    /// <summary>
    /// Command-Objekt für externen Rechendialog
    /// </summary>
    public IxmeFen.Mvvm.VMCommand CalcDialogCmd => TaxCellRef?.CalcDialogCmd;

    /// <summary>
    /// Umkehrreferenzen der Zelle, welche auf diese steuert
    /// </summary>
    public List<RefTaxCell> RefCells => TaxCellRef?.RefCells;

    /// <summary>
    /// Editier-Zellen der Zelle, welche andere Zellen steuert
    /// </summary>
    public List<TaxSubEdit> EditCells => TaxCellRef?.EditCells;

    /// <summary>
    /// Berechnungs-Zellen der Zelle, welche auf andere Zellen steuert
    /// </summary>
    public List<ITaxCell> CalcCells => TaxCellRef?.CalcCells;

    /// <summary>
    /// Der ursprünglich gesetzte Wert der Zelle
    /// </summary>
    public object OrgValue { get; private set; }

    /// <summary>
    /// Zelle enthält einen Aufzählungstyp
    /// </summary>
    public bool IsEnumVal { get; private set; }

    /// <summary>
    /// Gibt die Steuerdaten zur Zelle an
    /// </summary>
    public TaxData TaxData { get; private set; }

    /// <summary>
    /// Gibt die Eingabeform zur Zelle an
    /// </summary>
    public ETaxDict TaxDict { get; private set; }

    /// <summary>
    /// Gibt den Steuerdatensatz zur Zelle an
    /// </summary>
    public object TaxForm { get; private set; }

    /// <summary>
    /// Gibt die Prognosespalte zur Zelle an
    /// </summary>
    public EPrsCol PrsCol { get; set; }

    /// <summary>
    /// Gibt die Formularspalte zur Zelle an
    /// </summary>
    public IxmeFen.TaxDefines.EFrmCol FrmCol { get; set; }

    /// <summary>
    /// Gibt den BTON Steuery-Typ zur Zelle an
    /// </summary>
    public IxmeFen.Serializer.EBtonValue TagValue { get; private set; }

    /// <summary>
    /// Gibt die BTON Steuerdaten-Währung zur Zelle an
    /// </summary>
    public IxmeFen.Defines.EMoney TagMoney { get; private set; }

    /// <summary>
    /// Gibt die Tabellen-Zeilenschnittstelle zur Zelle an
    /// </summary>
    public ITblLine TblLine { get; private set; }

    /// <summary>
    /// Gibt den Tabellenspaltenbezeichner zur Zelle an
    /// </summary>
    public object CalcCol { get; private set; }
    object ITaxCell.EditValue => EditValue;

    /// <summary>
    /// Format-Zeichenfolge für eigenes Format
    /// </summary>
    public string TaxValFmtString { get; private set; }

    /// <summary>
    /// Format-Culture für eigenes Format
    /// </summary>
    public System.Globalization.CultureInfo TaxValFmtCulture { get; private set; }

    #endregion

    #region Common-Properties

    /// <summary>
    /// Ob die Zelle einen externen Rechendialog öffnen kann
    /// </summary>
    public bool HasDialog
    {
        // The flag is checked first because reading TaxCellRef creates the calculation object on
        // demand; a cell without links gets false without allocating one.
        get { return m_isTaxCellRef ? TaxCellRef.HasDialog : false; }
    }

    /// <summary>
    /// Schlüssel für Steuerdaten, Steuerformular- und Steuerelementversion
    /// </summary>
    public object DataKey => m_keyData;

    /// <summary>
    /// Schlüssel für Steuerformularversion
    /// </summary>
    public int ViewKey => m_keyView;

    /// <summary>
    /// Schlüssel für Steuerelementversion
    /// </summary>
    public object TaxKey => m_keyItm;

    /// <summary>
    /// Zelle enthält eine Berechnung mit Steuerdatenwert
    /// </summary>
    public bool IsTaxVal => IsValType;

    /// <summary>
    /// Heißt auf andere Zellen verlinkt für Rechenmenü
    /// </summary>
    public bool IsLinkMenu => m_hasRefFunc || m_hasSubEdits || m_hasManualSwap;

    /// <summary>
    /// Steuerjahr als ganzzahlige Zahl
    /// </summary>
    public int TaxYear => TaxData.TaxYear;

    /// <summary>
    /// Der Mindestwert der Zelle
    /// </summary>
    public TValue MinValue => m_minValue;

    /// <summary>
    /// Der Maximalwert der Zelle
    /// </summary>
    public TValue MaxValue => m_maxValue;

    /// <summary>
    /// Die Zelle ist komplett blockiert
    /// </summary>
    public bool IsBlocked => m_isBlocked;

    /// <summary>
    /// Calc- und Text-Wert befinden sich im leeren Wert-Zustand
    /// </summary>
    public bool IsCalcEmpty => IsValueEmpty(this.CalcValue, this.TextValue);

    /// <summary>
    /// Gibt an, ob der Wert ein Datum ist (Sonderbehandlung)
    /// </summary>
    private bool IsDateVal => this.TagValue == IxmeFen.Serializer.EBtonValue.DTE;

    /// <summary>
    /// Nullwert-Anzeige ist nicht aktiviert
    /// </summary>
    private bool HideZero => !m_showZero && !this.IsManualOverwrite;

    /// <summary>
    /// Überschreiben per manueller Eingabe ist aktiviert
    /// </summary>
    private bool IsManualOverwrite => (CellState & ECellState.ManualOverwrite) == ECellState.ManualOverwrite;

    /// <summary>
    /// Soll Zahlenzeichenfolge in Kästchen angezeigt werden
    /// </summary>
    public bool IsBoxedFont => m_boxedFont && TaxData.AllowBoxedFonts;

    /// <summary>
    /// Legt das eigene Zahlenformat fest
    /// </summary>
    public IxmeFen.Value.EValFormat TaxValFormat { get; set; } = IxmeFen.Value.EValFormat.FixSuffix;

    #endregion

    #region Initialisierung

    /// <summary>
    /// Initialisiert ein ungebundenes Objekt zum Zellen-Editieren
    /// </summary>
    public TaxCell() { }

    /// <summary>
    /// Initialisiert ein ungebundenes Objekt zum Zellen-Editieren
    /// </summary>
    /// <param name="taxData">Aktuelle Steuerdaten</param>
    /// <param name="isValType">Ist die angebundene Eigenschaft ein Steuerdaten-Typ</param>
    public TaxCell(TaxData taxData, bool isValType)
    {
        this.TaxData = taxData;
        this.IsValType = isValType;
    }

    /// <summary>
    /// Initialisiert ein ungebundenes Objekt zum Zellen-Editieren
    /// </summary>
    /// <param name="taxData">Aktuelle Steuerdaten</param>
    /// <param name="taxDict">Aktuelle Eingabeform</param>
    /// <param name="taxForm">Aktuelle Steuerdatensatz-Klasse</param>
    /// <param name="keyData">Schlüssel für Steuerdaten, Steuerformular- und Steuerelementversion</param>
    /// <param name="keyView">Schlüssel für Steuerformularversion</param>
    /// <param name="keyItm">Schlüssel für Steuerelementversion</param>
    /// <param name="frmCol">Aktuelle Steuerformularspalte</param>
    /// <param name="prsCol">Spaltenflag für Prognoseformular</param>
    /// <param name="cellFmts">Zellenformat-Flags</param>
    public void InitCell(TaxData taxData, ETaxDict taxDict, object taxForm,
        object keyData, int keyView, object keyItm, IxmeFen.TaxDefines.EFrmCol frmCol, EPrsCol prsCol, ECellFmts cellFmts)
    {
        // InitCell may run on a cell built with the parameterless constructor, so every key and
        // context value is assigned here rather than relying on the constructors.
        this.TaxData = taxData;
        this.TaxDict = taxDict;
        this.TaxForm = taxForm;
        m_keyData = keyData;
        m_keyView = keyView;
        m_keyItm = keyItm;
        this.FrmCol = frmCol;
        this.PrsCol = prsCol;

        // HasRecent is only ever added here, never removed, so an earlier flag survives a second
        // InitCell.
        if ((cellFmts & ECellFmts.HasRecent) == ECellFmts.HasRecent)
        {
            this.CellState |= ECellState.HasRecent;
        }

        m_showZero = (cellFmts & ECellFmts.ShowZero) == ECellFmts.ShowZero;
        m_boxedFont = (cellFmts & ECellFmts.BoxFont) == ECellFmts.BoxFont;
        // A table column stop is taken directly from the format flags and cannot be changed
        // afterwards through a setter.
        this.IsColStop = (cellFmts & ECellFmts.TblStop) == ECellFmts.TblStop;
        bool isChoiceList = ((cellFmts & ECellFmts.LstData) == ECellFmts.LstData);
        System.Type uType = typeof(TValue);

        // If the bound value already is an IVal, the cell is treated as a tax value type even when
        // constructed with isValType false. The tag and currency then come from the value's own
        // metadata and take precedence over the type switch below.
        if (this.EditValue is IxmeFen.Value.IVal iVal)
        {
            this.IsValType = true;
            IxmeFen.Value.IValMeta meta = iVal.ValMeta;
            this.TagValue = meta.EntryType;
            this.TagMoney = meta.MoneyType;
        }

        // Choice lists and enums of a plain type are stored and serialized as 32-bit integers. An
        // IVal-based choice keeps the tag read from its metadata.
        if (isChoiceList || uType.IsEnum)
        {
            if (!this.IsValType)
            {
                this.TagValue = IxmeFen.Serializer.EBtonValue.I32;
                this.TagMoney = IxmeFen.Defines.EMoney.None;
            }
            this.IsEnumVal = true;
        }
        else if (!this.IsValType)
        {
            // This flag is only consulted by IsValueEmpty as a fallback for plain types that are
            // not enums, strings or dates.
            m_isConvertible = typeof(System.IConvertible).IsAssignableFrom(uType);
            switch (System.Type.GetTypeCode(uType))
            {
                // These type codes deliberately leave TagValue and TagMoney untouched, so they
                // keep whatever was set before.
                case System.TypeCode.Char:
                case System.TypeCode.SByte:
                case System.TypeCode.UInt16:
                case System.TypeCode.UInt32:
                    break;
                case System.TypeCode.Boolean:
                    this.TagValue = IxmeFen.Serializer.EBtonValue.BL8;
                    this.TagMoney = IxmeFen.Defines.EMoney.None;
                    break;
                case System.TypeCode.DateTime:
                    this.TagValue = IxmeFen.Serializer.EBtonValue.DTE;
                    this.TagMoney = IxmeFen.Defines.EMoney.None;
                    break;
                case System.TypeCode.Byte:
                    this.TagValue = IxmeFen.Serializer.EBtonValue.U08;
                    this.TagMoney = IxmeFen.Defines.EMoney.None;
                    break;
                case System.TypeCode.Int16:
                    this.TagValue = IxmeFen.Serializer.EBtonValue.I16;
                    this.TagMoney = IxmeFen.Defines.EMoney.None;
                    break;
                case System.TypeCode.Int32:
                    this.TagValue = IxmeFen.Serializer.EBtonValue.I32;
                    this.TagMoney = IxmeFen.Defines.EMoney.None;
                    break;
                case System.TypeCode.Int64:
                    this.TagValue = IxmeFen.Serializer.EBtonValue.I64;
                    this.TagMoney = IxmeFen.Defines.EMoney.None;
                    break;
                case System.TypeCode.String:
                    this.TagValue = IxmeFen.Serializer.EBtonValue.STG;
                    this.TagMoney = IxmeFen.Defines.EMoney.None;
                    break;
                // Other type codes, such as floating point, also leave the tag unchanged.
                default:
                    break;
            }
        }
        // The date bounds are set only after the tag is final, because IsDateVal reads TagValue.
        // The casts require TValue to accept a ValDateOnly value.
        if (this.IsDateVal)
        {
            m_minValue = (TValue)(object)IxmeFen.Value.ValDateOnly.Min;
            m_maxValue = (TValue)(object)IxmeFen.Value.ValDateOnly.Max;
        }
        // IsStringVal is derived last so it reflects the final tag from either the IVal metadata
        // or the type switch.
        this.IsStringVal = this.TagValue == IxmeFen.Serializer.EBtonValue.STG;
    }

    /// <summary>
    /// Beendet die Zelle
    /// </summary>
    public void ShutCell()
    {
        // The flag check avoids creating a calculation object just to clear it. All four clear
        // options are passed so every link, sum, check and calculation is removed before the
        // reference is dropped.
        if (m_isTaxCellRef)
        {
            TaxCellRef.ClearCellRefs(true, true, true, true);
        }
        m_taxCellRef = null;
        m_isTaxCellRef = false;
        m_isSimpleToggle = false;
        m_toggleCellRef = null;
        // The state is reset wholesale, so flags such as ReadOnly, ManualEntry or HasRecent do not
        // outlive the cell's shutdown.
        this.CellState = ECellState.None;
    }

    /// <summary>
    /// Weist die Tabellenzeile der Zelle zu
    /// </summary>
    /// <param name="tblLine">Die zugehörige Tabellenzeile</param>
    /// <param name="calcCol">Der Spaltenbezeichner</param>
    public void AttachTable(ITblLine tblLine, object calcCol)
    {
        this.TblLine = tblLine;
        this.CalcCol = calcCol;
    }

    /// <summary>
    /// Legt fest, ob die Zelle schreibgeschützt sein soll (außer schreibgeschütztem, zuletzt)
    /// </summary>
    /// <param name="newState">Ob schreibgeschützt</param>
    public void SetReadOnly(bool newState)
    {
        // Cells made non-editable by a sum, a fixed calculation or edit cells ignore this call, so
        // a form-wide read-only toggle can never unlock them.
        if (!m_isNonEdit)
        {
            m_isBlocked = newState;
            this.IsReadOnly = newState;
        }
    }

    /// <summary>
    /// Legt fest, ob die Zelle Nullwerte anzeigen soll
    /// </summary>
    /// <param name="newState">Ob Nullwert anzeigen</param>
    public void SetShowZero(bool newState)
    {
        m_showZero = newState;
    }

    /// <summary>
    /// Legt die Beschreibung der Zelle fest
    /// </summary>
    /// <param name="description">Zeichenfolge zur Zelle</param>
    public void SetDescription(string description)
    {
        this.Description = description;
    }

    #endregion

    #region Typisierte Get-Meldungen

    public double DoubleVal
    {
        get
        {
            return this.IsValType ? (m_editValue as IxmeFen.Value.IVal).DoubleVal : m_editValue.ToDouble();
        }
    }

    public decimal DecimalVal
    {
        get
        {
            // The non-IVal path converts through double, so a plain value passes through double
            // precision before it becomes a decimal.
            return this.IsValType ? (m_editValue as IxmeFen.Value.IVal).DecimalVal : (decimal)m_editValue.ToDouble();
        }
    }

    public int Int32Val
    {
        get
        {
            if (this.IsValType)
                return (m_editValue as IxmeFen.Value.IVal).Int32Val;
            else if (this.IsEnumVal)
                return m_choiceCurrent?.ItemKey ?? 0;
            return m_editValue.ToInteger();
        }
    }

    public bool BooleanVal
    {
        get { return this.IsChecked; }
    }

    public string StringVal
    {
        // Enum cells return the display name of the choice, or null without one. Other cells
        // return the edit text as entered, not a formatted value.
        get { return this.IsEnumVal ? m_choiceCurrent?.ItemName : m_editText; }
    }

    public System.DateOnly DateOnlyVal
    {
        // A cell that is not a date yields the default DateOnly, 0001-01-01, instead of throwing.
        get { return this.IsDateVal ? (System.DateOnly)(m_editValue as IxmeFen.Value.IVal).InnerVal : new System.DateOnly(); }
    }

    public TEnum GetEnumVal<TEnum>()
    {
        // The cast uses the raw bound value, so TEnum must match TValue or its boxed form.
        return this.IsEnumVal ? (TEnum)this.GetObjVal() : default;
    }

    #endregion

    #region Initialisierung Work-Typ

    /// <summary>
    /// Gibt das zugehörige Berechnungsobjekt an. Es wird bei Bedarf erzeugt
    /// </summary>
    private TaxCellRef<TValue> TaxCellRef
    {
        get
        {
            // The calculation object is created on first access and kept until ShutCell. Every
            // setup method below goes through this getter, so a cell gets one only once a link,
            // sum, check or rule is configured.
            if (!m_isTaxCellRef)
            {
                m_taxCellRef = new TaxCellRef<TValue>(this);
                m_isTaxCellRef = true;
            }
            return m_taxCellRef;
        }
    }

    /// <summary>
    /// Legt Mindest- und Höchstwert für die Zelle fest
    /// </summary>
    /// <param name="minValue">Der Minimalwert der Zelle</param>
    /// <param name="maxValue">Der Maximalwert der Zelle</param>
    /// <param name="autoCorrect">Eingabewerte automatisch korrigieren</param>
    public void SetMinMax(object minValue, object maxValue, bool autoCorrect)
    {
        // Both bounds are cast to IVal, so SetMinMax expects IVal arguments. The constraint is
        // active when at least one bound carries a value.
        bool hasValues = (minValue as IxmeFen.Value.IVal).IsValue || (maxValue as IxmeFen.Value.IVal).IsValue;

        m_hasConstraint = hasValues;
        m_hasAutoCorrect = autoCorrect;
        // m_hasCalcValue is overwritten here, so calling SetMinMax after a calculation setup can
        // reset that flag to false.
        m_hasCalcValue = hasValues;

        m_minValue = (TValue)minValue;
        m_maxValue = (TValue)maxValue;

        // SumRecalcFull is only ever or-ed in. Once a range or rounding is set, sums involving
        // this cell stay on full recalculation even if the range is removed.
        this.TaxCellRef.HasModifiers = hasValues;
        this.TaxCellRef.SumRecalcFull |= hasValues;
    }

    /// <summary>
    /// Legt den Mindest- und Höchstwert gemäß Steuerjahr fest
    /// </summary>
    /// <param name="autoCorrect">Eingabewerte automatisch korrigieren</param>
    public void SetCheckTaxYear(bool autoCorrect)
    {
        // The range covers the whole tax year. For tax year 2023 the allowed dates are 01.01.2023
        // through 31.12.2023.
        IxmeFen.Value.ValDateOnly minValue = new IxmeFen.Value.ValDateOnly(new System.DateOnly(this.TaxYear, 1, 1), null);
        IxmeFen.Value.ValDateOnly maxValue = new IxmeFen.Value.ValDateOnly(new System.DateOnly(this.TaxYear, 12, 31), null);
        this.SetMinMax(minValue, maxValue, autoCorrect);
    }

    /// <summary>
    /// Legt Abrunde- und Aufrunde-Rundungsexponent sowie optional ausmittelnde Runden-Funktion fest
    /// </summary>
    /// <param name="floorExp">Abrundung auf Exponent</param>
    /// <param name="ceilingExp">Aufrundung auf Exponent</param>
    /// <param name="useRounding">alle anderen Werte mit Runden-Funktion runden</param>
    /// <param name="decimalPlaces">Anzahl der Dezimalstellen</param>
    public void SetRounding(int floorExp, int ceilingExp, bool useRounding = false, int decimalPlaces = 2)
    {
        // Rounding is active when either exponent is positive or regular rounding is requested.
        // Floor takes precedence over ceiling, and both take precedence over useRounding in
        // ApplyValidation. For example, with floorExp 100, 1234 becomes 1200 and -1234 becomes
        // -1200, so values are rounded toward zero. With ceilingExp 100, 1234 becomes 1300 and
        // -1234 becomes -1300.
        bool hasValues = (floorExp > 0 || ceilingExp > 0) || useRounding;

        m_hasRounding = hasValues;
        m_hasCalcValue = hasValues;

        m_floorExp = floorExp;
        m_ceilingExp = ceilingExp;
        m_useRounding = useRounding;
        // decimalPlaces is only used by regular rounding. With 2 places, 12.345 becomes 12.35
        // because midpoints are rounded away from zero.
        m_decimalPlaces = decimalPlaces;

        this.TaxCellRef.HasModifiers = hasValues;
        this.TaxCellRef.SumRecalcFull |= hasValues;
    }

    /// <summary>
    /// Legt fest, dass diese Zelle einen Aufsummierungs-Wert enthält
    /// </summary>
    /// <param name="addCells">Additionszellen-Liste</param>
    public ITaxCell AddTotSum(params ITaxCell[] addCells)
    {
        // With a null array the sum is effectively removed and the cell becomes editable again.
        // With any array, even an empty one, it is locked as a pure result cell.
        TaxCellRef.BuildSum(addCells, null);
        bool setValue = addCells != null;
        m_isBlocked = setValue;
        m_isNonEdit = setValue;
        IsReadOnly = setValue;
        return this;
    }

    /// <summary>
    /// Legt fest, dass diese Zelle einen Aufsummierungs-Wert enthält
    /// </summary>
    /// <param name="subCells">Subtraktionszellen-Liste</param>
    public ITaxCell SubTotSum(params ITaxCell[] subCells)
    {
        // The same lock rule as AddTotSum applies, here for the subtraction list.
        TaxCellRef.BuildSum(null, subCells);
        bool setValue = subCells != null;
        m_isBlocked = setValue;
        m_isNonEdit = setValue;
        IsReadOnly = setValue;
        return this;
    }

    /// <summary>
    /// Legt die Referenzkonstruktion für exakten Wert fest
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="refCell">Referenz-Zelle für exakten Wert</param>
    public ITaxCell SetRefVal(bool hasManual, ITaxCell refCell)
    {
        InnerSetFunc(hasManual, IxmeFen.WpfTax.TaxCellRef<TValue>.CalcRefValue, null, new ITaxCell[] { refCell });
        return this;
    }

    /// <summary>
    /// Legt die Referenzkonstruktion für Aufsummierung von Einzelwerten fest
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="refCells">Referenz-Zellenliste für Summe</param>
    public ITaxCell AddRefSum(bool hasManual, ITaxCell[] refCells)
    {
        TaxCellRef.AddRefSum(hasManual, refCells);
        // Without manual entry the sum result is the only value source, so the cell is locked.
        // With manual entry it stays editable and can swap between calculated and manual values.
        m_isBlocked = !hasManual;
        m_isNonEdit = !hasManual;
        m_hasManualSwap = hasManual;
        m_hasRefFunc = true;
        m_hasCalcValue = true;
        // IsLinkMenu is computed from the private flags, so its change must be announced
        // explicitly for the binding to update.
        RaisePropChanged(nameof(IsLinkMenu));
        return this;
    }

    /// <summary>
    /// Legt die Referenzkonstruktion für Subtraktion von Einzelwerten fest
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="refCells">Referenz-Zellenliste für Ergebnis</param>
    public ITaxCell SubRefSum(bool hasManual, ITaxCell[] refCells)
    {
        TaxCellRef.SubRefSum(hasManual, refCells);
        m_isBlocked = !hasManual;
        m_isNonEdit = !hasManual;
        m_hasManualSwap = hasManual;
        m_hasRefFunc = true;
        m_hasCalcValue = true;
        RaisePropChanged(nameof(IsLinkMenu));
        return this;
    }

    /// <summary>
    /// Legt die Referenzkonstruktion für exakten Text und aufsummierten Wert aus Referenz-Textzellen fest
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="refCells">Referenz-Zellenliste für Summe</param>
    public void SetTxtGetFrom(bool hasManual, params ITaxCell[] refCells)
    {
        TaxCellRef.SetTxtGetFrom(hasManual, refCells);
        m_isBlocked = !hasManual;
        m_isNonEdit = !hasManual;
        m_hasManualSwap = hasManual;
        m_hasRefFunc = true;
        // Text references feed TextValue instead of CalcValue, so empty handling in
        // UpdateCellState falls back to the text path.
        m_hasTextValue = true;
        RaisePropChanged(nameof(IsLinkMenu));
    }

    /// <summary>
    /// Legt die Informations-Ablage-Referenzkonstruktion für Werte fest
    /// </summary>
    /// <param name="putCells">Weiterleitung an Zellen</param>
    public void SetRefInfo(ITaxCell[] putCells)
    {
        TaxCellRef.SetInfo(IxmeFen.TaxDefines.ERefType.SetValue, putCells);
        m_hasRefFunc = true;
        RaisePropChanged(nameof(IsLinkMenu));
    }

    /// <summary>
    /// Legt die Informations-Ablage-Referenzkonstruktion für Texte fest
    /// </summary>
    /// <param name="putCells">Weiterleitung an Zellen</param>
    public void SetTxtInfo(ITaxCell[] putCells)
    {
        TaxCellRef.SetInfo(IxmeFen.TaxDefines.ERefType.SetValue, putCells);
        m_hasRefFunc = true;
        RaisePropChanged(nameof(IsLinkMenu));
    }

    /// <summary>
    /// Legt die Informations-Weiterleitung für Werte fest
    /// </summary>
    /// <param name="putCells">Weiterleitung an Zellen</param>
    public void SetGetInfo(ITaxCell[] putCells)
    {
        // Unlike the two setters above, this one registers the list-value reference type.
        TaxCellRef.SetInfo(IxmeFen.TaxDefines.ERefType.LstValue, putCells);
        m_hasRefFunc = true;
        RaisePropChanged(nameof(IsLinkMenu));
    }

    /// <summary>
    /// Legt die Umschaltoptionen für die Zelle fest
    /// </summary>
    /// <param name="txtCells">Referenz-Textzellenliste</param>
    /// <param name="nrmCellsS">Referenz-Zellenliste S-Wert normal</param>
    /// <param name="cndCellsS">Referenz-Zellenliste S-Wert Condition</param>
    /// <param name="altCellsS">Referenz-Zellenliste S-Wert Alt-Switch</param>
    /// <param name="nrmCellsF">Referenz-Zellenliste F-Wert normal</param>
    /// <param name="cndCellsF">Referenz-Zellenliste F-Wert Condition</param>
    /// <param name="altCellsF">Referenz-Zellenliste F-Wert Alt-Switch</param>
    public void SetEditCells(
        ITaxCell[] txtCells, ITaxCell[] nrmCellsS, ITaxCell[] cndCellsS, ITaxCell[] altCellsS,
        ITaxCell[] nrmCellsF, ITaxCell[] cndCellsF, ITaxCell[] altCellsF)
    {
        TaxCellRef.SetEditCells(txtCells, nrmCellsS, cndCellsS, altCellsS, nrmCellsF, cndCellsF, altCellsF);
        m_isBlocked = true;
        m_isNonEdit = true;
        // Edit cells drive other cells, so this cell is always locked and cannot be reopened by
        // SetReadOnly.
        IsReadOnly = true;
        m_hasSubEdits = true;
        RaisePropChanged(nameof(IsLinkMenu));
    }

    /// <summary>
    /// Setzt die Prüfmethode für die Zelle
    /// </summary>
    /// <param name="checkFunc">Die Prüfmethode</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Prüfmethode</param>
    public ICalcCheckCtor SetCalcCheck(
        CalcFunc<IxmeFen.Value.ValInt32> checkFunc, params object[] calcParams)
    {
        // The cast yields null when TValue is not ValInt32, so each overload only fits cells of
        // the matching value type.
        return new CalcCheckBuilder<IxmeFen.Value.ValInt32>(this as TaxCell<IxmeFen.Value.ValInt32>, checkFunc, calcParams);
    }

    /// <summary>
    /// Setzt die Prüfmethode für die Zelle
    /// </summary>
    /// <param name="checkFunc">Die Prüfmethode</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Prüfmethode</param>
    public ICalcCheckCtor SetCalcCheck(
        CalcFunc<IxmeFen.Value.ValDblK1> checkFunc, params object[] calcParams)
    {
        return new CalcCheckBuilder<IxmeFen.Value.ValDblK1>(this as TaxCell<IxmeFen.Value.ValDblK1>, checkFunc, calcParams);
    }

    /// <summary>
    /// Setzt die Prüfmethode für die Zelle
    /// </summary>
    /// <param name="checkFunc">Die Prüfmethode</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Prüfmethode</param>
    public ICalcCheckCtor SetCalcCheck(
        CalcFunc<IxmeFen.Value.ValDateOnly> checkFunc, params object[] calcParams)
    {
        return new CalcCheckBuilder<IxmeFen.Value.ValDateOnly>(this as TaxCell<IxmeFen.Value.ValDateOnly>, checkFunc, calcParams);
    }

    /// <summary>
    /// Setzt die Prüfmethode für die Zelle
    /// </summary>
    internal void InnerSetCheckFunc(CalcFunc<TValue> checkFunc, object[] calcParams, ITaxCell[] refCells)
    {
        TaxCellRef.SetCheckFunc(checkFunc, calcParams, refCells);
        // Removing the check function also clears the current entry and refreshes the state, so no
        // value validated by the old check remains.
        m_hasCheckFunc = checkFunc != null;
        if (checkFunc == null)
        {
            this.ClearEdit();
            this.UpdateCellState();
        }
    }

    /// <summary>
    /// Setzt eine Verzögerungszeit für die Methoden-Aktivierung
    /// </summary>
    public void SetDelay(int delayTime)
    {
        // The delay is stored on the calculation object, which is created here if it does not
        // exist yet.
        TaxCellRef.SetCalcDelay(delayTime);
    }

    #region SetCalcFunc

    /// <summary>
    /// Setzt die Berechnungsmethode für die Zelle
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="calcFunc">Die Berechnungsmethode</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Berechnungsmethode</param>
    public ICalcFuncCtor SetCalcFunc(bool hasManual, CalcFunc<IxmeFen.Value.ValInt32> calcFunc, params object[] calcParams)
    {
        // Each overload casts this cell to the matching TaxCell type. For a cell of another value
        // type the builder receives null.
        return new CalcFuncBuilder<IxmeFen.Value.ValInt32>(this as TaxCell<IxmeFen.Value.ValInt32>, hasManual, calcFunc, calcParams);
    }

    /// <summary>
    /// Setzt die Berechnungsmethode für die Zelle
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="calcFunc">Die Berechnungsmethode</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Berechnungsmethode</param>
    public ICalcFuncCtor SetCalcFunc(bool hasManual, CalcFunc<IxmeFen.Value.ValInt16> calcFunc, params object[] calcParams)
    {
        return new CalcFuncBuilder<IxmeFen.Value.ValInt16>(this as TaxCell<IxmeFen.Value.ValInt16>, hasManual, calcFunc, calcParams);
    }

    public ICalcFuncCtor SetCalcFunc<TVal>(bool hasManual, CalcFunc<TVal> calcFunc, params object[] calcParams)
    {
        return new CalcFuncBuilder<TVal>(this as TaxCell<TVal>, hasManual, calcFunc, calcParams);
    }

    /// <summary>
    /// Setzt die Berechnungsmethode für die Zelle
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="calcFunc">Die Berechnungsmethode</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Berechnungsmethode</param>
    public ICalcFuncCtor SetCalcFunc(bool hasManual, CalcFunc<IxmeFen.Value.ValDblC01> calcFunc, params object[] calcParams)
    {
        return new CalcFuncBuilder<IxmeFen.Value.ValDblC01>(this as TaxCell<IxmeFen.Value.ValDblC01>, hasManual, calcFunc, calcParams);
    }

    /// <summary>
    /// Setzt die Berechnungsmethode für die Zelle
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="calcFunc">Die Berechnungsmethode</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Berechnungsmethode</param>
    public ICalcFuncCtor SetCalcFunc(bool hasManual, CalcFunc<IxmeFen.Value.ValDblC05> calcFunc, params object[] calcParams)
    {
        return new CalcFuncBuilder<IxmeFen.Value.ValDblC05>(this as TaxCell<IxmeFen.Value.ValDblC05>, hasManual, calcFunc, calcParams);
    }

    /// <summary>
    /// Setzt die Berechnungsmethode für die Zelle
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="calcFunc">Die Berechnungsmethode</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Berechnungsmethode</param>
    public ICalcFuncCtor SetCalcFunc(bool hasManual, CalcFunc<IxmeFen.Value.ValDblK1> calcFunc, params object[] calcParams)
    {
        return new CalcFuncBuilder<IxmeFen.Value.ValDblK1>(this as TaxCell<IxmeFen.Value.ValDblK1>, hasManual, calcFunc, calcParams);
    }

    /// <summary>
    /// Setzt die Berechnungsmethode für die Zelle
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="calcFunc">Die Berechnungsmethode</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Berechnungsmethode</param>
    public ICalcFuncCtor SetCalcFunc(bool hasManual, CalcFunc<IxmeFen.Value.ValDblK100> calcFunc, params object[] calcParams)
    {
        return new CalcFuncBuilder<IxmeFen.Value.ValDblK100>(this as TaxCell<IxmeFen.Value.ValDblK100>, hasManual, calcFunc, calcParams);
    }

    /// <summary>
    /// Setzt die Berechnungsmethode für die Zelle
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="calcFunc">Die Berechnungsmethode</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Berechnungsmethode</param>
    public ICalcFuncCtor SetCalcFunc(bool hasManual, CalcFunc<IxmeFen.Value.ValDblMicro> calcFunc, params object[] calcParams)
    {
        return new CalcFuncBuilder<IxmeFen.Value.ValDblMicro>(this as TaxCell<IxmeFen.Value.ValDblMicro>, hasManual, calcFunc, calcParams);
    }

    /// <summary>
    /// Setzt die Berechnungsmethode für die Zelle
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="calcFunc">Die Berechnungsmethode</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Berechnungsmethode</param>
    public ICalcFuncCtor SetCalcFunc(bool hasManual, CalcFunc<IxmeFen.Value.ValDecK10> calcFunc, params object[] calcParams)
    {
        return new CalcFuncBuilder<IxmeFen.Value.ValDecK10>(this as TaxCell<IxmeFen.Value.ValDecK10>, hasManual, calcFunc, calcParams);
    }

    /// <summary>
    /// Setzt die Berechnungsmethode für die Zelle
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="calcFunc">Die Berechnungsmethode</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Berechnungsmethode</param>
    public ICalcFuncCtor SetCalcFunc(bool hasManual, CalcFunc<IxmeFen.Value.ValDecK100> calcFunc, params object[] calcParams)
    {
        return new CalcFuncBuilder<IxmeFen.Value.ValDecK100>(this as TaxCell<IxmeFen.Value.ValDecK100>, hasManual, calcFunc, calcParams);
    }

    /// <summary>
    /// Setzt die Berechnungsmethode für die Zelle
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="calcFunc">Die Berechnungsmethode</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Berechnungsmethode</param>
    public ICalcFuncCtor SetCalcFunc(bool hasManual, CalcFunc<IxmeFen.Value.ValBool> calcFunc, params object[] calcParams)
    {
        return new CalcFuncBuilder<IxmeFen.Value.ValBool>(this as TaxCell<IxmeFen.Value.ValBool>, hasManual, calcFunc, calcParams);
    }

    /// <summary>
    /// Setzt die Berechnungsmethode für die Zelle
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="calcFunc">Die Berechnungsmethode</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Berechnungsmethode</param>
    public ICalcFuncCtor SetCalcFunc(bool hasManual, CalcFunc<string> calcFunc, params object[] calcParams)
    {
        return new CalcFuncBuilder<string>(this as TaxCell<string>, hasManual, calcFunc, calcParams);
    }

    /// <summary>
    /// Legt die Berechnungs-Funktion für eine Zelle ohne Work-Zustand fest
    /// </summary>
    internal void InnerSetFunc(bool hasManual, CalcFunc<TValue> calcFunc, object[] calcParams, ITaxCell[] refCells)
    {
        // A null function removes the calculation. Every flag below is then derived from
        // hasCalcFunc, so they all fall back to false.
        bool hasCalcFunc = calcFunc != null;
        TaxCellRef.SetFunc(calcFunc, hasManual, calcParams, refCells);

        m_isBlocked = hasCalcFunc && !hasManual;
        m_isNonEdit = hasCalcFunc && !hasManual;
        m_hasManualSwap = hasCalcFunc && hasManual;
        // String cells get their result through TextValue and all other cells through CalcValue.
        // Exactly one of the two flags is set when a function exists.
        bool isTextVal = this.IsStringVal;
        m_hasCalcValue = hasCalcFunc && !isTextVal;
        m_hasTextValue = hasCalcFunc && isTextVal;
        m_hasCalcFunc = hasCalcFunc;
        m_isCalcSign = hasCalcFunc;

        if (hasCalcFunc)
        {
            if (!hasManual)
            {
                // Without manual entry the cell holds only the computed value, so a leftover
                // ManualEntry flag is dropped. ManualOverwrite is always cleared, because a new
                // function must not inherit an old override.
                this.CellState &= ~ECellState.ManualEntry;
            }
            this.CellState &= ~ECellState.ManualOverwrite;
        }
        else
        {
            // Removing the function also discards the last result and text, then refreshes the
            // state so the display no longer shows the computed value.
            this.CalcValue = default(TValue);
            this.TextValue = null;
            this.UpdateCellState();
        }
        // ReadOnly is synchronized with m_isBlocked last, after the state update, which may itself
        // change m_isBlocked.
        this.IsReadOnly = m_isBlocked;
        RaisePropChanged(nameof(IsLinkMenu));
    }
    #endregion

    /// <summary>
    /// Setzt die Berechnungsmethode für den extern geöffneten Dialog, Kurzform für Int-Methode
    /// </summary>
    /// <param name="calcDlg">Dialog-Berechnungsmethode für Int 32</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Berechnungsmethode</param>
    public void SetCalcDlg(CalcFunc<IxmeFen.Value.ValInt32> calcDlg, object[] calcParams)
    {
        // The delegate is converted with as, so for a cell that is not ValInt32 a null dialog
        // function is passed on.
        InnerSetCalcDlg(calcDlg as CalcFunc<TValue>, calcParams);
    }

    /// <summary>
    /// Setzt Verbindungen zu Ausgangswerten für die Berechnungsmethode
    /// </summary>
    /// <param name="refCells">Array mit Verweisen auf andere Steuerdaten-Zellen</param>
    public void SetHooks(params ITaxCell[] refCells)
    {
        TaxCellRef.SetCalcHooks(refCells);
    }

    /// <summary>
    /// Übergibt die Dialog-Berechnungsmethode an das Berechnungsobjekt
    /// </summary>
    /// <param name="calcDlg">Dialog-Berechnungsmethode für TValue</param>
    /// <param name="calcParams">Zusätzliche Parameter für die Berechnungsmethode</param>
    private void InnerSetCalcDlg(CalcFunc<TValue> calcDlg, object[] calcParams)
    {
        TaxCellRef.SetCalcDlg(calcDlg, calcParams);
    }

    /// <summary>
    /// Legt Berechnungsmethode für einfache Multiplikation fest mit optionalem Faktor
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="arg1Cell">Referenz-Zelle 1</param>
    /// <param name="factorCell">Multiplikationsfaktor-Zelle</param>
    /// <param name="decMultiply">Multiplikationsfaktor für Berechnungsmethode</param>
    /// <param name="roundType">Rundungsform</param>
    public void SetMltVal(bool hasManual, ITaxCell arg1Cell, ITaxCell factorCell, decimal decMultiply, System.MidpointRounding roundType)
    {
        // The factor is passed both as a cell and as a constant. The midpoint rounding mode is
        // only included in the parameters by the overloads that take it.
        InnerSetFunc(hasManual, TaxCellRef<TValue>.CalcMultiplyValue, new object[] { decMultiply, roundType }, new ITaxCell[] { arg1Cell, factorCell });
    }
    /// <summary>
    /// Legt Berechnungsmethode für einfache Multiplikation fest mit optionalem Faktor
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="arg1Cell">Referenz-Zelle 1</param>
    /// <param name="factorCell">Zelle für Multiplikationsfaktor</param>
    /// <param name="decMultiply">Multiplikationsfaktor für Berechnungsmethode</param>
    public void SetMltVal(bool hasManual, ITaxCell arg1Cell, ITaxCell factorCell, decimal decMultiply = 1m)
    {
        InnerSetFunc(hasManual, TaxCellRef<TValue>.CalcMultiplyValue, new object[] { decMultiply }, new ITaxCell[] { arg1Cell, factorCell });
    }

    /// <summary>
    /// Legt Berechnungsmethode für einfache Multiplikation fest mit optionalem Faktor
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="arg1Cell">Referenz-Zelle 1</param>
    /// <param name="arg2Value">Multiplikationsfaktor für Berechnungsmethode</param>
    /// <param name="roundType">Rundungsform</param>
    public void SetMltVal(bool hasManual, ITaxCell arg1Cell, decimal arg2Value, System.MidpointRounding roundType)
    {
        InnerSetFunc(hasManual, TaxCellRef<TValue>.CalcMultiplyValue, new object[] { arg2Value, roundType }, new ITaxCell[] { arg1Cell });
    }

    /// <summary>
    /// Legt Berechnungsmethode für einfache Multiplikation fest mit optionalem Faktor
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="arg1Cell">Referenz-Zelle 1</param>
    /// <param name="arg2Value">Multiplikationsfaktor für Berechnungsmethode</param>
    public void SetMltVal(bool hasManual, ITaxCell arg1Cell, decimal arg2Value)
    {
        InnerSetFunc(hasManual, TaxCellRef<TValue>.CalcMultiplyValue, new object[] { arg2Value }, new ITaxCell[] { arg1Cell });
    }

    /// <summary>
    /// Legt Berechnungsmethode für einfache Division fest mit optionalem Faktor
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="baseCell">Referenz-Zelle 1</param>
    /// <param name="factorCell">Divisions-Faktor-Zelle</param>
    /// <param name="decMultiply">Divisionsfaktor für Berechnungsmethode</param>
    public void SetDivVal(bool hasManual, ITaxCell baseCell, ITaxCell factorCell, decimal decMultiply = 1m)
    {
        InnerSetFunc(hasManual, TaxCellRef<TValue>.CalcDivideValue, new object[] { decMultiply }, new ITaxCell[] { baseCell, factorCell });
    }

    /// <summary>
    /// Legt Berechnungsmethode für einfache Division fest mit optionalem Faktor
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="arg1Cell">Referenz-Zelle 1</param>
    /// <param name="arg2Value">Divisionsfaktor für Berechnungsmethode</param>
    public void SetDivVal(bool hasManual, ITaxCell arg1Cell, decimal arg2Value)
    {
        InnerSetFunc(hasManual, TaxCellRef<TValue>.CalcDivideValue, new object[] { arg2Value }, new ITaxCell[] { arg1Cell });
    }

    /// <summary>
    /// Legt Berechnungsmethode für einfache Mathematische Mindest-Entscheidung zwischen zwei Zellenwerten fest
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="refCells">Referenz-Zellenliste</param>
    public void SetCmpMin(bool hasManual, params ITaxCell[] refCells)
    {
        // false selects the minimum and true the maximum in the shared min/max routine.
        InnerSetFunc(hasManual, TaxCellRef<TValue>.CalcMathMinMax, new object[] { false }, refCells);
    }

    /// <summary>
    /// Legt Berechnungsmethode für einfache Mathematische Höchst-Entscheidung zwischen zwei Zellenwerten fest
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="refCells">Referenz-Zellenliste</param>
    public void SetCmpMax(bool hasManual, params ITaxCell[] refCells)
    {
        InnerSetFunc(hasManual, TaxCellRef<TValue>.CalcMathMinMax, new object[] { true }, refCells);
    }

    /// <summary>
    /// Berechnet einen neuen Wert aus einem Bedingungsfeld und anderen Zellenwerten
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="cmpCell">Vergleichs-Referenz-Zelle 1</param>
    /// <param name="cmpCheck">Vergleichsform 1</param>
    /// <param name="cmpVal">Vergleichswert 2</param>
    /// <param name="trueCell">Ergebnis-Zelle / Referenz-Zelle 2</param>
    /// <param name="falseCell">Ergebnis-Zelle / Referenz-Zelle 3</param>
    public void SetCndVal(bool hasManual, ITaxCell cmpCell, ETaxValCheck cmpCheck, int cmpVal, ITaxCell trueCell, ITaxCell falseCell = null)
    {
        // The reference cells are ordered as comparison, true result, false result; the comparison
        // value and check type come first in the parameters.
        InnerSetFunc(hasManual, IxmeFen.WpfTax.TaxCellRef<TValue>.CalcInheritValue, new object[] { cmpVal, cmpCheck }, new ITaxCell[] { cmpCell, trueCell, falseCell });
    }

    /// <summary>
    /// Berechnet einen neuen Wert aus einem Bedingungsfeld und Festwerten
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="cmpCell">Vergleichs-Referenz-Zelle 1</param>
    /// <param name="cmpCheck">Vergleichsform 1</param>
    /// <param name="cmpVal">Vergleichswert 2</param>
    /// <param name="trueVal">Ergebnis-Fester-Wert 1</param>
    /// <param name="falseVal">Ergebnis-Fester-Wert 2</param>
    public void SetCndVal(bool hasManual, ITaxCell cmpCell, ETaxValCheck cmpCheck, int cmpVal, object trueVal, object falseVal)
    {
        // Here the results are fixed values carried in the parameters, so only the comparison cell
        // is referenced.
        InnerSetFunc(hasManual, IxmeFen.WpfTax.TaxCellRef<TValue>.CalcInheritValue, new object[] { cmpVal, cmpCheck, trueVal, falseVal }, new ITaxCell[] { cmpCell });
    }

    /// <summary>
    /// Legt Berechnungsmethode für einfache Standard-Feld-Belegung fest
    /// </summary>
    /// <param name="hasManual">Manuelles Setzen erlaubt</param>
    /// <param name="defVal">Default-Wert</param>
    public void SetDefault(bool hasManual, object defVal)
    {
        // The cell references itself. RecalcValue runs right away so the default appears without
        // waiting for another cell to change.
        InnerSetFunc(hasManual, TaxCellRef<TValue>.CalcDefValue, new object[] { defVal }, new ITaxCell[] { this });
        RecalcValue();
    }

    /// <summary>
    /// Set value only manual
    /// </summary>
    public void SetAllowManVal()
    {
        // The dummy function allows manual entry only. It sets the manual swap flags without any
        // referenced cells.
        InnerSetFunc(true, TaxCellRef<TValue>.CalcManualDummy, null, null);
    }

    /// <summary>
    /// Set value only manual
    /// </summary>
    public void SetAllowManTxt()
    {
        SetAllowManVal();
    }

    /// <summary>
    /// Legt das Rechenzeichen eines Feldes fest / Bei CalcOff keine Aufsummierung
    /// </summary>
    public void SetCalcSign(bool newValue)
    {
        // This flag decides whether a filled cell is marked HasCalc or HasData. Calculation setup
        // sets it again, so it must be called after that setup.
        m_isCalcSign = newValue;
    }

    /// <summary>
    /// Markiert das Feld als Aktualisierungsfeld für Steuerpflichtigenanschrift
    /// </summary>
    public void SetCalcTaxAdr(bool isAdrUpdate)
    {
        m_isCalcTaxAdr = isAdrUpdate;
    }

    /// <summary>
    /// Setzt eine Methode zum Validieren im UI
    /// </summary>
    /// <param name="changeAction">Validation fpr das UI</param>
    public void SetChangeAction(Action changeAction)
    {
        m_changeAction = changeAction;
    }
    #endregion

    #region Simple-Toggle

    /// <summary>
    /// Wendet den einfachen SimpleToggle an und verbindet zum anderen Eingabeelement
    /// </summary>
    /// <param name="isActive">Ob der Toggle-Vorgang angewandt werden soll</param>
    /// <param name="toggleCell">Umgeschaltete Zelle</param>
    public void ApplyToggleTo(bool isActive, ITaxCell toggleCell)
    {
        m_isSimpleToggle = isActive;
        m_toggleCellRef = toggleCell;
    }
    #endregion

    #region ChoiceList

    /// <summary>
    /// Legt fest, dass diese Zelle einen enumerablen Wert enthält
    /// </summary>
    /// <param name="cellFmts">Zellenformat-Flags</param>
    /// <param name="filterFunc">optionaler Zusatzfilter für Enums</param>
    public void SetChoicesList(ECellFmts cellFmts, Func<IxmeFen.WpfControls.IEnumItem, bool> filterFunc = null)
    {
        bool createChoiceList = ((cellFmts & ECellFmts.LstChoice) == ECellFmts.LstChoice);
        bool isChoiceList = ((cellFmts & ECellFmts.LstData) == ECellFmts.LstData);
        bool isCountryList = ((cellFmts & ECellFmts.LstCountry) == ECellFmts.LstCountry);
        // Nothing is built unless LstChoice is set. LstData marks a list supplied by the data,
        // which is then left alone.
        if (!createChoiceList || isChoiceList) return;
        if (isCountryList && filterFunc == null)
        {
            // Country lists fall back to the tax data's country filter only when the caller
            // supplies no filter.
            filterFunc = this.TaxData.CountryFilter;
        }
        bool noZero = ((cellFmts & ECellFmts.LstNoZero) == ECellFmts.LstNoZero);
        bool localesOnly = ((cellFmts & ECellFmts.LstLocales) == ECellFmts.LstLocales);
        bool sortByName = ((cellFmts & ECellFmts.LstSorted) == ECellFmts.LstSorted);

        IxmeFen.WpfControls.IEnumItem[] regList = this.TaxData.GetTaxEnum<TValue>(noZero, localesOnly, sortByName, filterFunc).ToArray();
        this.ChoiceList = regList;

        // The owner list is cut to its first two entries from tax year 2022 onward. This relies on
        // the order returned by GetTaxEnum.
        if (typeof(TValue) == typeof(IxmeFen.TaxDefines.ETaxMotoOwner) && this.TaxYear > 2021)
        {
            // Fahrer erst seit 2022 nicht mehr Betrieb
            this.ChoiceList = this.ChoiceList.Take(2).ToArray();
        }
        if (typeof(TValue) == typeof(IxmeFen.TaxDefines.ETaxPgyCustody))
        {
            // Sorgerecht (nur) zusammen
            var tmpList = this.ChoiceList.ToList();
            // The entry at index 1 is always removed, so this requires at least two entries in the
            // list.
            tmpList.RemoveAt(1);
            this.ChoiceList = tmpList.ToArray();
        }
        // Unless zero is excluded, key 0 is preselected so the cell starts at its empty choice
        // rather than null.
        if (!noZero)
        {
            this.SetChoice(0);
        }
    }

    /// <summary>
    /// Legt die Auswahlzeichenfolge fest, dass diese Zelle für Enumberate verwendet wird
    /// </summary>
    public void SetChoicesList(IxmeFen.WpfControls.IEnumItem[] choiceList)
    {
        this.ChoiceList = choiceList;
    }

    /// <summary>
    /// Setzt den Auswahlwert fest, dass diese Zelle für Enumberate verwendet wird
    /// </summary>
    public void SetChoice(int enumValue)
    {
        if (this.ChoiceList != null)
        {
            // A key missing from the list leaves ChoiceCurrent null, which resets the edit value
            // to the default.
            this.ChoiceCurrent = this.ChoiceList.FirstOrDefault(itm => itm.ItemKey == enumValue);
            RaisePropChanged(nameof(EnumValue));
        }
        else if (this.IsValType)
        {
            // Without a list, the integer is wrapped into the cell's value type, or converted
            // straight into the enum for plain enum types.
            ApplyEditValue(m_editValue, (TValue)(object)IxmeFen.Value.ValFunc.CreateVal<TValue>(this.TagValue, this.TagMoney, enumValue), true);
        }
        else
        {
            ApplyEditValue(m_editValue, (TValue)Enum.ToObject(typeof(TValue), enumValue), true);
        }
    }
    #endregion

    #region Bearbeiten-Verhalten

    /// <summary>
    /// Löscht existierende Methoden-Definition und GUI-Markierung
    /// </summary>
    public void ClearCalcRefs(bool clearCheck = true, bool clearTots = true, bool clearCalc = true)
    {
        // Bearbeitung und Zustand leeren
        if (m_hasManualSwap)
        {
            // Switching manual entry off first also resets the entered value, before the
            // references are cleared.
            this.IsManualEntry = false;      // auch manuelle Zustände deaktivieren
        }

        if (m_isTaxCellRef)
        {
            // false is passed for the fourth option, unlike ShutCell, so that part of the
            // reference state is kept.
            TaxCellRef.ClearCellRefs(clearCheck, clearTots, clearCalc, false);
        }

        if (clearCheck)
        {
            m_hasCheckFunc = false;
            m_hasConstraint = false;
            m_hasRounding = false;
            m_hasAutoCorrect = false;
            m_hasCalcValue = false;

            m_minValue = default(TValue);
            m_maxValue = default(TValue);

            m_floorExp = 0;
            m_ceilingExp = 0;
            m_useRounding = false;
            // The clear sets decimal places to 0, not the default of 2 used by SetRounding. They
            // only take effect again once SetRounding is called.
            m_decimalPlaces = 0;
        }
        if (clearTots)
        {
            m_isBlocked = false;
            m_isNonEdit = false;
            this.IsReadOnly = false;
            m_hasManualSwap = false;
            m_hasRefFunc = false;
            m_hasCalcValue = false;

            // The cached result is cleared along with the sum, so UpdateCellState cannot fall back
            // to a stale total.
            this.CalcValue = default(TValue);
        }
        if (clearCalc)
        {
            m_isBlocked = false;
            m_isNonEdit = false;
            m_hasManualSwap = false;
            m_hasCalcFunc = false;
            m_isCalcSign = false;
            m_hasCalcValue = false;

            this.CalcValue = default(TValue);

            m_hasTextValue = false;

            this.TextValue = null;
        }

        // Anzeige ändern
        this.ClearEdit();
        this.UpdateCellState();
        RaisePropChanged(nameof(IsLinkMenu));
    }

    #endregion
}
