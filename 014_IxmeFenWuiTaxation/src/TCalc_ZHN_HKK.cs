/*
 * Declares the value type of each of the twenty ECol_ZHN_HKK columns and restricts
 * AllowTriggerInvoke to a single column. The static constructor fills s_DictColMeta once, before
 * any instance exists, keyed by each column's int value. The instance constructor hands that
 * shared dictionary to InitMeta. AllowTriggerInvoke returns true for column 000213 and false for
 * every other column. Unlike the HKB table, each entry uses the raw format value (ECellFmts)0x100,
 * and no column is a choice list.
 */
using IxmeFen.Value;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation {
    /// <summary>
    /// Calculator for TLine_ZHN_HKK rows. Apart from column metadata, its only change to TblCalc is
    /// the AllowTriggerInvoke override.
    /// </summary>
    public class TCalc_ZHN_HKK : TblCalc<TLine_ZHN_HKK> {
        /// <summary>
        /// Column metadata keyed by (int)ECol_ZHN_HKK. It is static, so one table is built and
        /// shared by every TCalc_ZHN_HKK.
        /// </summary>
        internal static DictIntOf<TblMeta> s_DictColMeta;

        /// <summary>
        /// Each entry passes the same cast value (ECellFmts)0x100 and the same trailing 0, so only
        /// the value type differs between columns. Changing the format for all columns means
        /// editing every entry.
        /// </summary>
        static TCalc_ZHN_HKK() {
            s_DictColMeta = new DictIntOf<TblMeta>();

            // 000101 to 000103 are strings. Unlike the HKB table, there is no 000104 here.
            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000101,
                new TblMeta(
                    typeof(string),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000102,
                new TblMeta(
                    typeof(string),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000103,
                new TblMeta(
                    typeof(string),
                    (ECellFmts)0x100,
                    0
                )
            );

            // 000201 to 000211 are ValInt32, and the integer run breaks at 000212.
            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000201,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000202,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000203,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000204,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000205,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000206,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000207,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000208,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000209,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000210,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000211,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            // 000212 is typed string, the only string column outside the 0001xx group.
            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000212,
                new TblMeta(
                    typeof(string),
                    (ECellFmts)0x100,
                    0
                )
            );

            // 000213 is a plain ValInt32 with the same format as its neighbours, yet it is the one
            // column AllowTriggerInvoke accepts. In the HKB table the same code is the
            // ETaxDisableType choice column.
            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000213,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000214,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000215,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000216,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );

            // 000217 is the last entry. A column left out of this constructor has no TblMeta in
            // s_DictColMeta.
            s_DictColMeta.MapValue(
                (int)ECol_ZHN_HKK.KM02_I01_02_000217,
                new TblMeta(
                    typeof(ValInt32),
                    (ECellFmts)0x100,
                    0
                )
            );
        }

        public TCalc_ZHN_HKK() {
            // Every instance passes the one static dictionary, with 000101 as the second argument
            // and null as the third, so all instances start from identical metadata.
            this.InitMeta(
                s_DictColMeta,
                ECol_ZHN_HKK.KM02_I01_02_000101,
                null
            );
        }

        /// <summary>
        /// Unboxes taxColumn to int, converts it to ECol_ZHN_HKK and compares the result with
        /// 000213. The answer depends on the column alone, so it is the same for every line. For
        /// example, a boxed (int)ECol_ZHN_HKK.KM02_I01_02_000213 yields true, while 000212 yields
        /// false. A null taxColumn throws NullReferenceException at the unboxing cast.
        /// </summary>
        public override bool AllowTriggerInvoke(
            ITblLine taxLine,
            object taxColumn
        ) => EnumExt.ToEnum<ECol_ZHN_HKK>((int)taxColumn) == ECol_ZHN_HKK.KM02_I01_02_000213;
    }
}
