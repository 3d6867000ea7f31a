namespace IxmeFen.XamlControls
{
	using System;
	using System.Windows;
	using System.Windows.Controls;

	using IxmeFen.Localizer;
	using IxmeFen.WpfControls;
	using IxmeFen.WpfFunc;

	/// <summary>
	/// Radio button that unchecks the other members of its GroupName when it is checked.
	/// </summary>
	public class DxRadio : DxToggle
	{
		static readonly Type ThisType = typeof(DxRadio);

		static DxRadio()
		{
		}

		/// <summary>Initializes a new instance of this type.</summary>
		public DxRadio()
		{
			AllowDrop = false;
		}

		public override TextAlignment CaptionAlignment { get { return TextAlignment.Left; } }

		public override Boolean HasBorder { get { return false; } }

		public override Boolean HasBackground { get { return false; } }

		public override Boolean HasCheck { get { return true; } }

		public override ECtrlType CtrlType { get { return ECtrlType.Radio; } }

		#region State

		/// <summary>
		/// The base handler runs first so this button's own state is settled before the group is
		/// updated.
		/// </summary>
		protected override void OnIsCheckedChanged(Boolean? oldValue, Boolean? newValue)
		{
			base.OnIsCheckedChanged(oldValue, newValue);

			// The cast assumes newValue is never null here; without a GroupName no other button is
			// affected.
			if ((Boolean)newValue && GroupName.IsUsed())
			{
				// Get all the radio buttons in the group and set their checked state to false.
				DxRadioHelper.UpdateRadioButtonGroup(this);
			}
		}

		#endregion State
	}
}
