/*
 * Registers, once, the cell metadata for each ECol_ZHN_HKB column and gives it to every
 * TCalc_ZHN_HKB instance. The static constructor fills s_DictColMeta with eighteen entries, each
 * keyed by the column's int value. Each entry is a TblMeta holding a value type, cell format flags
 * and a trailing 0. The instance constructor then passes that shared dictionary to InitMeta. The
 * runtime runs the static constructor before the first instance is built, so InitMeta always
 * receives the finished dictionary.
 */
using IxmeFen.Value;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
    /// <summary>
    /// Calculator for TLine_ZHN_HKB rows. It adds only column metadata and overrides nothing, so
    /// all other behaviour is inherited unchanged from TblCalc.
    /// </summary>
    public class TCalc_ZHN_HKB : TblCalc<TLine_ZHN_HKB> {
        /// <summary>
        /// Maps (int)ECol_ZHN_HKB values to TblMeta. Being static, one dictionary serves every
        /// calculator of this type, so any change to it affects all instances.
        /// </summary>
        internal static DictIntOf<TblMeta> s_DictColMeta;

        /// <summary>
        /// Runs once, before the class is first used. Every column gets the same trailing 0, and
        /// every column except 000213 gets exactly TblStop as its format.
        /// </summary>
        static TCalc_ZHN_HKB() {
            s_DictColMeta = new DictIntOf<TblMeta>();

            // Columns 000101 to 000104 are the only string-typed columns in this table.
            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000101,
                new TblMeta(
                    typeof(string),
                    ECellFmts.TblStop,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000102,
                new TblMeta(
                    typeof(string),
                    ECellFmts.TblStop,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000103,
                new TblMeta(
                    typeof(string),
                    ECellFmts.TblStop,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000104,
                new TblMeta(
                    typeof(string),
                    ECellFmts.TblStop,
                    0
                )
            );

            // Columns 000201 to 000212, plus 000214, hold ValInt32, which gives thirteen integer
            // columns around the single choice column 000213.
            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000201,
                new TblMeta(
                    typeof(ValInt32),
                    ECellFmts.TblStop,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000202,
                new TblMeta(
                    typeof(ValInt32),
                    ECellFmts.TblStop,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000203,
                new TblMeta(
                    typeof(ValInt32),
                    ECellFmts.TblStop,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000204,
                new TblMeta(
                    typeof(ValInt32),
                    ECellFmts.TblStop,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000205,
                new TblMeta(
                    typeof(ValInt32),
                    ECellFmts.TblStop,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000206,
                new TblMeta(
                    typeof(ValInt32),
                    ECellFmts.TblStop,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000207,
                new TblMeta(
                    typeof(ValInt32),
                    ECellFmts.TblStop,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000208,
                new TblMeta(
                    typeof(ValInt32),
                    ECellFmts.TblStop,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000209,
                new TblMeta(
                    typeof(ValInt32),
                    ECellFmts.TblStop,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000210,
                new TblMeta(
                    typeof(ValInt32),
                    ECellFmts.TblStop,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000211,
                new TblMeta(
                    typeof(ValInt32),
                    ECellFmts.TblStop,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000212,
                new TblMeta(
                    typeof(ValInt32),
                    ECellFmts.TblStop,
                    0
                )
            );

            // This is the only column typed ETaxDisableType. It is also the only one whose format
            // adds LstChoice and LstLocales to the TblStop that every other column uses, so its
            // cells are formatted unlike the rest.
            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000213,
                new TblMeta(
                    typeof(TaxDefines.ETaxDisableType),
                    ECellFmts.LstChoice | ECellFmts.LstLocales | ECellFmts.TblStop,
                    0
                )
            );

            // 000214 is the last entry. A new ECol_ZHN_HKB column needs its own MapValue call
            // here, or it has no metadata in the dictionary.
            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKB.KM02_I01_02_000214,
                new TblMeta(
                    typeof(ValInt32),
                    ECellFmts.TblStop,
                    0
                )
            );
        }

        public TCalc_ZHN_HKB() {
            // Every instance passes the same static dictionary, so all instances work from one set
            // of entries. The first column registered above, 000101, is the second argument and
            // null is the third.
            this.InitMeta(
                s_DictColMeta,
                ECol_ZHN_HKB.KM02_I01_02_000101,
                null
            );
        }
    }
}
