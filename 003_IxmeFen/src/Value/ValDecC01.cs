using IxmeFen.Defines;
using IxmeFen.Serializer;
using System;


namespace IxmeFen.Value;


/// <summary>
/// 値型：10進
/// </summary>
public struct ValDecC01 : IVal< decimal >, IFormattable, IEquatable< ValDecC01 >, IComparable< ValDecC01 >
{
	/// <summary>
	/// 書式
	/// </summary>
	public static readonly IValMeta Format = new MetaDecimalC01();

	/// <summary>
	/// 零
	/// </summary>
	public static readonly ValDecC01 Zero = new ValDecC01( decimal.Zero, null );

	/// <summary>
	/// 最小値
	/// </summary>
	public static readonly ValDecC01 Min = new ValDecC01( decimal.MinValue, null );

	/// <summary>
	/// 最大値
	/// </summary>
	public static readonly ValDecC01 Max = new ValDecC01( decimal.MaxValue, null );


	/// <summary>
	/// 内包値
	/// </summary>
	private readonly decimal m_innerVal;
	
	/// <summary>
	/// 明示的変換演算子：decimal から ValDecC01
	/// </summary>
	public static explicit operator ValDecC01( decimal newVal ) => new ValDecC01( newVal, null );

    /// <summary>
    /// 暗黙的変換演算子：ValDecC01 から decimal
    /// </summary>
    public static implicit operator decimal( ValDecC01 curVal ) => curVal.m_innerVal;

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="newValue">初期値</param>
	/// <param name="txtValue">初期値テキスト</param>
	public ValDecC01( decimal newValue, string txtValue )
	{
		// A nonzero number always wins over the text, so the text is read only when the number is
		// exactly zero; the number is rounded to the scale given by Format.MoneyType, with
		// midpoints going away from zero.
		if ( newValue != decimal.Zero ) {
			m_innerVal = newValue.ToRounded( ValDecC01.Format.MoneyType, MidpointRounding.AwayFromZero );
		}
		else if ( txtValue.IsUsed() ) {
			// Text is parsed for the same MoneyType; no ToRounded call is made on the parsed
			// result here.
			m_innerVal = ValFunc.ConvertTextToDecimal( txtValue, ValDecC01.Format.MoneyType );
		}
		else {
			// With a zero number and unused text the value stays zero, which IsEmpty then reports
			// as empty.
			m_innerVal = default;
		}
	}

	/// <summary>
	/// [IVal] ValMeta
	/// </summary>
	public IValMeta ValMeta => ValDecC01.Format;

	/// <summary>
	/// [IVal] 未設定？
	/// </summary>
	public bool IsEmpty => ( m_innerVal == 0 );

	/// <summary>
	/// [IVal] 有効値？
	/// </summary>
	public bool IsValue => ( ! IsEmpty );

	/// <summary>
	/// ブール値
	/// </summary>
	public bool BooleanVal => ( m_innerVal != 0 );

	/// <summary>
	/// double値
	/// </summary>
	public double DoubleVal => (double)( m_innerVal );

	/// <summary>
	/// decimal値
	/// </summary>
	public decimal DecimalVal => ( m_innerVal );

	/// <summary>
	/// byte値
	/// </summary>
	public byte ByteVal => (byte)( m_innerVal );

	/// <summary>
	/// int16値
	/// </summary>
	public short Int16Val => (short)( m_innerVal );

	/// <summary>
	/// int32値
	/// </summary>
	public int Int32Val => (int)( m_innerVal );

	/// <summary>
	/// [IVal] int64値
	/// </summary>
	public long Int64Val => (long)( m_innerVal );

	/// <summary>
	/// 固定小数点文字列
	/// </summary>
	public string FixDecString => m_innerVal.ToString( ValDecC01.Format.FixDecFormat, ValStringFormat.Presentation );

	/// <summary>
	/// 可変小数点文字列
	/// </summary>
	public string VarDecString => m_innerVal.ToString( ValDecC01.Format.VarDecFormat, ValStringFormat.Presentation );

	/// <summary>
	/// [IVal] 内包値
	/// </summary>
	public object InnerVal => ( m_innerVal );

	/// <summary>
	/// [IVal<>] 値
	/// </summary>
	public decimal Value => ( m_innerVal );


	/// <summary>
	/// 加算
	/// </summary>
	/// <param name="newValue">加える値</param>
	public IVal AddValue( IVal newValue ) => new ValDecC01( m_innerVal + newValue.DecimalVal, null );

	/// <summary>
	/// 減算
	/// </summary>
	/// <param name="newValue">減じる値</param>
	public IVal SubValue( IVal newValue ) => new ValDecC01( m_innerVal - newValue.DecimalVal, null );

	/// <summary>
	/// 集計値の更新
	/// </summary>
	/// <param name="oldValue">元の値</param>
	/// <param name="newValue">新しい値</param>
	/// <param name="isAddition">加算？</param>
	public IVal SumUpdate( IVal oldValue, IVal newValue, bool isAddition )
	{
		// The running total moves by the change between the old and new entry. Example: total 100,
		// old 30, new 45 gives a difference of 15, so 115 when adding and 85 when subtracting.
		decimal diff = newValue.DecimalVal - oldValue.DecimalVal;

		// A zero difference changes nothing, so the current instance is returned as is and no
		// rounding is redone.
		if ( diff != decimal.Zero ) {
			// The new total passes through the constructor and is rounded again; decimal
			// arithmetic throws OverflowException if the total leaves the decimal range.
			return new ValDecC01( isAddition ? m_innerVal + diff : m_innerVal - diff, null );
		}
		else {
			return this;
		}
	}

	/// <summary>
	/// 文字列化：固定小数点文字列
	/// </summary>
	public override string ToString() => FixDecString;

	/// <summary>
	/// 文字列化
	/// </summary>
	/// <param name="format">書式</param>
	/// <param name="formatProvider">書式引数</param>
	public string ToString( string format, IFormatProvider formatProvider )
	{
		// A null or empty format falls back to the fixed-point string; a null provider falls back
		// to the Presentation format.
		if ( string.IsNullOrEmpty( format ) == false ) {
			return string.Format( ( formatProvider ?? ValStringFormat.Presentation ), format, m_innerVal );
		}

		// Same output as FixDecString.
		return ToString();
	}

	/// <summary>
	/// 同値？
	/// </summary>
	/// <param name="otherVal">比較する値</param>
	public bool Equals( ValDecC01 otherVal ) => DecimalExt.IsSame( m_innerVal, otherVal.m_innerVal );

	/// <summary>
	/// 順序付け
	/// </summary>
	/// <param name="otherVal">比較する値</param>
	public int CompareTo( ValDecC01 otherVal ) => m_innerVal.CompareTo( otherVal.m_innerVal );
}
