#pragma warning disable CS1591

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using IxmeFen.Defines;
using IxmeFen.Value;
using IxmeFen.List;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// Table calculation holding the column definitions of the ICT tax lines
  /// </summary>
  public class TCalc_ZHN_ICT : TblCalc<TLine_CHN_ICT>
  {
    #region Columns Definitions

    /// <summary>
    /// Column metadata shared by every instance of this table, keyed by the integer value of each
    /// ECol_CHN_ICT member. It is filled once, in the static constructor, and is then passed to
    /// InitMeta by every instance constructor. Any column added to ECol_CHN_ICT needs its own entry
    /// here to receive a value type and cell format.
    /// </summary>
    internal static DictIntOf<TblMeta> s_DictColMeta;

    /// <summary>
    /// The runtime runs a static constructor once per application domain, before the first instance
    /// is created or a static member is used. This ensures the dictionary is complete before any
    /// instance constructor reads it.
    /// </summary>
    static TCalc_ZHN_ICT()
    {
      // A new dictionary is built here and never replaced afterwards, so every instance sees the
      // same set of column entries.
      s_DictColMeta = new DictIntOf<TblMeta>();

      // Each entry pairs a column with the type of its cell values and its display flags. Enum
      // types, ValBool, ValInt16/32, the ValDbl variants, ValDateOnly, string, ECurrency and
      // ECountry are all used as cell types. The other two TblMeta arguments and the last MapValue
      // argument are the same for every column in this table.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.的, new TblMeta(typeof(TaxDefines.ETaxValorInput), (ECellFmts.CENTERED | ECellFmts.LOCKED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.类, new TblMeta(typeof(TaxDefines.EItmType_ZHN_ICT), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.价, new TblMeta(typeof(TaxDefines.EValType_ZHN_ICT), (ECellFmts.CENTERED | ECellFmts.LOCKED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.形, new TblMeta(typeof(TaxDefines.EBizForm_ZHN_ICT), (ECellFmts.CENTERED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.同, new TblMeta(typeof(ValBool), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.供, new TblMeta(typeof(ValBool), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.关, new TblMeta(typeof(ValBool), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.票, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.发, new TblMeta(typeof(ECurrency), (ECellFmts.RIGHTED | ECellFmts.LOCKED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.売, new TblMeta(typeof(ValDblK1), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.社, new TblMeta(typeof(ValDblK100), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.账, new TblMeta(typeof(string), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.品, new TblMeta(typeof(string), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.与, new TblMeta(typeof(ValDblK1), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.争, new TblMeta(typeof(ValInt32), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.路, new TblMeta(typeof(ValInt32), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.支, new TblMeta(typeof(ValInt32), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.间, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.一, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.次, new TblMeta(typeof(ValDblK1), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.调, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.整, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.基, new TblMeta(typeof(ValDblMicro), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.逻, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.信, new TblMeta(typeof(ValDateOnly), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.回, new TblMeta(typeof(ValDateOnly), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.负, new TblMeta(typeof(ValDateOnly), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.均, new TblMeta(typeof(ValDblK1), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.衡, new TblMeta(typeof(ValDblK1), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.总, new TblMeta(typeof(ValInt32), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.期, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.初, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.及, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.延, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      // This column and the entries at the start of the table combine CENTERED with LOCKED. The
      // currency column combines RIGHTED with LOCKED. The country column on the next line uses
      // LOCC instead of LOCKED, so it does not share this flag combination.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.期间, new TblMeta(typeof(TaxDefines.EDA1Type_ZHN_ICT), (ECellFmts.CENTERED | ECellFmts.LOCKED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.国, new TblMeta(typeof(ECountry), (ECellFmts.CENTERED | ECellFmts.LOCC), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.付, new TblMeta(typeof(ValDblK1), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.收, new TblMeta(typeof(ValInt32), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.始y, new TblMeta(typeof(ValInt32), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.税, new TblMeta(typeof(ValDblC01), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.辆, new TblMeta(typeof(ValBool), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.挂, new TblMeta(typeof(string), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.折, new TblMeta(typeof(string), (ECellFmts.RIGHTED), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.如, new TblMeta(typeof(ValBool), (ECellFmts.NONE), 0), false);
      // This block of six amount columns is the only place in the table where the DATA format flag
      // is used. Every other entry uses NONE, CENTERED, RIGHTED or a locked combination.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.进, new TblMeta(typeof(ValDblK1), (ECellFmts.DATA), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.出, new TblMeta(typeof(ValDblK1), (ECellFmts.DATA), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.货, new TblMeta(typeof(ValDblK1), (ECellFmts.DATA), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.运, new TblMeta(typeof(ValDblK1), (ECellFmts.DATA), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.增, new TblMeta(typeof(ValDblK1), (ECellFmts.DATA), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.新, new TblMeta(typeof(ValDblK1), (ECellFmts.DATA), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.案, new TblMeta(typeof(ValDateOnly), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.聚, new TblMeta(typeof(ValDateOnly), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.落, new TblMeta(typeof(ValDateOnly), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.自, new TblMeta(typeof(ValDateOnly), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.至, new TblMeta(typeof(ValDateOnly), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.结, new TblMeta(typeof(ValDateOnly), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.段, new TblMeta(typeof(ValBool), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.起, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.截, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.止, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.实, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.际, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.日, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.算, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.式, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      // This column and one further below are the only ones typed ValInt16. All other integer
      // columns use ValInt32.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.零, new TblMeta(typeof(ValInt16), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.星, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.月, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.文, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.韩, new TblMeta(typeof(ValInt16), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.已, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.实际, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.完, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.基准, new TblMeta(typeof(ValDblK1), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.裤, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.乙y, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.数, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.度, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.ask, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.x, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.y, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.末, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.终, new TblMeta(typeof(ValInt32), (ECellFmts.NONE), 0), false);
      // The eight string columns up to 注8 share the same type and format. Adding another one means
      // adding a matching enum member and a matching entry here.
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.注1, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.注2, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.注3, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.注4, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.注5, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.注6, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.注7, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
      s_DictColMeta.MapValue((int)TaxDefines.ECol_CHN_ICT.注8, new TblMeta(typeof(string), (ECellFmts.NONE), 0), false);
    }

    #endregion

    #region Constructors

    /// <summary>
    /// CTOR: standard (empty) instance
    /// </summary>
    public TCalc_ZHN_ICT() : base()
    {
      // The instance is set up from the shared column metadata, with 价 passed as the second
      // argument and null as the third. Because of the static constructor, s_DictColMeta is fully
      // populated by the time this line runs.
      InitMeta(s_DictColMeta, TaxDefines.ECol_CHN_ICT.价, null);
    }

    #endregion

    /// <summary>
    /// The table does not check edits itself. Each cell change is passed to the line being edited,
    /// together with the column and both values. Old and new values may be null, and the line
    /// receives them exactly as given.
    /// </summary>
    public override bool AllowUpdateLine(ITblLine taxLine, object taxColumn, object? oldValue, object? newValue)
    {
      // The result comes from the line alone. If it returns false, the table also reports false
      // for this change.
      return (taxLine.AllowUpdateLine(taxColumn, oldValue, newValue));

    } // end of override fn TCalc_ZHN_ICT.AllowUpdateLine

  } // end of class TCalc_ZHN_ICT
} // end of namespace IxmeFen.WuiTaxation
