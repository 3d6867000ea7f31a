/*
 * Money values are represented here as readonly structs that wrap one double, each paired with a
 * meta struct supplying its EMoney type, fixed and variable format strings and a zero value. Each
 * value struct keeps its meta in the static Format field, and every instance is built by a
 * constructor that either rounds a nonzero number with ToRounded or parses text with
 * ValFunc.ConvertTextToDouble, both keyed by Format.MoneyType. Arithmetic and total updates never
 * change an instance; they compute a raw double and pass it back through the constructor, so every
 * result is rounded again. Formatting reads the meta's format strings with
 * ValStringFormat.Presentation, and the meta structs' ZeroVal properties point back at the value
 * structs' Zero fields.
 */
using System;
using System.Diagnostics;
using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value
{
    #region 貨幣タイプによるＭｅｔａ情報

    /// <summary>貨幣額情報型（今回や前回等）</summary>
    public struct MetaDoubleC05 : IValMeta
    {
        /// <summary>金額型</summary>
        public EMoney MoneyType => EMoney.NeC05;
        /// <summary>エントリー型</summary>
        public EBtonValue EntryType => EBtonValue.Double;
        /// <summary>固定小数点形式文字列</summary>
        public string FixDecFormat => ValStringFormat.FixC00StringFormat;
        /// <summary>可変小数点形式文字列</summary>
        public string VarDecFormat => ValStringFormat.VarC00StringFormat;
        /// <summary>内部型</summary>
        public Type InnerType => typeof(double);
        /// <summary>タイプコード</summary>
        public TypeCode TypeCode => TypeCode.Double;
        /// <summary>ゼロ値のオブジェクト型</summary>
        public IVal ZeroVal => ValDblC05.Zero;
    }

    /// <summary>貨幣額情報型（売価単価等）</summary>
    public struct MetaDoubleK1 : IValMeta
    {
        /// <summary>金額型</summary>
        public EMoney MoneyType => EMoney.NeK1;
        /// <summary>エントリー型</summary>
        public EBtonValue EntryType => EBtonValue.Double;
        /// <summary>固定小数点形式文字列</summary>
        public string FixDecFormat => ValStringFormat.FixK1StringFormat;
        /// <summary>可変小数点形式文字列</summary>
        public string VarDecFormat => ValStringFormat.VarK1StringFormat;
        /// <summary>内部型</summary>
        public Type InnerType => typeof(double);
        /// <summary>タイプコード</summary>
        public TypeCode TypeCode => TypeCode.Double;
        /// <summary>ゼロ値のオブジェクト型</summary>
        public IVal ZeroVal => ValDblK1.Zero;
    }

    /// <summary>貨幣額情報型（総額等）</summary>
    public struct MetaDoubleK10 : IValMeta
    {
        /// <summary>金額型</summary>
        public EMoney MoneyType => EMoney.NeK10;
        /// <summary>エントリー型</summary>
        public EBtonValue EntryType => EBtonValue.Double;
        /// <summary>固定小数点形式文字列</summary>
        public string FixDecFormat => ValStringFormat.FixK10StringFormat;
        /// <summary>可変小数点形式文字列</summary>
        public string VarDecFormat => ValStringFormat.VarK10StringFormat;
        /// <summary>内部型</summary>
        public Type InnerType => typeof(double);
        /// <summary>タイプコード</summary>
        public TypeCode TypeCode => TypeCode.Double;
        /// <summary>ゼロ値のオブジェクト型</summary>
        public IVal ZeroVal => ValDblK10.Zero;
    }

    /// <summary>貨幣額情報型（売上消費税率等）</summary>
    public struct MetaDoubleK100 : IValMeta
    {
        /// <summary>金額型</summary>
        public EMoney MoneyType => EMoney.NeK100;
        /// <summary>エントリー型</summary>
        public EBtonValue EntryType => EBtonValue.Double;
        /// <summary>固定小数点形式文字列</summary>
        public string FixDecFormat => ValStringFormat.FixK100StringFormat;
        /// <summary>可変小数点形式文字列</summary>
        public string VarDecFormat => ValStringFormat.VarK100StringFormat;
        /// <summary>内部型</summary>
        public Type InnerType => typeof(double);
        /// <summary>タイプコード</summary>
        public TypeCode TypeCode => TypeCode.Double;
        /// <summary>ゼロ値のオブジェクト型</summary>
        public IVal ZeroVal => ValDblK100.Zero;
    }

    /// <summary>貨幣額情報型（従量税率等）</summary>
    public struct MetaDoubleMicro : IValMeta
    {
        /// <summary>金額型</summary>
        public EMoney MoneyType => EMoney.NeMicro;
        /// <summary>エントリー型</summary>
        public EBtonValue EntryType => EBtonValue.Double;
        /// <summary>固定小数点形式文字列</summary>
        public string FixDecFormat => ValStringFormat.FixMicroStringFormat;
        /// <summary>可変小数点形式文字列</summary>
        public string VarDecFormat => ValStringFormat.VarMicroStringFormat;
        /// <summary>内部型</summary>
        public Type InnerType => typeof(double);
        /// <summary>タイプコード</summary>
        public TypeCode TypeCode => TypeCode.Double;
        /// <summary>ゼロ値のオブジェクト型</summary>
        public IVal ZeroVal => ValDblMicro.Zero;
    }

    /// <summary>貨幣額情報型（非課税売上高等）</summary>
    public struct MetaDoubleNano : IValMeta
    {
        /// <summary>金額型</summary>
        public EMoney MoneyType => EMoney.NeNano;
        /// <summary>エントリー型</summary>
        public EBtonValue EntryType => EBtonValue.Double;
        /// <summary>固定小数点形式文字列</summary>
        public string FixDecFormat => ValStringFormat.FixNanoStringFormat;
        /// <summary>可変小数点形式文字列</summary>
        public string VarDecFormat => ValStringFormat.VarNanoStringFormat;
        /// <summary>内部型</summary>
        public Type InnerType => typeof(double);
        /// <summary>タイプコード</summary>
        public TypeCode TypeCode => TypeCode.Double;
        /// <summary>ゼロ値のオブジェクト型</summary>
        public IVal ZeroVal => ValDblNano.Zero;
    }
    #endregion

    /// <summary>貨幣額情報の導入値（今回や前回等）</summary>
    [DebuggerDisplay("{FixDecString,nq}")]
    public readonly struct ValDblC01 : IVal<double>, IVal, IFormattable, IEquatable<ValDblC01>, IComparable<ValDblC01>
    {
        /// <summary>書式付与情報</summary>
        public static readonly IValMeta Format = default(MetaDoubleC01);
        /// <summary>ゼロ</summary>
        public static readonly ValDblC01 Zero = new(0.0, null);
        /// <summary>最小値</summary>
        public static readonly ValDblC01 Min = new(double.MinValue, null);
        /// <summary>最大値</summary>
        public static readonly ValDblC01 Max = new(double.MaxValue, null);
        /// <summary>内部値</summary>
        private readonly double m_innerVal;
        /// <summary>コンストラクタ</summary>
        /// <param name="newValue">数値</param>
        /// <param name="txtValue">文字列</param>
        public ValDblC01(double newValue, string txtValue)
        {
            // A nonzero number always wins over the text, so new ValDblC01(12.5, "99") stores the
            // rounded 12.5 and never looks at "99"; the text is consulted only when the number is
            // exactly 0.0. Min and Max are built here too with nonzero numbers, so they read
            // Format.MoneyType during static initialization; static readonly initializers run in
            // textual order, which is why Format is declared above them.
            if (newValue != 0.0)
            {
                // Rounding is chosen by the money type from the shared meta, the same key the text
                // path uses, so a value entered as a number and one entered as text follow one
                // rule before being stored.
                this.m_innerVal = newValue.ToRounded(Format.MoneyType);
            }
            else
            if (txtValue.IsUsed())
            {
                // Reached only for 0.0 together with text that IsUsed accepts, so a caller holding
                // a zero number and a text gets the parsed text as the value, not zero.
                this.m_innerVal = ValFunc.ConvertTextToDouble(txtValue, Format.MoneyType);
            }
            else
            {
                // Neither input carries anything, as in new(0.0, null) used by Zero, so plain 0.0
                // is stored without calling ToRounded.
                this.m_innerVal = 0.0;
            }
        }
        /// <summary>数値から変換</summary>
        public static explicit operator ValDblC01(double newVal)
        {
            // Goes through the constructor, so the cast rounds: (ValDblC01)x is the same as new
            // ValDblC01(x, null), and (ValDblC01)0.0 equals Zero.
            return new ValDblC01(newVal, null);
        }
        /// <summary>数値に変換</summary>
        public static implicit operator double(ValDblC01 curVal)
        {
            // Returns the stored, already rounded double as is, with no second rounding and no
            // formatting, which lets an instance be used directly in double arithmetic.
            return curVal.m_innerVal;
        }
        #region 項目値の書式付与情報アクセスインターフェイス
        /// <summary>項目値の書式付与情報</summary>
        public IValMeta ValMeta => Format;
        #endregion

        #region　項目値の内部値アクセスインターフェイス
        /// <summary>データなし状態</summary>
        public bool IsEmpty => m_innerVal.IsNullVal();
        /// <summary>データあり状態</summary>
        public bool IsValue => !IsEmpty;
        /// <summary>ブール値変換</summary>
        public bool BooleanVal => !IsEmpty;
        /// <summary>倍精度浮動小数点数変換</summary>
        public double DoubleVal => m_innerVal;
        /// <summary>１０進倍精度浮動小数点数変換</summary>
        public decimal DecimalVal => (Decimal)m_innerVal;
        /// <summary>８ビット符号なし整数</summary>
        public byte ByteVal => (byte)m_innerVal;
        /// <summary>１６ビット符号付き整数変換</summary>
        public short Int16Val => (short)m_innerVal;
        /// <summary>３２ビット符号付き整数変換</summary>
        public int Int32Val => (int)m_innerVal;
        /// <summary>６４ビット符号付き整数変換</summary>
        public long Int64Val => (long)m_innerVal;
        /// <summary>固定小数点形式文字列</summary>
        public string FixDecString => m_innerVal.ToString(Format.FixDecFormat, ValStringFormat.Presentation);
        /// <summary>可変小数点形式文字列</summary>
        public string VarDecString => m_innerVal.ToString(Format.VarDecFormat, ValStringFormat.Presentation);
        /// <summary>内部値オブジェクト</summary>
        public object InnerVal => m_innerVal;
        /// <summary>値</summary>
        public double Value => m_innerVal;
        #endregion

        #region　項目値の加減算メソッド
        /// <summary>加算</summary>
        public IVal AddValue(IVal newValue)
        {
            // Only DoubleVal is read from the argument, so any IVal kind can be added; the raw sum
            // is rounded by this type's constructor and the result is always a ValDblC01, whatever
            // the argument's type. A sum of exactly 0.0 takes the constructor's last branch.
            return new ValDblC01(this.m_innerVal + newValue.DoubleVal, null);
        }
        /// <summary>減算</summary>
        public IVal SubValue(IVal newValue)
        {
            // Same path as AddValue with the difference; neither operand changes, since a new
            // instance is returned.
            return new ValDblC01(this.m_innerVal - newValue.DoubleVal, null);
        }
        /// <summary>累計更新</summary>
        public IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition)
        {
            // Adjusts a running total by the change between an item's old and new value instead of
            // summing every item again. Example: total 100, old 30, new 45 gives dif 15.
            double dif = newValue.DoubleVal - oldValue.DoubleVal;
            // A change that IsNullVal counts as no value leaves the total untouched.
            if (dif.IsNullVal() == false)
            {
                // With the example, isAddition true gives 100 + 15 = 115 and false gives 100 - 15
                // = 85, for totals into which the item is subtracted.
                double num = (isAddition == true) ? this.m_innerVal + dif : this.m_innerVal - dif;
                // Building through the constructor rounds the updated total again.
                return new ValDblC01(num, null);
            }
            else
            {
                // Hands back this same value, skipping construction and rounding.
                return this;
            }
        }
        #endregion

        #region ＩＦｏｒｍａｔｔａｂｌｅインターフェイスメソッド
        /// <summary>文字列形式変換</summary>
        public override string ToString()
        {
            // Uses the meta's fixed-decimal format with the presentation provider, the same text
            // the DebuggerDisplay attribute shows.
            return FixDecString;
        }

        /// <summary>指定された形式を使用して、指定されたオブジェクトの値を等価の文字列形式に変換する。</summary>
        /// <param name="format">含まれている形式項目に対応している数値の書式設定の書式文字列</param>
        /// <param name="formatProvider">IFormatProvider</param>
        public string ToString(String? format, IFormatProvider? formatProvider)
        {
            // string.Format treats format as a composite format string, so it needs a placeholder
            // such as "{0:N2}" to show the value; a bare "N2" comes back as literal text. A null
            // or empty format falls through to the plain ToString.
            if (string.IsNullOrEmpty(format) == false)
            {
                // A null provider falls back to the same presentation provider the FixDecString
                // and VarDecString properties use.
                var provider = formatProvider ?? ValStringFormat.Presentation;
                // The inner double is the only argument, so the placeholder index must be 0.
                return string.Format(provider, format, m_innerVal);
            }

            // formatProvider is ignored on this path; the result is always FixDecString.
            return this.ToString();
        }
        #endregion

        #region ＩＥｑｕａｌｓインターフェイスメソッド
        /// <summary>等価判断</summary>
        public bool Equals(ValDblC01 otherVal)
        {
            // Equality is decided by the IsSame extension on the two stored, already rounded
            // doubles rather than by double.Equals.
            return this.m_innerVal.IsSame(otherVal.m_innerVal);
        }
        #endregion
        #region ＩＣｏｍｐａｒａｂｌｅインターフェイスメソッド
        /// <summary>比較判断</summary>
        public int CompareTo(ValDblC01 otherVal)
        {
            // Orders by double.CompareTo on the stored values, so smaller values sort first and,
            // under that method's rules, NaN sorts before every number.
            return this.m_innerVal.CompareTo(otherVal.m_innerVal);
        }
        #endregion
    }

    /// <summary>貨幣額情報の導入値（売価単価等）</summary>
    [DebuggerDisplay("{FixDecString,nq}")]
    public readonly struct ValDblC05 : IVal<double>, IVal, IFormattable, IEquatable<ValDblC05>, IComparable<ValDblC05>
    {
        /// <summary>書式付与情報</summary>
        public static readonly IValMeta Format = default(MetaDoubleC05);
        /// <summary>ゼロ</summary>
        public static readonly ValDblC05 Zero = new(0.0, null);
        /// <summary>最小値</summary>
        public static readonly ValDblC05 Min = new(double.MinValue, null);
        /// <summary>最大値</summary>
        public static readonly ValDblC05 Max = new(double.MaxValue, null);
        /// <summary>内部値</summary>
        private readonly double m_innerVal;
        /// <summary>コンストラクタ</summary>
        /// <param name="newValue">数値</param>
        /// <param name="txtValue">文字列</param>
        public ValDblC05(double newValue, string txtValue)
        {
            // Same rule as the other value types: a nonzero number is rounded and any text is
            // ignored. Here Format holds MetaDoubleC05, whose ZeroVal property returns
            // ValDblC05.Zero, so the meta and this type refer to each other only through static
            // members.
            if (newValue != 0.0)
            {
                // Min and Max are also rounded on this line during static initialization, using
                // the money type from MetaDoubleC05.
                this.m_innerVal = newValue.ToRounded(Format.MoneyType);
            }
            else
            if (txtValue.IsUsed())
            {
                // The text is parsed only when the number is 0.0, e.g. new ValDblC05(0.0, "1200")
                // stores whatever ConvertTextToDouble returns for "1200" under this money type.
                this.m_innerVal = ValFunc.ConvertTextToDouble(txtValue, Format.MoneyType);
            }
            else
            {
                // Zero value with no usable text; ToRounded is not called.
                this.m_innerVal = 0.0;
            }
        }
        /// <summary>数値から変換</summary>
        public static explicit operator ValDblC05(double newVal)
        {
            // An explicit cast is a constructor call with null text, so rounding applies.
            return new ValDblC05(newVal, null);
        }
        /// <summary>数値に変換</summary>
        public static implicit operator double(ValDblC05 curVal)
        {
            // No rounding or formatting on the way out; the stored double is returned directly.
            return curVal.m_innerVal;
        }
        #region 項目値の書式付与情報アクセスインターフェイス
        /// <summary>項目値の書式付与情報</summary>
        public IValMeta ValMeta => Format;
        #endregion

        #region　項目値の内部値アクセスインターフェイス
        /// <summary>データなし状態</summary>
        public bool IsEmpty => m_innerVal.IsNullVal();
        /// <summary>データあり状態</summary>
        public bool IsValue => !IsEmpty;
        /// <summary>ブール値変換</summary>
        public bool BooleanVal => !IsEmpty;
        /// <summary>倍精度浮動小数点数変換</summary>
        public double DoubleVal => m_innerVal;
        /// <summary>１０進倍精度浮動小数点数変換</summary>
        public decimal DecimalVal => (Decimal)m_innerVal;
        /// <summary>８ビット符号なし整数</summary>
        public byte ByteVal => (byte)m_innerVal;
        /// <summary>１６ビット符号付き整数変換</summary>
        public short Int16Val => (short)m_innerVal;
        /// <summary>３２ビット符号付き整数変換</summary>
        public int Int32Val => (int)m_innerVal;
        /// <summary>６４ビット符号付き整数変換</summary>
        public long Int64Val => (long)m_innerVal;
        /// <summary>固定小数点形式文字列</summary>
        public string FixDecString => m_innerVal.ToString(Format.FixDecFormat, ValStringFormat.Presentation);
        /// <summary>可変小数点形式文字列</summary>
        public string VarDecString => m_innerVal.ToString(Format.VarDecFormat, ValStringFormat.Presentation);
        /// <summary>内部値オブジェクト</summary>
        public object InnerVal => m_innerVal;
        /// <summary>値</summary>
        public double Value => m_innerVal;
        #endregion

        #region　項目値の加減算メソッド
        /// <summary>加算</summary>
        public IVal AddValue(IVal newValue)
        {
            // Example: 10.0 plus an IVal whose DoubleVal is 2.5 builds new ValDblC05(12.5, null),
            // rounded under this type's money type even if the argument belongs to another money
            // type.
            return new ValDblC05(this.m_innerVal + newValue.DoubleVal, null);
        }
        /// <summary>減算</summary>
        public IVal SubValue(IVal newValue)
        {
            // Produces this value minus the argument's DoubleVal, rounded by the constructor into
            // a new ValDblC05.
            return new ValDblC05(this.m_innerVal - newValue.DoubleVal, null);
        }
        /// <summary>累計更新</summary>
        public IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition)
        {
            // Example: total 40, old 10, new 25 gives dif 15.
            double dif = newValue.DoubleVal - oldValue.DoubleVal;
            // The total changes only when IsNullVal does not treat the difference as no value.
            if (dif.IsNullVal() == false)
            {
                // The example gives 55 when adding and 25 when subtracting.
                double num = (isAddition == true) ? this.m_innerVal + dif : this.m_innerVal - dif;
                return new ValDblC05(num, null);
            }
            else
            {
                // Unchanged total; the same instance is returned.
                return this;
            }
        }
        #endregion

        #region ＩＦｏｒｍａｔｔａｂｌｅインターフェイスメソッド
        /// <summary>文字列形式変換</summary>
        public override string ToString()
        {
            return FixDecString;
        }

        /// <summary>指定された形式を使用して、指定されたオブジェクトの値を等価の文字列形式に変換する。</summary>
        /// <param name="format">含まれている形式項目に対応している数値の書式設定の書式文字列</param>
        /// <param name="formatProvider">IFormatProvider</param>
        public string ToString(String? format, IFormatProvider? formatProvider)
        {
            if (string.IsNullOrEmpty(format) == false)
            {
                var provider = formatProvider ?? ValStringFormat.Presentation;
                // The composite string must refer to index 0, the only argument supplied.
                return string.Format(provider, format, m_innerVal);
            }

            // Without a format the provider argument is not used.
            return this.ToString();
        }
        #endregion

        #region ＩＥｑｕａｌｓインターフェイスメソッド
        /// <summary>等価判断</summary>
        public bool Equals(ValDblC05 otherVal)
        {
            // Compares the stored doubles through IsSame.
            return this.m_innerVal.IsSame(otherVal.m_innerVal);
        }
        #endregion
        #region ＩＣｏｍｐａｒａｂｌｅインターフェイスメソッド
        /// <summary>比較判断</summary>
        public int CompareTo(ValDblC05 otherVal)
        {
            // Follows double.CompareTo: negative when this value is smaller, zero when equal,
            // positive when larger.
            return this.m_innerVal.CompareTo(otherVal.m_innerVal);
        }
        #endregion
    }

    /// <summary>貨幣額情報の導入値（売価単価等）</summary>
    [DebuggerDisplay("{FixDecString,nq}")]
    public readonly struct ValDblK1 : IVal<double>, IVal, IFormattable, IEquatable<ValDblK1>, IComparable<ValDblK1>
    {
        /// <summary>書式付与情報</summary>
        public static readonly IValMeta Format = default(MetaDoubleK1);
        /// <summary>ゼロ</summary>
        public static readonly ValDblK1 Zero = new(0.0, null);
        /// <summary>最小値</summary>
        public static readonly ValDblK1 Min = new(double.MinValue, null);
        /// <summary>最大値</summary>
        public static readonly ValDblK1 Max = new(double.MaxValue, null);
        /// <summary>内部値</summary>
        private readonly double m_innerVal;
        /// <summary>コンストラクタ</summary>
        /// <param name="newValue">数値</param>
        /// <param name="txtValue">文字列</param>
        public ValDblK1(double newValue, string? txtValue = null)
        {
            // txtValue defaults to null in this type only, so new ValDblK1(5.0) compiles and is
            // rounded like new ValDblK1(5.0, null); the nonzero number again takes precedence over
            // any text.
            if (newValue != 0.0)
            {
                // Rounded with the money type from MetaDoubleK1, which also supplies the K1 format
                // strings used for display.
                this.m_innerVal = newValue.ToRounded(Format.MoneyType);
            }
            else
            if (txtValue.IsUsed())
            {
                // Text is parsed only for a zero number; new ValDblK1(0.0, "7") takes its value
                // from the parsed "7".
                this.m_innerVal = ValFunc.ConvertTextToDouble(txtValue, Format.MoneyType);
            }
            else
            {
                // Zero number and no usable text give plain 0.0, as for Zero.
                this.m_innerVal = 0.0;
            }
        }
        /// <summary>数値から変換</summary>
        public static explicit operator ValDblK1(double newVal)
        {
            // Rounds through the constructor; null is passed for the text.
            return new ValDblK1(newVal, null);
        }
        /// <summary>数値に変換</summary>
        public static implicit operator double(ValDblK1 curVal)
        {
            // Returns the stored double without re-rounding.
            return curVal.m_innerVal;
        }
        #region 項目値の書式付与情報アクセスインターフェイス
        /// <summary>項目値の書式付与情報</summary>
        public IValMeta ValMeta => Format;
        #endregion

        #region　項目値の内部値アクセスインターフェイス
        /// <summary>データなし状態</summary>
        public bool IsEmpty => m_innerVal.IsNullVal();
        /// <summary>データあり状態</summary>
        public bool IsValue => !IsEmpty;
        /// <summary>ブール値変換</summary>
        public bool BooleanVal => !IsEmpty;
        /// <summary>倍精度浮動小数点数変換</summary>
        public double DoubleVal => m_innerVal;
        /// <summary>１０進倍精度浮動小数点数変換</summary>
        public decimal DecimalVal => (Decimal)m_innerVal;
        /// <summary>８ビット符号なし整数</summary>
        public byte ByteVal => (byte)m_innerVal;
        /// <summary>１６ビット符号付き整数変換</summary>
        public short Int16Val => (short)m_innerVal;
        /// <summary>３２ビット符号付き整数変換</summary>
        public int Int32Val => (int)m_innerVal;
        /// <summary>６４ビット符号付き整数変換</summary>
        public long Int64Val => (long)m_innerVal;
        /// <summary>固定小数点形式文字列</summary>
        public string FixDecString => m_innerVal.ToString(Format.FixDecFormat, ValStringFormat.Presentation);
        /// <summary>可変小数点形式文字列</summary>
        public string VarDecString => m_innerVal.ToString(Format.VarDecFormat, ValStringFormat.Presentation);
        /// <summary>内部値オブジェクト</summary>
        public object InnerVal => m_innerVal;
        /// <summary>値</summary>
        public double Value => m_innerVal;
        #endregion

        #region　項目値の加減算メソッド
        /// <summary>加算</summary>
        public IVal AddValue(IVal newValue)
        {
            // Example: 12.0 added to an IVal with DoubleVal 3.5 builds new ValDblK1(15.5, null),
            // rounded under this type's money type.
            return new ValDblK1(this.m_innerVal + newValue.DoubleVal, null);
        }
        /// <summary>減算</summary>
        public IVal SubValue(IVal newValue)
        {
            // Subtraction mirrors AddValue and returns a new ValDblK1.
            return new ValDblK1(this.m_innerVal - newValue.DoubleVal, null);
        }
        /// <summary>累計更新</summary>
        public IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition)
        {
            // Example: total 50, old 20, new 5 gives dif -15.
            double dif = newValue.DoubleVal - oldValue.DoubleVal;
            // Only a difference that IsNullVal does not reject changes the total.
            if (dif.IsNullVal() == false)
            {
                // With the example, adding gives 50 + (-15) = 35 and subtracting gives 50 - (-15)
                // = 65, so a negative change reverses direction.
                double num = (isAddition == true) ? this.m_innerVal + dif : this.m_innerVal - dif;
                return new ValDblK1(num, null);
            }
            else
            {
                // The total stays as it is and is returned without rounding again.
                return this;
            }
        }
        #endregion

        #region ＩＦｏｒｍａｔｔａｂｌｅインターフェイスメソッド
        /// <summary>文字列形式変換</summary>
        public override string ToString()
        {
            return FixDecString;
        }

        /// <summary>指定された形式を使用して、指定されたオブジェクトの値を等価の文字列形式に変換する。</summary>
        /// <param name="format">含まれている形式項目に対応している数値の書式設定の書式文字列</param>
        /// <param name="formatProvider">IFormatProvider</param>
        public string ToString(String? format, IFormatProvider? formatProvider)
        {
            if (string.IsNullOrEmpty(format) == false)
            {
                var provider = formatProvider ?? ValStringFormat.Presentation;
                // The inner double fills placeholder 0 of the composite format.
                return string.Format(provider, format, m_innerVal);
            }

            // Without a format the result is FixDecString and the provider is not used.
            return this.ToString();
        }
        #endregion

        #region ＩＥｑｕａｌｓインターフェイスメソッド
        /// <summary>等価判断</summary>
        public bool Equals(ValDblK1 otherVal)
        {
            // Equality goes through IsSame on the rounded stored doubles.
            return this.m_innerVal.IsSame(otherVal.m_innerVal);
        }
        #endregion
        #region ＩＣｏｍｐａｒａｂｌｅインターフェイスメソッド
        /// <summary>比較判断</summary>
        public int CompareTo(ValDblK1 otherVal)
        {
            // Ordering comes from double.CompareTo on the stored values.
            return this.m_innerVal.CompareTo(otherVal.m_innerVal);
        }
        #endregion
    }
    /// <summary>貨幣額情報の導入値（総額等）</summary>
    [DebuggerDisplay("{FixDecString,nq}")]
    public readonly struct ValDblK10 : IVal<double>, IVal, IFormattable, IEquatable<ValDblK10>, IComparable<ValDblK10>
    {
        /// <summary>書式付与情報</summary>
        public static readonly IValMeta Format = default(MetaDoubleK10);
        /// <summary>ゼロ</summary>
        public static readonly ValDblK10 Zero = new(0.0, null);
        /// <summary>最小値</summary>
        public static readonly ValDblK10 Min = new(double.MinValue, null);
        /// <summary>最大値</summary>
        public static readonly ValDblK10 Max = new(double.MaxValue, null);
        /// <summary>内部値</summary>
        private readonly double m_innerVal;
        /// <summary>コンストラクタ</summary>
        /// <param name="newValue">数値</param>
        /// <param name="txtValue">文字列</param>
        public ValDblK10(double newValue, string txtValue)
        {
            // A nonzero number is rounded under MetaDoubleK10's money type and the text is
            // ignored; only 0.0 lets the text decide.
            if (newValue != 0.0)
            {
                // Min and Max are rounded here too when the type initializes, after Format has
                // been set.
                this.m_innerVal = newValue.ToRounded(Format.MoneyType);
            }
            else
            if (txtValue.IsUsed())
            {
                // Zero number with usable text: the parsed text becomes the value.
                this.m_innerVal = ValFunc.ConvertTextToDouble(txtValue, Format.MoneyType);
            }
            else
            {
                // Zero number and no text leave 0.0, which is how Zero is built.
                this.m_innerVal = 0.0;
            }
        }
        /// <summary>数値から変換</summary>
        public static explicit operator ValDblK10(double newVal)
        {
            // (ValDblK10)x equals new ValDblK10(x, null), so the cast rounds.
            return new ValDblK10(newVal, null);
        }
        /// <summary>数値に変換</summary>
        public static implicit operator double(ValDblK10 curVal)
        {
            // Returns the stored double directly.
            return curVal.m_innerVal;
        }
        #region 項目値の書式付与情報アクセスインターフェイス
        /// <summary>項目値の書式付与情報</summary>
        public IValMeta ValMeta => Format;
        #endregion

        #region　項目値の内部値アクセスインターフェイス
        /// <summary>データなし状態</summary>
        public bool IsEmpty => m_innerVal.IsNullVal();
        /// <summary>データあり状態</summary>
        public bool IsValue => !IsEmpty;
        /// <summary>ブール値変換</summary>
        public bool BooleanVal => !IsEmpty;
        /// <summary>倍精度浮動小数点数変換</summary>
        public double DoubleVal => m_innerVal;
        /// <summary>１０進倍精度浮動小数点数変換</summary>
        public decimal DecimalVal => (Decimal)m_innerVal;
        /// <summary>８ビット符号なし整数</summary>
        public byte ByteVal => (byte)m_innerVal;
        /// <summary>１６ビット符号付き整数変換</summary>
        public short Int16Val => (short)m_innerVal;
        /// <summary>３２ビット符号付き整数変換</summary>
        public int Int32Val => (int)m_innerVal;
        /// <summary>６４ビット符号付き整数変換</summary>
        public long Int64Val => (long)m_innerVal;
        /// <summary>固定小数点形式文字列</summary>
        public string FixDecString => m_innerVal.ToString(Format.FixDecFormat, ValStringFormat.Presentation);
        /// <summary>可変小数点形式文字列</summary>
        public string VarDecString => m_innerVal.ToString(Format.VarDecFormat, ValStringFormat.Presentation);
        /// <summary>内部値オブジェクト</summary>
        public object InnerVal => m_innerVal;
        /// <summary>値</summary>
        public double Value => m_innerVal;
        #endregion

        #region　項目値の加減算メソッド
        /// <summary>加算</summary>
        public IVal AddValue(IVal newValue)
        {
            // Adds the argument's DoubleVal, whatever its money type, and rounds the sum as a
            // ValDblK10.
            return new ValDblK10(this.m_innerVal + newValue.DoubleVal, null);
        }
        /// <summary>減算</summary>
        public IVal SubValue(IVal newValue)
        {
            // Subtracts the argument's DoubleVal and rounds the result as a ValDblK10.
            return new ValDblK10(this.m_innerVal - newValue.DoubleVal, null);
        }
        /// <summary>累計更新</summary>
        public IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition)
        {
            // Example: total 1000, old 300, new 250 gives dif -50.
            double dif = newValue.DoubleVal - oldValue.DoubleVal;
            // A difference counted as no value by IsNullVal leaves the total unchanged.
            if (dif.IsNullVal() == false)
            {
                // The example gives 950 when adding and 1050 when subtracting.
                double num = (isAddition == true) ? this.m_innerVal + dif : this.m_innerVal - dif;
                return new ValDblK10(num, null);
            }
            else
            {
                // No change; this instance is returned.
                return this;
            }
        }
        #endregion

        #region ＩＦｏｒｍａｔｔａｂｌｅインターフェイスメソッド
        /// <summary>文字列形式変換</summary>
        public override string ToString()
        {
            return FixDecString;
        }

        /// <summary>指定された形式を使用して、指定されたオブジェクトの値を等価の文字列形式に変換する。</summary>
        /// <param name="format">含まれている形式項目に対応している数値の書式設定の書式文字列</param>
        /// <param name="formatProvider">IFormatProvider</param>
        public string ToString(String? format, IFormatProvider? formatProvider)
        {
            if (string.IsNullOrEmpty(format) == false)
            {
                var provider = formatProvider ?? ValStringFormat.Presentation;
                // The inner double is the only argument, referred to as index 0.
                return string.Format(provider, format, m_innerVal);
            }

            // With no format the fixed-decimal string is returned.
            return this.ToString();
        }
        #endregion

        #region ＩＥｑｕａｌｓインターフェイスメソッド
        /// <summary>等価判断</summary>
        public bool Equals(ValDblK10 otherVal)
        {
            // Uses IsSame on both stored doubles for equality.
            return this.m_innerVal.IsSame(otherVal.m_innerVal);
        }
        #endregion
        #region ＩＣｏｍｐａｒａｂｌｅインターフェイスメソッド
        /// <summary>比較判断</summary>
        public int CompareTo(ValDblK10 otherVal)
        {
            // Sorting follows double.CompareTo on the stored values.
            return this.m_innerVal.CompareTo(otherVal.m_innerVal);
        }
        #endregion
    }

    /// <summary>貨幣額情報の導入値（売上消費税率等）</summary>
    [DebuggerDisplay("{FixDecString,nq}")]
    public readonly struct ValDblK100 : IVal<double>, IVal, IFormattable, IEquatable<ValDblK100>, IComparable<ValDblK100>
    {
        /// <summary>書式付与情報</summary>
        public static readonly IValMeta Format = default(MetaDoubleK100);
        /// <summary>ゼロ</summary>
        public static readonly ValDblK100 Zero = new(0.0, null);
        /// <summary>最小値</summary>
        public static readonly ValDblK100 Min = new(double.MinValue, null);
        /// <summary>最大値</summary>
        public static readonly ValDblK100 Max = new(double.MaxValue, null);
        /// <summary>内部値</summary>
        private readonly double m_innerVal;
        /// <summary>コンストラクタ</summary>
        /// <param name="newValue">数値</param>
        /// <param name="txtValue">文字列</param>
        public ValDblK100(double newValue, string txtValue)
        {
            // A nonzero number takes precedence and is rounded under MetaDoubleK100's money type;
            // the text matters only when the number is 0.0.
            if (newValue != 0.0)
            {
                // Also rounds Min and Max while the static fields initialize.
                this.m_innerVal = newValue.ToRounded(Format.MoneyType);
            }
            else
            if (txtValue.IsUsed())
            {
                // The text is parsed with the same money type used for rounding numbers.
                this.m_innerVal = ValFunc.ConvertTextToDouble(txtValue, Format.MoneyType);
            }
            else
            {
                // No number and no usable text: stored as 0.0.
                this.m_innerVal = 0.0;
            }
        }
        /// <summary>数値から変換</summary>
        public static explicit operator ValDblK100(double newVal)
        {
            // The cast rounds because it calls the constructor.
            return new ValDblK100(newVal, null);
        }
        /// <summary>数値に変換</summary>
        public static implicit operator double(ValDblK100 curVal)
        {
            // The stored double is returned without rounding.
            return curVal.m_innerVal;
        }
        #region 項目値の書式付与情報アクセスインターフェイス
        /// <summary>項目値の書式付与情報</summary>
        public IValMeta ValMeta => Format;
        #endregion

        #region　項目値の内部値アクセスインターフェイス
        /// <summary>データなし状態</summary>
        public bool IsEmpty => m_innerVal.IsNullVal();
        /// <summary>データあり状態</summary>
        public bool IsValue => !IsEmpty;
        /// <summary>ブール値変換</summary>
        public bool BooleanVal => !IsEmpty;
        /// <summary>倍精度浮動小数点数変換</summary>
        public double DoubleVal => m_innerVal;
        /// <summary>１０進倍精度浮動小数点数変換</summary>
        public decimal DecimalVal => (Decimal)m_innerVal;
        /// <summary>８ビット符号なし整数</summary>
        public byte ByteVal => (byte)m_innerVal;
        /// <summary>１６ビット符号付き整数変換</summary>
        public short Int16Val => (short)m_innerVal;
        /// <summary>３２ビット符号付き整数変換</summary>
        public int Int32Val => (int)m_innerVal;
        /// <summary>６４ビット符号付き整数変換</summary>
        public long Int64Val => (long)m_innerVal;
        /// <summary>固定小数点形式文字列</summary>
        public string FixDecString => m_innerVal.ToString(Format.FixDecFormat, ValStringFormat.Presentation);
        /// <summary>可変小数点形式文字列</summary>
        public string VarDecString => m_innerVal.ToString(Format.VarDecFormat, ValStringFormat.Presentation);
        /// <summary>内部値オブジェクト</summary>
        public object InnerVal => m_innerVal;
        /// <summary>値</summary>
        public double Value => m_innerVal;
        #endregion

        #region　項目値の加減算メソッド
        /// <summary>加算</summary>
        public IVal AddValue(IVal newValue)
        {
            // Example: 8.0 plus an argument with DoubleVal 2.0 builds new ValDblK100(10.0, null).
            return new ValDblK100(this.m_innerVal + newValue.DoubleVal, null);
        }
        /// <summary>減算</summary>
        public IVal SubValue(IVal newValue)
        {
            // Returns a new rounded ValDblK100 holding the difference.
            return new ValDblK100(this.m_innerVal - newValue.DoubleVal, null);
        }
        /// <summary>累計更新</summary>
        public IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition)
        {
            // Example: total 10, old 8, new 10 gives dif 2.
            double dif = newValue.DoubleVal - oldValue.DoubleVal;
            // The total changes only when IsNullVal does not treat the difference as no value.
            if (dif.IsNullVal() == false)
            {
                // The example gives 12 when adding and 8 when subtracting.
                double num = (isAddition == true) ? this.m_innerVal + dif : this.m_innerVal - dif;
                return new ValDblK100(num, null);
            }
            else
            {
                // No change, so the current value is returned as is.
                return this;
            }
        }
        #endregion

        #region ＩＦｏｒｍａｔｔａｂｌｅインターフェイスメソッド
        /// <summary>文字列形式変換</summary>
        public override string ToString()
        {
            return FixDecString;
        }

        /// <summary>指定された形式を使用して、指定されたオブジェクトの値を等価の文字列形式に変換する。</summary>
        /// <param name="format">含まれている形式項目に対応している数値の書式設定の書式文字列</param>
        /// <param name="formatProvider">IFormatProvider</param>
        public string ToString(String? format, IFormatProvider? formatProvider)
        {
            if (string.IsNullOrEmpty(format) == false)
            {
                var provider = formatProvider ?? ValStringFormat.Presentation;
                // The composite format receives the inner double as argument 0.
                return string.Format(provider, format, m_innerVal);
            }

            // Falls back to FixDecString when no format is given.
            return this.ToString();
        }
        #endregion

        #region ＩＥｑｕａｌｓインターフェイスメソッド
        /// <summary>等価判断</summary>
        public bool Equals(ValDblK100 otherVal)
        {
            // Equality is IsSame on the stored doubles.
            return this.m_innerVal.IsSame(otherVal.m_innerVal);
        }
        #endregion
        #region ＩＣｏｍｐａｒａｂｌｅインターフェイスメソッド
        /// <summary>比較判断</summary>
        public int CompareTo(ValDblK100 otherVal)
        {
            // Example: a stored 8 compared with 10 returns a negative number.
            return this.m_innerVal.CompareTo(otherVal.m_innerVal);
        }
        #endregion
    }
    /// <summary>貨幣額情報の導入値（従量税率等）</summary>
    [DebuggerDisplay("{FixDecString,nq}")]
    public readonly struct ValDblMicro : IVal<double>, IVal, IFormattable, IEquatable<ValDblMicro>, IComparable<ValDblMicro>
    {
        /// <summary>書式付与情報</summary>
        public static readonly IValMeta Format = default(MetaDoubleMicro);
        /// <summary>ゼロ</summary>
        public static readonly ValDblMicro Zero = new(0.0, null);
        /// <summary>最小値</summary>
        public static readonly ValDblMicro Min = new(double.MinValue, null);
        /// <summary>最大値</summary>
        public static readonly ValDblMicro Max = new(double.MaxValue, null);
        /// <summary>内部値</summary>
        private readonly double m_innerVal;
        /// <summary>コンストラクタ</summary>
        /// <param name="newValue">数値</param>
        /// <param name="txtValue">文字列</param>
        public ValDblMicro(double newValue, string txtValue)
        {
            // A nonzero number is rounded under MetaDoubleMicro's money type and wins over any
            // text; Min and Max also pass through here.
            if (newValue != 0.0)
            {
                // The rounding key is Format.MoneyType, read from the static meta.
                this.m_innerVal = newValue.ToRounded(Format.MoneyType);
            }
            else
            if (txtValue.IsUsed())
            {
                // Example: new ValDblMicro(0.0, "0.5") stores the value ConvertTextToDouble parses
                // from "0.5" under this money type.
                this.m_innerVal = ValFunc.ConvertTextToDouble(txtValue, Format.MoneyType);
            }
            else
            {
                // Plain 0.0 when neither input carries a value.
                this.m_innerVal = 0.0;
            }
        }
        /// <summary>数値から変換</summary>
        public static explicit operator ValDblMicro(double newVal)
        {
            // Explicit cast, rounded through the constructor.
            return new ValDblMicro(newVal, null);
        }
        /// <summary>数値に変換</summary>
        public static implicit operator double(ValDblMicro curVal)
        {
            // Gives back the stored double unchanged.
            return curVal.m_innerVal;
        }
        #region 項目値の書式付与情報アクセスインターフェイス
        /// <summary>項目値の書式付与情報</summary>
        public IValMeta ValMeta => Format;
        #endregion

        #region　項目値の内部値アクセスインターフェイス
        /// <summary>データなし状態</summary>
        public bool IsEmpty => m_innerVal.IsNullVal();
        /// <summary>データあり状態</summary>
        public bool IsValue => !IsEmpty;
        /// <summary>ブール値変換</summary>
        public bool BooleanVal => !IsEmpty;
        /// <summary>倍精度浮動小数点数変換</summary>
        public double DoubleVal => m_innerVal;
        /// <summary>１０進倍精度浮動小数点数変換</summary>
        public decimal DecimalVal => (Decimal)m_innerVal;
        /// <summary>８ビット符号なし整数</summary>
        public byte ByteVal => (byte)m_innerVal;
        /// <summary>１６ビット符号付き整数変換</summary>
        public short Int16Val => (short)m_innerVal;
        /// <summary>３２ビット符号付き整数変換</summary>
        public int Int32Val => (int)m_innerVal;
        /// <summary>６４ビット符号付き整数変換</summary>
        public long Int64Val => (long)m_innerVal;
        /// <summary>固定小数点形式文字列</summary>
        public string FixDecString => m_innerVal.ToString(Format.FixDecFormat, ValStringFormat.Presentation);
        /// <summary>可変小数点形式文字列</summary>
        public string VarDecString => m_innerVal.ToString(Format.VarDecFormat, ValStringFormat.Presentation);
        /// <summary>内部値オブジェクト</summary>
        public object InnerVal => m_innerVal;
        /// <summary>値</summary>
        public double Value => m_innerVal;
        #endregion

        #region　項目値の加減算メソッド
        /// <summary>加算</summary>
        public IVal AddValue(IVal newValue)
        {
            // Adds the argument's DoubleVal and rounds the sum as a ValDblMicro.
            return new ValDblMicro(this.m_innerVal + newValue.DoubleVal, null);
        }
        /// <summary>減算</summary>
        public IVal SubValue(IVal newValue)
        {
            // Subtracts the argument's DoubleVal and returns a new rounded ValDblMicro.
            return new ValDblMicro(this.m_innerVal - newValue.DoubleVal, null);
        }
        /// <summary>累計更新</summary>
        public IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition)
        {
            // Example: total 3, old 1, new 2 gives dif 1.
            double dif = newValue.DoubleVal - oldValue.DoubleVal;
            // Only a difference that IsNullVal does not treat as no value changes the total.
            if (dif.IsNullVal() == false)
            {
                // The example gives 4 when adding and 2 when subtracting.
                double num = (isAddition == true) ? this.m_innerVal + dif : this.m_innerVal - dif;
                return new ValDblMicro(num, null);
            }
            else
            {
                // Returns this value unchanged.
                return this;
            }
        }
        #endregion

        #region ＩＦｏｒｍａｔｔａｂｌｅインターフェイスメソッド
        /// <summary>文字列形式変換</summary>
        public override string ToString()
        {
            return FixDecString;
        }

        /// <summary>指定された形式を使用して、指定されたオブジェクトの値を等価の文字列形式に変換する。</summary>
        /// <param name="format">含まれている形式項目に対応している数値の書式設定の書式文字列</param>
        /// <param name="formatProvider">IFormatProvider</param>
        public string ToString(String? format, IFormatProvider? formatProvider)
        {
            if (string.IsNullOrEmpty(format) == false)
            {
                var provider = formatProvider ?? ValStringFormat.Presentation;
                // The value fills placeholder 0 of the composite format.
                return string.Format(provider, format, m_innerVal);
            }

            // No format: returns FixDecString.
            return this.ToString();
        }
        #endregion

        #region ＩＥｑｕａｌｓインターフェイスメソッド
        /// <summary>等価判断</summary>
        public bool Equals(ValDblMicro otherVal)
        {
            // Compares the stored doubles with IsSame.
            return this.m_innerVal.IsSame(otherVal.m_innerVal);
        }
        #endregion
        #region ＩＣｏｍｐａｒａｂｌｅインターフェイスメソッド
        /// <summary>比較判断</summary>
        public int CompareTo(ValDblMicro otherVal)
        {
            // Orders by double.CompareTo on the stored values.
            return this.m_innerVal.CompareTo(otherVal.m_innerVal);
        }
        #endregion
    }

    /// <summary>貨幣額情報の導入値（非課税売上高等）</summary>
    [DebuggerDisplay("{FixDecString,nq}")]
    public readonly struct ValDblNano : IVal<double>, IVal, IFormattable, IEquatable<ValDblNano>, IComparable<ValDblNano>
    {
        /// <summary>書式付与情報</summary>
        public static readonly IValMeta Format = default(MetaDoubleNano);
        /// <summary>ゼロ</summary>
        public static readonly ValDblNano Zero = new(0.0, null);
        /// <summary>最小値</summary>
        public static readonly ValDblNano Min = new(double.MinValue, null);
        /// <summary>最大値</summary>
        public static readonly ValDblNano Max = new(double.MaxValue, null);
        /// <summary>内部値</summary>
        private readonly double m_innerVal;
        /// <summary>コンストラクタ</summary>
        /// <param name="newValue">数値</param>
        /// <param name="txtValue">文字列</param>
        public ValDblNano(double newValue, string? txtValue)
        {
            // Here txtValue is declared nullable, matching the null that Zero, Min, Max and the
            // arithmetic methods pass; a nonzero number is rounded under MetaDoubleNano's money
            // type and the text is ignored.
            if (newValue != 0.0)
            {
                // The same line rounds Min and Max during static initialization.
                this.m_innerVal = newValue.ToRounded(Format.MoneyType);
            }
            else
            if (txtValue.IsUsed())
            {
                // A zero number with usable text takes the parsed text as its value.
                this.m_innerVal = ValFunc.ConvertTextToDouble(txtValue, Format.MoneyType);
            }
            else
            {
                // Neither input usable: stores 0.0.
                this.m_innerVal = 0.0;
            }
        }
        /// <summary>数値から変換</summary>
        public static explicit operator ValDblNano(double newVal)
        {
            // The cast calls the constructor with null text, so it rounds.
            return new ValDblNano(newVal, null);
        }
        /// <summary>数値に変換</summary>
        public static implicit operator double(ValDblNano curVal)
        {
            // The stored double is returned directly.
            return curVal.m_innerVal;
        }
        #region 項目値の書式付与情報アクセスインターフェイス
        /// <summary>項目値の書式付与情報</summary>
        public IValMeta ValMeta => Format;
        #endregion

        #region　項目値の内部値アクセスインターフェイス
        /// <summary>データなし状態</summary>
        public bool IsEmpty => m_innerVal.IsNullVal();
        /// <summary>データあり状態</summary>
        public bool IsValue => !IsEmpty;
        /// <summary>ブール値変換</summary>
        public bool BooleanVal => !IsEmpty;
        /// <summary>倍精度浮動小数点数変換</summary>
        public double DoubleVal => m_innerVal;
        /// <summary>１０進倍精度浮動小数点数変換</summary>
        public decimal DecimalVal => (Decimal)m_innerVal;
        /// <summary>８ビット符号なし整数</summary>
        public byte ByteVal => (byte)m_innerVal;
        /// <summary>１６ビット符号付き整数変換</summary>
        public short Int16Val => (short)m_innerVal;
        /// <summary>３２ビット符号付き整数変換</summary>
        public int Int32Val => (int)m_innerVal;
        /// <summary>６４ビット符号付き整数変換</summary>
        public long Int64Val => (long)m_innerVal;
        /// <summary>固定小数点形式文字列</summary>
        public string FixDecString => m_innerVal.ToString(Format.FixDecFormat, ValStringFormat.Presentation);
        /// <summary>可変小数点形式文字列</summary>
        public string VarDecString => m_innerVal.ToString(Format.VarDecFormat, ValStringFormat.Presentation);
        /// <summary>内部値オブジェクト</summary>
        public object InnerVal => m_innerVal;
        /// <summary>値</summary>
        public double Value => m_innerVal;
        #endregion

        #region　項目値の加減算メソッド
        /// <summary>加算</summary>
        public IVal AddValue(IVal newValue)
        {
            // The sum with the argument's DoubleVal is rounded as a ValDblNano, whatever the
            // argument's type.
            return new ValDblNano(this.m_innerVal + newValue.DoubleVal, null);
        }
        /// <summary>減算</summary>
        public IVal SubValue(IVal newValue)
        {
            // The difference is rounded into a new ValDblNano.
            return new ValDblNano(this.m_innerVal - newValue.DoubleVal, null);
        }
        /// <summary>累計更新</summary>
        public IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition)
        {
            // Example: total 500, old 200, new 150 gives dif -50.
            double dif = newValue.DoubleVal - oldValue.DoubleVal;
            // A difference IsNullVal treats as no value leaves the total unchanged.
            if (dif.IsNullVal() == false)
            {
                // The example gives 450 when adding and 550 when subtracting.
                double num = (isAddition == true) ? this.m_innerVal + dif : this.m_innerVal - dif;
                return new ValDblNano(num, null);
            }
            else
            {
                // Nothing changed, so this instance is returned.
                return this;
            }
        }
        #endregion

        #region ＩＦｏｒｍａｔｔａｂｌｅインターフェイスメソッド
        /// <summary>文字列形式変換</summary>
        public override string ToString()
        {
            return FixDecString;
        }

        /// <summary>指定された形式を使用して、指定されたオブジェクトの値を等価の文字列形式に変換する。</summary>
        /// <param name="format">含まれている形式項目に対応している数値の書式設定の書式文字列</param>
        /// <param name="formatProvider">IFormatProvider</param>
        public string ToString(String? format, IFormatProvider? formatProvider)
        {
            if (string.IsNullOrEmpty(format) == false)
            {
                var provider = formatProvider ?? ValStringFormat.Presentation;
                // The only format argument is the inner double at index 0.
                return string.Format(provider, format, m_innerVal);
            }

            // Without a format the provider is not used and FixDecString is returned.
            return this.ToString();
        }
        #endregion

        #region ＩＥｑｕａｌｓインターフェイスメソッド
        /// <summary>等価判断</summary>
        public bool Equals(ValDblNano otherVal)
        {
            // Equality is decided by IsSame on the two stored doubles.
            return this.m_innerVal.IsSame(otherVal.m_innerVal);
        }
        #endregion
        #region ＩＣｏｍｐａｒａｂｌｅインターフェイスメソッド
        /// <summary>比較判断</summary>
        public int CompareTo(ValDblNano otherVal)
        {
            // Sorting uses double.CompareTo on the stored values.
            return this.m_innerVal.CompareTo(otherVal.m_innerVal);
        }
        #endregion
    }
}
