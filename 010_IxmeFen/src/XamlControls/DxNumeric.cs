/*
 * Three DxNumeric<T> subtypes fix T to decimal, double and int. Of the three, only DxInteger
 * changes a default: it turns HasGrpSeparator off for its own type.
 */
using System;

namespace IxmeFen.XamlControls
{

	public class DxDecimal : DxNumeric<decimal>
	{
		public DxDecimal()
		{
		}

		private static readonly Type ThisType = typeof(DxDecimal);
	}
	public class DxDouble : DxNumeric<double>
	{
		public DxDouble()
		{
		}

		private static readonly Type ThisType = typeof(DxDouble);
	}
	public class DxInteger : DxNumeric<int>
	{
		static DxInteger()
		{
			HasGrpSeparatorProperty.OverrideMetadata(ThisType, new System.Windows.PropertyMetadata(false));
		}

		public DxInteger()
		{
		}

		private static readonly Type ThisType = typeof(DxInteger);
	}
}
