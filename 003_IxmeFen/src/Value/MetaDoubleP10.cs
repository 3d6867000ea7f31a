using IxmeFen.Serializer;
using System;

namespace IxmeFen.Value;


/// <summary>
/// double型のメタ情報
/// </summary>
public struct MetaDoubleP10 : IValMeta
{
	/// <summary>
	/// [IValMeta] 金額値の実装型
	/// </summary>
	public IxmeFen.Defines.EMoney MoneyType => IxmeFen.Defines.EMoney.Point10;

	/// <summary>
	/// [IValMeta] 値の確保インスタンス
	/// </summary>
	public EBtonValue EntryType => EBtonValue.Double;

	/// <summary>
	/// [IValMeta] 固定小数点の文字列化書式
	/// </summary>
	public string FixDecFormat => ValStringFormat.FixP10StringFormat;

	/// <summary>
	/// [IValMeta] 可変小数点の文字列化書式
	/// </summary>
	public string VarDecFormat => ValStringFormat.VarP10StringFormat;

	/// <summary>
	/// [IValMeta] 内包型
	/// </summary>
	public Type InnerType => typeof( double );

	/// <summary>
	/// [IValMeta] 内包値の型コード
	/// </summary>
	public TypeCode TypeCode => TypeCode.Double;

	/// <summary>
	/// [IValMeta] 初期値（ゼロ）
	/// </summary>
	public IVal ZeroVal => ValDblP10.Zero;
}
