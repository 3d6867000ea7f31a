using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;

namespace IxmeFen.WpfTax;

using valOper = IxmeFen.Serializer;

/// <summary>
/// Verallgemeinerte Steuerzellenschnittstelle
/// </summary>
[DebuggerDisplay("Value={BoundValue} | Data={DataKey}.{ViewKey}.{TaxKey} | Tbl Column={CalcCol}")]
public partial class TaxCell<TValue> : IxmeFen.Mvvm.ValueNotify, ITaxCell<TValue>, IxmeFen.WpfTax.ITaxCell, IxmeFen.Events.INotifyValueChanged
{
    #region Felder

    private bool m_isTaxCellRef;
    private object m_keyData;
    private int m_keyView;
    private object m_keyItm;
    private bool m_showZero;
    private bool m_boxedFont;
    private bool m_hasConstraint;
    private bool m_hasAutoCorrect;
    private TValue m_minValue;
    private TValue m_maxValue;
    private bool m_hasRounding;
    private int m_floorExp;
    private int m_ceilingExp;
    private bool m_useRounding;
    private int m_decimalPlaces;
    private bool m_hasManualSwap;
    private bool m_hasRefFunc;
    private bool m_hasCheckFunc;
    private bool m_hasCalcFunc;
    private bool m_hasSubEdits;
    private bool m_hasCalcValue;
    private bool m_hasTextValue;
    private bool m_isSimpleToggle;
    private ITaxCell m_toggleCellRef;
    private bool m_isBlocked;
    private bool m_isNonEdit;
    private bool m_deferUpdate;
    private bool m_isConvertible;
    private bool m_isCalcSign;
    private bool m_isCalcTaxAdr;
    private Action m_changeAction;
    private TValue m_bakValue;
    private bool m_bakFlagged;
    private bool m_bakResist;
    internal bool IsValType;
    internal bool IsStringVal;
    private TaxCellRef<TValue> m_taxCellRef;
    private ECellState m_cellState;
    private TValue m_editValue;
    private string m_editText;
    private IxmeFen.WpfControls.IEnumItem[] m_choiceList;
    private IxmeFen.WpfControls.IEnumItem m_choiceCurrent;

    private const ECellState cCellLoadRmve = ECellState.HasRecent | ECellState.IsMenuOpen | ECellState.IsDropOpen | ECellState.DataChanged | ECellState.RequestFocus;

    #endregion

    #region Steuer-Wertbestimmungen für Sonderformate

    public IxmeFen.Defines.ETxtFmtResult CustomFormat { get; set; }

    /// <summary>
    /// Gibt an, ob die Eingabe unpassend ist (zb keine Zahlenfolge bei Int/Money)
    /// </summary>
    public bool IsWrongFormat
    {
        get { return (this.CellState & ECellState.WrongFormat) == ECellState.WrongFormat; }
        set
        {
            if (value)
                this.CellState |= ECellState.WrongFormat;
            else
                this.CellState &= ~(ECellState.WrongFormat);
        }
    }

    /// <summary>
    /// Gibt an, sofern Eigenschaft auf gültige Werte überprüft und von normalen Werten
    /// abweicht, verweist darauf, dass die Werte auf den Rand zurückgesetzt wurden
    /// </summary>
    public bool NotValid
    {
        get { return (this.CellState & ECellState.NotValid) == ECellState.NotValid; }
        set
        {
            if (value)
                this.CellState |= ECellState.NotValid;
            else
                this.CellState &= ~(ECellState.NotValid);
        }
    }

    public bool IsColStop { get; private set; }

    #endregion

    #region Zellenstatus

    /// <summary>
    /// Zellenstatus
    /// </summary>
    public ECellState CellState
    {
        get { return m_cellState; }
        set { SetPropChanged(ref m_cellState, value); }
    }

    /// <summary>
    /// Gibt an, ob die Eigenschaft schreibgeschützt ist
    /// </summary>
    public bool IsReadOnly
    {
        get { return (this.CellState & ECellState.ReadOnly) == ECellState.ReadOnly; }
        set
        {
            if (value)
                this.CellState |= ECellState.ReadOnly;
            else
                this.CellState &= ~ECellState.ReadOnly;
        }
    }

    /// <summary>
    /// Gibt an, ob die Eigenschaft weitergeleitet ist
    /// </summary>
    public bool IsForwarded
    {
        get { return (this.CellState & ECellState.Forwarded) == ECellState.Forwarded; }
        set
        {
            if (value)
                this.CellState |= ECellState.Forwarded;
            else
                this.CellState &= ~ECellState.Forwarded;
        }
    }

    /// <summary>
    /// Gibt an, ob die Eigenschaft eine Erledigung ist
    /// </summary>
    public bool IsTaskItem
    {
        get { return (this.CellState & ECellState.TaskItem) == ECellState.TaskItem; }
        set
        {
            if (value)
                this.CellState |= ECellState.TaskItem;
            else
                this.CellState &= ~ECellState.TaskItem;
        }
    }

    /// <summary>
    /// Gibt an, ob die Eigenschaft gesperrt ist
    /// </summary>
    public bool IsMarkZero
    {
        get { return (this.CellState & ECellState.MarkZero) == ECellState.MarkZero; }
        set
        {
            if (value)
                this.CellState |= ECellState.MarkZero;
            else
                this.CellState &= ~ECellState.MarkZero;
        }
    }

    /// <summary>
    /// Löscht alle Berechnungen von manuellen Eingaben, aktiviert Eingaben
    /// </summary>
    public bool IsManualEntry
    {
        get { return (this.CellState & ECellState.ManualEntry) == ECellState.ManualEntry; }

        set
        {
            if (m_hasManualSwap)
            {
                bool newState = value;

                m_deferUpdate = true;
                if (newState)
                    this.CellState |= ECellState.ManualEntry;
                else
                {
                    this.CellState &= ~ECellState.ManualEntry;
                    this.CellState &= ~(ECellState.ManualOverwrite);
                }

                // Rücksetzen
                if (this.IsEnumVal)
                {
                    this.SetChoice(0);
                }
                else
                {
                    ApplyEditValue(m_editValue, default(TValue), true);
                }

                m_deferUpdate = false;
                UpdateCellState(newState);
            }
        }
    }

    public void SetValFmt(ETaxValString fmtString, string grpSign = null, string decSign = null)
    {
        this.TaxValFormat = IxmeFen.Value.EValFormat.FormatStr;
        switch (fmtString)
        {
            case ETaxValString.Dec0_0_Prc: this.TaxValFmtString = "{0:0.0 \\%;0;0}"; break;
            case ETaxValString.Dec0_00_Prc: this.TaxValFmtString = "{0:0.00 \\%;0;0}"; break;
            case ETaxValString.Dec0_000_Prc: this.TaxValFmtString = "{0:0.000 \\%;0;0}"; break;
            case ETaxValString.Dec0_0000_Prc: this.TaxValFmtString = "{0:0.0000 \\%;0;0}"; break;
            case ETaxValString.Dec0_00_Pml: this.TaxValFmtString = "{0:0.00 \\‰;0;0}"; break;
            case ETaxValString.Dec0_00: this.TaxValFmtString = "{0:0.00;0;0}"; break;
            case ETaxValString.Prc0_000_: this.TaxValFmtString = "{0:P3}"; break;
            case ETaxValString.Integer: this.TaxValFmtString = "{0:0}"; break;
        }
        if (grpSign != null || decSign != null)
        {
            this.TaxValFmtCulture = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
            if (grpSign != null)
                this.TaxValFmtCulture.NumberFormat.NumberGroupSeparator = grpSign;
            if (decSign != null)
                this.TaxValFmtCulture.NumberFormat.NumberDecimalSeparator = decSign;
        }
    }

    #endregion

    #region Zugriffs-Eigenschaften

    /// <summary>
    /// Zeigt an, verlinkten Inhalt an
    /// </summary>
    public void TrackCellFocus()
    {
        this.TaxData?.TrackCellFocus(this);
    }

    public void RequestCellFocus()
    {
        ECellState cellState = this.CellState;
        if ((cellState & ECellState.DataChanged) == ECellState.DataChanged)
        {
            // Zellenname-Anzeige ist ansonsten verloren
            cellState &= ~ECellState.DataChanged;
        }
        else
        {
            cellState |= ECellState.DataChanged;
        }
        cellState |= ECellState.RequestFocus;

        this.TaxData?.TrackCellFocus(this);
        if (this.TblLine != null)
            this.TblLine.Calc.FocusedColumn = this.CalcCol;
        this.CellState = cellState;

        this.CellState &= ~ECellState.RequestFocus;
    }

    /// <summary>
    /// Gibt eine verkettete Zeichenfolge aus Steuerjahr, Bereich, Zeile und Spalte an (zur Fehlersuche)
    /// </summary>
    public string Description { get; private set; }

    /// <summary>
    /// Gibt den Rohinhalt der Eigenschaft an
    /// </summary>
    public object BoundValue
    {
        get
        {
            return this.IsTaxVal ? (m_editValue as IxmeFen.Value.IVal).InnerVal : m_editValue;
        }

        set
        {
            if (this.IsTaxVal)
            {
                if (value != null)
                    SetValue((TValue)IxmeFen.Value.ValFunc.CreateVal<TValue>(this.TagValue, TagMoney, value));
                else
                    this.ClearEdit();
            }
            else
            {
                this.SetValue((TValue)value);
            }
        }
    }

    /// <summary>
    /// Gibt den Bezugswert des Feldes an
    /// </summary>
    private TValue EditValue
    {
        get { return m_editValue; }
        set { ApplyEditValue(m_editValue, value, true); }
    }

    /// <summary>
    /// Gibt den Textwert des Feldes an
    /// </summary>
    public string EditText
    {
        get
        {
            if (StringExt.IsBlank(m_editText) && !IsValueEmpty(EditValue, null))
            {
                if (this.IsValType)
                    m_editText = GetTaxValString((m_editValue as IxmeFen.Value.IVal), this.TaxValFormat, this.TaxValFmtString, this.TaxValFmtCulture);
                else
                    m_editText = m_editValue?.ToString();
            }
            return m_editText;
        }
        set
        {
            ApplyEditText(m_editText, value, true);
        }
    }

    /// <summary>
    /// Sets the cell's value: checked against its range, told as "EditValue" (the cells that
    /// reference it and the table line follow), the data marked changed; with doSynchronize the
    /// edit text follows the value (the text path calls with false, having set the text itself).
    /// </summary>
    private void ApplyEditValue(TValue oldValue, TValue newValue, bool doSynchronize)
    {
        newValue = ApplyValidation(newValue).resultValue;
        if (SetChangedValue(ref m_editValue, newValue, nameof(EditValue), nameof(DisplayText)))
        {
            if (doSynchronize)
            {
                ApplyEditText(m_editText, this.IsValType ? null : newValue?.ToString(), false);
                UpdateCellState();
            }
            this.TaxData?.SetDataDirty(this.TaxForm, true, false);
        }
    }

    /// <summary>
    /// Aktualisiert die Eigenschaft regelgemäß
    /// </summary>
    private void ApplyEditText(string oldValue, string newValue, bool doSynchronize)
    {
        IxmeFen.Value.IVal iVal = null;
        TValue work = default(TValue);
        oldValue = oldValue ?? string.Empty;
        newValue = newValue ?? string.Empty;

        if (this.IsValType)
        {
            // Zeichenfolge normieren
            if (doSynchronize)
            {
                // Sonderregeln z.B. Binde-Zeichen auswerten
                if (this.TaxValFormat == IxmeFen.Value.EValFormat.FormatStr)
                {
                    newValue = newValue.Trim();
                    if (this.TaxValFmtCulture != null)
                    {
                        string decSep = this.TaxValFmtCulture.NumberFormat.NumberDecimalSeparator;
                        if (decSep != ".")   // Standard-Dezimal-erkennung hat Vorrang
                        {
                            int seplen = decSep.Length;
                            int posDot = newValue.LastIndexOf(decSep);
                            if (posDot > -1)
                            {
                                newValue = StringExt.Left(newValue, posDot) + "." + newValue.Substring(posDot + seplen);
                            }
                        }
                    }
                }

                if (this.IsDateVal && newValue.Length == 5)
                {
                    newValue = $"{newValue}.{this.TaxYear}";
                }
                try
                {
                    newValue = newValue.Replace("_", "");
                    iVal = IxmeFen.Value.ValFunc.CreateValFromText(this.TagValue, this.TagMoney, newValue);
                }
                catch { }
            }
            else
            {
                iVal = m_editValue as IxmeFen.Value.IVal;
            }

            if (this.IsValType)
                newValue = GetTaxValString(iVal, this.TaxValFormat, this.TaxValFmtString, this.TaxValFmtCulture);
            else
                newValue = iVal.ToString();

            TValue newWork = (TValue)(object)iVal;
            bool revertFmt = false;
            if (this.TagValue != valOper.EBtonValue.BL8 && iVal != null && iVal.IsEmpty)
            {
                if (newValue == "" || newValue == "0" || newValue.ToDecimal() == 0m)
                {
                    // Null
                    if (HideZero)
                        newValue = string.Empty;
                }
                else
                    revertFmt = StringExt.IsUsed(newValue);
            }
            IsWrongFormat = revertFmt;
            work = newWork;
        }
        else if (ObjectExt.IsAnyOf(this.TagValue, valOper.EBtonValue.I16, valOper.EBtonValue.I32, valOper.EBtonValue.I64)
            && newValue == "0" && HideZero)
        {
            newValue = string.Empty;
        }

        if (SetPropChanged(ref m_editText, newValue, null, nameof(EditText)))
        {
            if (doSynchronize)
            {
                if (!this.IsValType)
                {
                    if (StringExt.IsBlank(newValue))
                        work = default(TValue);
                    else if (this.IsStringVal)
                        work = (TValue)(object)newValue;
                    else if (ObjectExt.IsAnyOf(this.TagValue, valOper.EBtonValue.I16, valOper.EBtonValue.I32, valOper.EBtonValue.I64))
                        work = (TValue)(object)newValue.ToInteger();
                }
                ApplyEditValue(m_editValue, work, false);
                UpdateCellState();
            }
        }
    }

    /// <summary>
    /// Wertebereichsüberwachung und Rundungen anwenden
    /// </summary>
    private (TValue resultValue, bool autoCorrected) ApplyValidation(TValue newValue)
    {
        TValue resultValue = newValue;
        bool autoCorrected = false;

        // Eigenschaft auf gültige Werte überprüfen
        if (m_hasConstraint)
        {
            System.IComparable<TValue> comp = newValue as System.IComparable<TValue>;
            if (comp != null)
            {
                if (m_hasAutoCorrect)
                {
                    resultValue = (comp.CompareTo(m_minValue) > 0) ? (resultValue) : (m_minValue);
                    resultValue = (comp.CompareTo(m_maxValue) < 0) ? (resultValue) : (m_maxValue);

                    autoCorrected = (comp.CompareTo(resultValue) != 0);
                }
                else  // nur als ungültig markieren
                {
                    bool notValid = false;
                    notValid |= (comp.CompareTo(m_minValue) < 0);
                    notValid |= (comp.CompareTo(m_maxValue) > 0);
                    this.NotValid = notValid;
                }
            }
        }

        // Eigenschaft auf Abrundung überprüfen
        if (m_hasRounding)
        {
            IxmeFen.Value.IVal iVal = resultValue as IxmeFen.Value.IVal;
            if (iVal != null)
            {
                decimal curVal = iVal.DecimalVal;
                if (curVal != 0m)
                {
                    decimal newVal = 0;
                    if (m_floorExp > 0)   // nach unten runden
                    {
                        if (curVal > 0)
                            newVal = Math.Floor(curVal / m_floorExp) * m_floorExp;
                        else
                            newVal = Math.Ceiling(curVal / m_floorExp) * m_floorExp;
                    }
                    else if (m_ceilingExp > 0)    // nach oben Runden
                    {
                        if (curVal > 0)
                            newVal = Math.Ceiling(curVal / m_ceilingExp) * m_ceilingExp;
                        else
                            newVal = Math.Floor(curVal / m_ceilingExp) * m_ceilingExp;
                    }
                    else if (m_useRounding)   // regulär runden
                    {
                        newVal = Math.Round(curVal, m_decimalPlaces, MidpointRounding.AwayFromZero);
                    }
                    resultValue = (TValue)(object)IxmeFen.Value.ValFunc.CreateVal<TValue>(this.TagValue, TagMoney, newVal);
                }
            }
        }

        return (resultValue, autoCorrected);
    }
    #endregion

    #region DisplayText/EditCtrl-Eigenschaften

    /// <summary>
    /// Gibt den regulären Anzeigewert der Eigenschaft an
    /// </summary>
    public string DisplayText
    {
        get
        {
            if (this.IsValType)
            {
                IxmeFen.Value.IVal iVal = (IxmeFen.Value.IVal)EditValue;
                if (iVal.IsEmpty)
                {
                    if (StringExt.IsBlank(m_editText))
                    {
                        if (HideZero)
                        {
                            if (this.IsMarkZero)
                                return "0";
                            else
                                return string.Empty;
                        }
                    }
                    else
                        return m_editText;
                }
                else if (this.IsEnumVal)
                {
                    int curInt = iVal.Int32Val;
                    string curName = this.ChoiceList.FirstOrDefault(itm => itm.ItemKey == curInt)?.ToString() ?? string.Empty;
                    return StringFmtExt.FormatCustom(curName, (this.CustomFormat), curInt);
                }

                return GetTaxValString(iVal, this.TaxValFormat, this.TaxValFmtString, this.TaxValFmtCulture);
            }
            else
            {
                if (this.IsEnumVal)
                {
                    int curInt = Convert.ToInt32(EditValue);
                    if (curInt == 0)
                        return string.Empty;
                    string curName = this.ChoiceList.FirstOrDefault(itm => itm.ItemKey == curInt)?.ToString() ?? string.Empty;
                    return StringFmtExt.FormatCustom(curName, (this.CustomFormat), curInt);
                }
                switch (this.TagValue)
                {
                    case valOper.EBtonValue.BL8:
                        return EditValue.ToStringOrEmpty();

                    case valOper.EBtonValue.I16:
                    case valOper.EBtonValue.I32:
                    case valOper.EBtonValue.I64:
                        if (HideZero && EditValue.ToInteger() == 0)
                            return string.Empty;
                        return EditValue.ToStringOrEmpty();

                    case valOper.EBtonValue.DTE:
                        IComparable comVal = (IComparable)EditValue;
                        if (comVal is DateOnly dateVal)
                        {
                            if (dateVal == DateOnly.MinValue)
                                return string.Empty;
                            else
                                return $"{EditValue:dd.MM.yyyy}";
                        }
                        return string.Empty;

                    case valOper.EBtonValue.STG:
                        if (StringExt.IsBlank(m_editText))
                        {
                            if (!this.IsMarkZero)
                                return string.Empty;
                            else
                                return "pm";
                        }
                        return EditValue.ToStringOrEmpty();
                }
            }
            return null;
        }
    }

    /// <summary>
    /// In Kästchen einpassten Anzeigewert der Eigenschaft
    /// </summary>
    public string DisplayBoxed
    {
        get
        {
            string result = null;
            string boundVal = DisplayText;
            if (IsWrongFormat)
            {
                return result;
            }
            if (StringExt.IsUsed(boundVal))
            {
                if (this.IsValType)
                    boundVal = StringExt.TrimToNumberString(boundVal);
                else if (this.TagValue == valOper.EBtonValue.DTE)
                    boundVal = boundVal.Replace(".", string.Empty);

                if (this.TaxData.IsFrmLeg)
                {
                    result = boundVal.ToTaxSpaced();
                }
                else
                {
                    result = boundVal.ToTaxBoxed();
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Anzeigewert für den Druck der Eigenschaft
    /// </summary>
    public string PrintText
    {
        get { return IsBoxedFont ? this.DisplayBoxed : this.DisplayText; }
    }
    #endregion

    #region Runden + Prüfen

    internal TValue CalcValue { get; private set; }

    internal string TextValue { get; private set; }

    internal void UpdateCalcValue(TValue updateVal, bool isManualEntry)
    {
        var tmpRes = ApplyValidation(updateVal);
        TValue workVal = tmpRes.resultValue;

        this.CalcValue = workVal;

        if (isManualEntry)
            UpdateCellState();
        else
            this.SetValue(workVal);
    }

    internal void UpdateTextValue(string resultVal, bool isManualEntry)
    {
        this.TextValue = resultVal;

        if (isManualEntry)
            UpdateCellState();
        else
            ApplyEditText(m_editText, resultVal, true);
    }
    #endregion

    #region Aktualisiere Zellenzustand

    /// <summary>
    /// Synchronisiert Handingkennzeichen und Notify
    /// </summary>
    private void UpdateCellState(bool ignoreManual = false)
    {
        if (m_deferUpdate)
        {
            // Sicherheitscheck, ob während manuell abgefangenen Methoden sinnlos gerufen wird
            return;
        }

        ECellState newState = this.CellState;

        if (this.TaxData.IsReady)
        {
            newState &= ~(ECellState.Forwarded);
        }
        else if (this.TaxData.IsForwarded)
        {
            newState |= ECellState.Forwarded;
            newState &= ~ECellState.TaskItem;
        }

        if ((newState & ECellState.DataChanged) == ECellState.DataChanged)
        {
            // Zellenname-Anzeige ist ansonsten verloren
            newState &= ~ECellState.DataChanged;
        }
        else
        {
            newState |= ECellState.DataChanged;
        }

        bool checkEmpty = IsEmpty && !this.IsManualOverwrite;
        bool checkRef = m_hasManualSwap ? IsValueEmpty(this.CalcValue, this.TextValue) : true;
        bool runCalcm = checkRef && !IsManualEntry;

        if (checkEmpty)    // Wert ist leer
        {
            newState &= ~ECellState.HasData;
            newState &= ~ECellState.HasCalc;

            if (ignoreManual)  // manuelle Eingabe bleibt aktiv
            {
                if (checkRef)
                {
                    newState &= ~ECellState.ManualOverwrite;
                }
                else
                {
                    newState |= ECellState.ManualOverwrite;
                }
            }
            else   // ohne Vorgabe hat man nix + ohne manuell auch leer
            {
                newState &= ~ECellState.ManualEntry;
                newState &= ~ECellState.ManualOverwrite;

                if (!runCalcm)    // Berechnungs- oder Textwert übernehmen
                {
                    if (m_hasCalcValue)
                    {
                        this.UpdateCalcValue(this.CalcValue, false);
                        return;
                    }
                    else if (m_hasTextValue)
                    {
                        this.UpdateTextValue(this.TextValue, false);
                    }
                    return;
                }
            }

            if (m_hasManualSwap)
            {
                //manuelle Zellen immer leer, ggf. Override von Funktion
                m_isBlocked = m_isNonEdit;
            }
        }
        else    // Wert ist gefüllt
        {
            if (m_isCalcSign)
                newState |= ECellState.HasCalc;
            else
                newState |= ECellState.HasData;

            if (m_hasManualSwap)
            {
                // prüfen, ob Eintrag oder Berechnung
                bool entryChange = (newState & ECellState.ManualEntry) == ECellState.ManualEntry;
                if (this.IsStringVal)
                {
                    if (this.TextValue != m_editText)       // Gefüllt == Text+Eintrag
                        entryChange = true;
                    else if (StringExt.IsUsed(m_editText))    // nicht manuell überschrieben
                        entryChange = false;
                }
                else
                {
                    if (!EqualityComparer<TValue>.Default.Equals(this.CalcValue, this.EditValue))   // Gefüllt/Leer == Resultat
                        entryChange = true;
                    else if (this.IsUsed)                   // nicht manuell überschrieben
                        entryChange = false;
                }

                if (entryChange)
                {
                    newState |= ECellState.ManualEntry;
                    if (checkRef)
                    {
                        if (this.TaxData.IsReady)
                            newState &= ~ECellState.ManualOverwrite;
                    }
                    else
                    {
                        newState |= ECellState.ManualOverwrite;
                    }
                }
                else
                {
                    if (!ignoreManual)
                        newState &= ~ECellState.ManualEntry;
                    newState &= ~ECellState.ManualOverwrite;
                }
                m_isBlocked = m_isNonEdit;
            }
        }

        if (m_isBlocked)
            newState |= ECellState.ReadOnly;
        else
            newState &= ~ECellState.ReadOnly;

        this.CellState = newState;

        //Aktualisierungspflicht für TaxAdr-Form, nicht im UI anzeigen
        if (this.TaxData.IsAccessible)
        {
            if (m_isCalcTaxAdr)
            {
                this.TaxData.Adr.UpdateTaxAdr();
            }

            m_changeAction?.Invoke();   // wenn vorhanden, Hook für UI-Aktualisierung
        }

        RaisePropChanged(nameof(DisplayText));
        if (this.IsBoxedFont)
            RaisePropChanged(nameof(DisplayBoxed));
        RaisePropChanged(nameof(BoundValue));
        RaisePropChanged(nameof(IsChecked));
        RaisePropChanged(nameof(NotChecked));
    }

    /// <summary>
    /// Schaltet den "Manuell"-Status aus
    /// </summary>
    public void ClearEdit()
    {
        if (this.IsManualEntry)
        {
            this.IsManualEntry = false;
        }
        else if (this.IsEnumVal)
        {
            this.SetChoice(0);
        }
        else
        {
            ApplyEditValue(m_editValue, default(TValue), true);
        }
    }

    /// <summary>
    /// Entfernt den Wert der Zelle komplett
    /// </summary>
    public void ClearValue()
    {
        EmptyValue(false, false);
    }

    /// <summary>
    /// Schaltet das Weiterleitungskennzeichen des Feldes um
    /// </summary>
    public void ToggleForward()
    {
        if (!this.TaxData.IsSimulation)
        {
            this.IsForwarded = !this.IsForwarded;
            this.TaxData.SetDataDirty(this.TaxForm, true, false);
        }
    }

    /// <summary>
    /// Schaltet das Kennzeichen der Nullsetzung um
    /// </summary>
    public void ToggleMarkZero()
    {
        if (!this.TaxData.IsSimulation)
        {
            this.IsMarkZero = !this.IsMarkZero;
            this.TaxData.SetDataDirty(this.TaxForm, true, false);
            this.TblLine?.ApplyUpdateCell(this.CalcCol, default(TValue), default(TValue));
        }
    }


    /// <summary>
    /// Schaltet das Erledigungen-Kennzeichen der Personenfrage um
    /// </summary>
    public void ToggleTaskItem(DependencyObject hostControl)
    {
        if (!this.TaxData.IsSimulation)
        {
            bool newState = this.IsTaskItem || hostControl == null;
            bool isDone = this.TaxData.ToggleTaskItem(this, !newState, hostControl);
            this.IsTaskItem = isDone;
            this.TaxData.SetDataDirty(this.TaxForm, true, false);
        }
    }

    /// <summary>
    /// Entfernt den Wert des Feldes und nullt den Verbindungszustand zu Berechnungen oder stellt ihn ggf. wieder her
    /// </summary>
    public void EmptyValue(bool createBackup, bool cleanupBackup)
    {
        if (createBackup)
        {
            m_bakValue = this.EditValue;
            m_bakFlagged = this.IsUsed;
        }
        else
        {
            if (cleanupBackup)
            {
                if (m_bakFlagged && !m_bakResist)
                {
                    this.ClearEdit();
                    m_bakValue = default(TValue);
                    m_bakFlagged = false;
                }
            }
            else
            {
                m_bakValue = default(TValue);
                m_bakFlagged = false;
                this.ClearEdit();
            }
        }
    }

    /// <summary>
    /// Berechnet den aktuellen Wert der Eigenschaft neu
    /// </summary>
    public void RecalcValue(bool notifyFull = false)
    {
        _ = this.TaxData.IsLoaded;
        bool sumesEmpty = false;
        m_deferUpdate = true;   // für RaiseChanged, UpdateCellState entsprechend behandeln!
        if (m_isTaxCellRef)
        {
            sumesEmpty = this.TaxCellRef.CalcCells?.Count == 0;
            this.TaxCellRef.RecalcValue();
        }
        m_deferUpdate = false;

        UpdateCellState(sumesEmpty);
        if (notifyFull)
        {
            NotifyFull();
        }
    }

    /// <summary>
    /// Gibt den aktuellen Wert der Eigenschaft zurück
    /// </summary>
    public TValue GetValue()
    {
        return this.EditValue;
    }

    /// <summary>
    /// Setzt den Wert der Zelle, sofern er nicht gleich dem aktuellen Wert ist NICHT MEHR Auto-Korrektur bei Überschreitung Min-Max
    /// </summary>
    public void SetValue(TValue newValue)
    {
        if (this.IsEnumVal)
        {
            int oldChoice = 0;
            int newChoice = 0;

            if (this.IsValType)  // Datatype-Binding
            {
                oldChoice = (m_editValue as IxmeFen.Value.IVal).Int32Val;
                newChoice = (newValue as IxmeFen.Value.IVal).Int32Val;
            }
            else
            {
                oldChoice = Convert.ToInt32(m_editValue);
                newChoice = Convert.ToInt32(newValue);
            }
            if (oldChoice != newChoice)
            {
                this.SetChoice(newChoice);
            }
        }
        else
        {
            if (!EqualityComparer<TValue>.Default.Equals(m_editValue, newValue))
            {
                if (this.IsStringVal)
                    ApplyEditText(m_editText, newValue?.ToString(), true);
                else
                    ApplyEditValue(m_editValue, newValue, true);
            }
        }
    }

    /// <summary>
    /// Setzt die Bezugswerte der Eigenschaft vor der Bearbeitung. NICHT MEHR beforeLoad für Auto-Korrektur "DarfAbzTg" bei Überschreitung Min-Max
    /// </summary>
    public void InitValue(object newValue, bool beforeLoad = false)
    {
        this.OrgValue = newValue;
        if (newValue == null)
            return;

        if (this.ChoiceList != null)
        {
            if (this.IsEnumVal)
            {
                int _newChoice = Convert.ToInt32(newValue);
                m_choiceCurrent = this.ChoiceList.FirstOrDefault(itm => itm.ItemKey == _newChoice);

                if (this.IsValType)
                    m_editValue = (TValue)(object)IxmeFen.Value.ValFunc.CreateVal<TValue>(this.TagValue, this.TagMoney, _newChoice);
                else
                    m_editValue = (TValue)(m_choiceCurrent?.ItemVal ?? default(TValue));
            }
            else
            {
#if DEBUG
                Debugger.Break();
#endif
            }
        }
        else if (this.IsTaxVal)
        {
            if (newValue is IxmeFen.Value.IVal ival)
                m_editValue = (TValue)(object)ival;
            else
                m_editValue = (TValue)IxmeFen.Value.ValFunc.CreateVal<TValue>(this.TagValue, this.TagMoney, newValue);
        }
        else if (this.IsStringVal)
        {
            m_editText = newValue.ToString();
            m_editValue = (TValue)newValue;
        }
        else
        {
            try
            {
                m_editText = newValue.ToString();
                m_editValue = (TValue)newValue;
            }
            catch
            { 
#if DEBUG
                Debugger.Break();
#endif
            }
        }

        if (!EqualityComparer<TValue>.Default.Equals(m_editValue, m_bakValue))   // nur Notify, wenn der Wert sich ändert
        {
            NotifyUI();
        }

        if (beforeLoad)
        {
            m_bakResist = true;
        }

        m_bakFlagged = false;
        m_bakValue = default(TValue);
    }


    public void SetCalcVal(object newValue)
    {
        this.UpdateCalcValue((TValue)newValue, this.IsManualEntry);
    }

    public void SetTextVal(string newValue)
    {
        this.UpdateTextValue(newValue, this.IsManualEntry);
    }

    /// <summary>
    /// Gibt den Textwert für das xml-Element zurück
    /// </summary>
    /// <returns>Wert des xml-Elements</returns>
    public string GetXmlString()
    {
        if (!StringExt.IsUsed(this.StringVal))
            return null;

        return this.StringVal.Trim();
    }

    /// <summary>
    /// Gibt den Ganzzahlwert als Zeichenfolge für das xml-Element zurück
    /// </summary>
    /// <returns>Wert des xml-Elements</returns>
    public string GetXmlIntString(bool allowNull = false)
    {
        if (!this.IsContent && !allowNull)
            return null;

        return this.Int32Val.ToString();
    }

    /// <summary>
    /// Gibt den Zahlenwert als Zeichenfolge für das xml-Element zurück
    /// </summary>
    /// <returns>Wert des xml-Elements</returns>
    public string GetXmlDecString()
    {
        if (!this.IsContent)
            return null;

        return this.GetTaxVal().ToString().TrimToNumberString();
    }

    /// <summary>
    /// Gibt den Datumswert für das xml-Element zurück
    /// </summary>
    /// <returns>Wert des xml-Elements</returns>
    public DateTime GetXmlDateTime()
    {
        if (!this.IsUsed)
            return default(DateTime);

        return DateOnlyExt.ToDateTime(this.DateOnlyVal);
    }

    /// <summary>
    /// Gibt String-Array mit zwei Elementen zur von Basistextbezeichnung und finaler Erledigungsstatus zurück
    /// </summary>
    /// <returns>xml-Elementdarstellung</returns>
    public string[] GetTaskItemInfos()
    {
        string[] result = new string[2];

        // Feld-Beschreibung aus Tabelleninhalt, bedingt durch Zeilensystem
        ITblLine parent = this.TblLine;
        if (parent != null)
        {
            result = parent.GetTaskItemInfo(this);
        }
        else if (StringExt.IsUsed(Description))
        {
            if (Description.StartsWith("["))
            {
                int descPos = Description.IndexOf("] ") + 2;
                result[0] = Description.Substring(descPos);
            }
            else
            {
                result[0] = Description;
            }
        }
        return result;
    }

    /// <summary>
    /// Alle GUI-Bindings aktualisieren
    /// </summary>
    public void NotifyUI()
    {
        RaisePropChanged(nameof(BoundValue));
        RaisePropChanged(nameof(DisplayText));
        RaisePropChanged(nameof(EditValue));
        RaisePropChanged(nameof(EditText));
        RaisePropChanged(nameof(ChoiceCurrent));
        RaisePropChanged(nameof(IsEmpty));
        RaisePropChanged(nameof(IsUsed));
    }

    /// <summary>
    /// alle Änderungs-Events aktivieren
    /// </summary>
    public void NotifyFull()
    {
        RaisePropChanged(string.Empty);
    }

    /// <summary>
    /// Erzeugt einen objektgebundenen TValue-Typ, Steuer-MoneyValues gehen verloren
    /// </summary>
    /// <returns></returns>
    public object GetObjVal()
    {
        return this.EditValue;
    }

    /// <summary>
    /// Ruft SetValue auf
    /// </summary>
    /// <param name="newValue"></param>
    public void SetObjVal(object newValue)
    {
        if (this.IsTaxVal)
        {
            SetValue((TValue)(IxmeFen.Value.ValFunc.CreateVal<TValue>(this.TagValue, TagMoney, newValue)));
        }
        else if (this.IsEnumVal)
        {
            TValue newEnumVal = (TValue)Enum.ToObject(typeof(TValue), newValue);
            SetValue(newEnumVal);
        }
        else
        {
            this.SetValue((TValue)newValue);
        }
    }

    public IxmeFen.Value.IVal GetTaxVal()
    {
        return this.EditValue as IxmeFen.Value.IVal;
    }

    public void SetTaxVal(IxmeFen.Value.IVal taxValue)
    {
        this.SetValue((TValue)taxValue);
    }
    #endregion

    #region Choice-Properties
    /// <summary>
    /// Typ des aktuellen Wertes, falls es sich um eine Aufzählung handelt
    /// </summary>
    public System.Type EnumType
    {
        get
        {
            if (this.IsEnumVal)
                return typeof(TValue);
            else
                return null;
        }
    }

    /// <summary>
    /// Int-Wert des aktuellen Wertes, falls es sich um eine Aufzählung handelt
    /// </summary>
    public int EnumValue
    {
        get
        {
            return this.ChoiceCurrent?.ItemKey ?? 0;
        }

        set
        {
            int oldChoice = Convert.ToInt32(m_editValue);
            int newChoice = value;
            if (oldChoice != newChoice)
            {
                this.SetChoice(newChoice);
            }
        }
    }

    /// <summary>
    /// Ob Zelle Ganzzahl-Bool Bool-Wert UND aktiv ist
    /// </summary>
    public bool IsChecked
    {
        get
        {
            bool result = false;
            if (this.IsTaxVal)
            {
                result = (m_editValue as IxmeFen.Value.IVal).BooleanVal;
            }
            else if (EditValue is System.IConvertible conv)
            {
                try
                {
                    if (this.IsStringVal)
                        result = EditText.ToInteger() != 0;
                    else
                        result = conv.ToBoolean(null);
                }
                catch { }
            }
            return result;
        }

        set
        {
            if (!this.IsEnumVal)
            {
                if (this.IsTaxVal)
                {
                    EditValue = (TValue)IxmeFen.Value.ValFunc.CreateVal<TValue>(this.TagValue, this.TagMoney, value);
                }
                else
                {
                    EditValue = (TValue)Convert.ChangeType(value, typeof(TValue));
                }
                RaisePropChanged(nameof(IsChecked));
                RaisePropChanged(nameof(NotChecked));
            }
        }
    }

    /// <summary>
    /// Ob Zelle Ganzzahl-Bool Bool-Wert UND aktiv ist
    /// </summary>
    public bool NotChecked
    {
        get { return !IsChecked; }
        set
        {
            if (!this.IsEnumVal)
            {
                if (this.IsTaxVal)
                {
                    EditValue = (TValue)IxmeFen.Value.ValFunc.CreateVal<TValue>(this.TagValue, this.TagMoney, !value);
                }
                else
                {
                    EditValue = (TValue)(Convert.ChangeType(!value, typeof(TValue)));
                }
                RaisePropChanged(nameof(IsChecked));
                RaisePropChanged(nameof(NotChecked));
            }
        }
    }

    /// <summary>
    /// Prüfung, ob EditValue der Funktion Leer-Werte entspricht
    /// </summary>
    public bool IsEmpty
    {
        get { return IsValueEmpty(this.EditValue, m_editText); }
    }

    /// <summary>
    /// Prüfung, ob EditValue der Funktion Ist-Werte entspricht
    /// </summary>
    public bool IsUsed
    {
        get { return !IsEmpty; }
    }

    /// <summary>
    /// Prüfung, ob EditValue der Funktion Ist-Werte entspricht noch ohne Rohwert-Zugriff umsetzung
    /// </summary>
    public bool IsContent
    {
        get { return IsMarkZero || IsUsed; }
    }

    /// <summary>
    /// Überprüfung auf bestimmte Wertzustände
    /// </summary>
    private bool IsValueEmpty(TValue editValue, string textValue)
    {
        if (editValue == null && !this.IsStringVal)
            return true;
        else if (this.IsValType)
            return ((editValue as IxmeFen.Value.IVal).IsEmpty);
        else if (this.IsEnumVal)
            return Convert.ToInt32(editValue) == 0;
        else if (this.IsStringVal)
            return StringExt.IsBlank(textValue);
        else if (this.IsDateVal)
        {
            if (editValue is System.IConvertible dateVal)   // == test editValue is DateTime
            {
                System.DateTime compVal = dateVal as System.DateTime? ?? (new System.DateTime());
                return (compVal == System.DateTime.MinValue || compVal.Ticks == 0);
            }
            else
                return true;
        }
        else if (m_isConvertible)
            return this.NotChecked;
        else
            return Convert.ToBoolean(editValue);
    }

    /// <summary>
    /// Gibt alle statthaften Einträge des Enumerables an, dessen Steuerzelle gerade verbunden ist
    /// </summary>
    public IxmeFen.WpfControls.IEnumItem[] ChoiceList
    {
        get { return m_choiceList; }
        set { SetPropChanged(ref m_choiceList, value); }
    }

    /// <summary>
    /// Gibt den aktuellen ausgewählten Wert an
    /// </summary>
    public IxmeFen.WpfControls.IEnumItem ChoiceCurrent
    {
        get { return m_choiceCurrent; }
        set
        {
            m_choiceCurrent = value;
            RaisePropChanged(nameof(ChoiceCurrent));

            if (value != null)
            {
                if (this.IsValType)
                {
                    EditValue = (TValue)IxmeFen.Value.ValFunc.CreateVal<TValue>(this.TagValue, this.TagMoney, value.ItemKey);
                }
                else
                {
                    EditValue = (TValue)Enum.ToObject(typeof(TValue), value.ItemKey);
                }
            }
            else
            {
                EditValue = default(TValue);
            }
        }
    }
    #endregion

    #region Static Methods

    public static string GetTaxValString(IxmeFen.Value.IVal taxValue, IxmeFen.Value.EValFormat valFormat, string fmtString, IFormatProvider fmtCulture)
    {
        switch (valFormat)
        {
            case IxmeFen.Value.EValFormat.DebugVal: return taxValue.InnerVal.ToString();
            case IxmeFen.Value.EValFormat.FixSuffix: return taxValue.FixDecString;
            case IxmeFen.Value.EValFormat.Variable: return taxValue.VarDecString;
            case IxmeFen.Value.EValFormat.FormatStr: return taxValue.ToString(fmtString, fmtCulture);
        }
        return string.Empty;
    }

    public byte[] GetRawData()
    {
        byte[] result = null;
        if (this.TagValue != valOper.EBtonValue.INF)
        {
            if (this.IsManualEntry || this.IsContent)
            {
                List<byte> sb = new List<byte>(32);
                valOper.WriteVal cellState = new valOper.WriteVal();
                cellState.SetValue(valOper.EBtonValue.U16, false, (ushort)this.CellState, default, default, default, default);
                valOper.WriteVal cellItem = new valOper.WriteVal();
                cellItem.SetValue(TagValue, false, this.BoundValue, default, default, default, default);

                sb.AddRange(cellState.GetBytes());
                sb.AddRange(cellItem.GetBytes());
                result = sb.ToArray();
            }
        }
        return result;
    }

    public void SetRawData(byte[] rawData, bool fullNotify = false)
    {
        valOper.BtonReader bReader = new valOper.BtonReader(rawData);
        valOper.ReadVal cellState = new valOper.ReadVal(bReader);
        valOper.ReadVal cellItem = new valOper.ReadVal(bReader);

        ECellState orgState = ((int)(ushort)cellState.Result).ToEnum<ECellState>();
        orgState &= ~cCellLoadRmve;

        object orgValue = cellItem.Result;
        if (this.TaxData.IsForwarded && this.TaxData.IsTaxNoFwdManual && (orgState & ECellState.ManualOverwrite) == ECellState.ManualOverwrite)
        {
            // übermittelte Nichtvorjahresdaten nicht Lesen
            return;
        }

        if (fullNotify)
        {
            this.SetObjVal(orgValue);
        }
        else
        {
            this.InitValue(orgValue, false);
        }

        if (m_isNonEdit)  // Steuerung der Nur-Anzeigen, auch vor Nichtvorjahresdaten schützen
            orgState |= ECellState.ReadOnly;
        orgState |= this.CellState;

        this.CellState = orgState;
    }

    #endregion
}
