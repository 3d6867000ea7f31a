using IxmeFen.Localizer;
using IxmeFen.Mvvm;
using IxmeFen.XamlControls;
using System;
using PropChangedNotify = System.ComponentModel.INotifyPropertyChanged;

namespace IxmeFen.WpfControls
{
	/// <summary>
	/// Represents an item that is used within DcControls. Equality of KeyValue is based on ObjValue.  
	/// An EnumListItem encapsulates an enum value, an integer representation and a string representation.
	/// </summary>
	public class EnumListItem : PropNotify, IEnumListItem
	{
		#region [MEMBERS][PRIVATE][6/6]
		private object	m_itemVal		= null;
		private int		m_itemKey		= 0;
		private string	m_itemName		= null;
		private bool	m_isDisabled	= false;
		private bool	m_isLocked		= false;
		private string	m_caption		= null;
		#endregion
		#region [PROPS][PROTECTED][1/1]
		protected bool UseCaption { get; set; }
		#endregion
		#region [SHELL][PUBLIC][6/6]
		public string ImgKey { get; set; }
		/// <summary>
		/// Returns the value status as combination of "is not locked" and "is not disabled".
		/// </summary>
		public bool IsEnabled { get { return !m_isLocked && !m_isDisabled; } }
		/// <summary>
		/// The Display as string.
		/// </summary>
		public string ItmDisplay { get { return ToString(); } }
		/// <summary>
		/// Overrides Object.ToString()
		/// </summary>
		/// <returns>Returns the string value of the instance.</returns>
		public override string ToString()
		{
			return UseCaption ? Caption : ItemName;
		}
		/// <summary>
		/// Initializes the base instance.
		/// </summary>
		/// <param name="enumValue">An enum value with a valid integer.</param>
		/// <param name="enumName">The string value for this enum value.</param>
		/// <param name="enumType">The type of the enum value.</param>
		/// <param name="useImage">Whether we're using images for the emum value.</param>
		/// <param name="useCaption">Display the caption rather than enum value.</param>
		/// <param name="imageFolder">An optional subfolder path, where images should be found.</param>
		public virtual void Init(object enumValue, string enumName, Type enumType, bool useImage, bool useCaption, string imageFolder = "")
		{
			UseCaption = useCaption;
			ItemVal = enumValue;
			ItemName = enumName;
			// A boxed enum uses Convert.ToInt32; any other value goes through ToInteger.
			if (enumValue is Enum enumItm)
			{
				ItemKey = Convert.ToInt32(enumItm);
			}
			else
			{
				ItemKey = enumValue.ToInteger();
			}

			if (useImage)
			{
				if (StringExt.IsUsed(imageFolder))
				{
					// The image path uses the lower-case member name, e.g. a member Open in folder
					// /img gives component/img/open.png.
					this.ImgKey = $"{PackConstants.LibRes};component{imageFolder}/{enumValue.ToString().ToLower()}.png";
				}
				else
				{
					// Without a folder the images are looked up under pngEnum16 in a folder named
					// after the enum type.
					this.ImgKey = $"{PackConstants.LibRes};component/pngEnum16/{enumType.Name}/{enumValue.ToString().ToLower()}.png";
				}
			}
		}
		#endregion
		#region [PROPS][PUBLIC][6/6]
		/// <summary>
		/// Enum-value
		/// </summary>
		public object ItemVal
		{
			get { return m_itemVal; }
			set { SetPropChanged(ref m_itemVal, value); }
		}
		/// <summary>
		/// Automatically created Key
		/// </summary>
		public int ItemKey
		{
			get { return m_itemKey; }
			set { SetPropChanged(ref m_itemKey, value); }
		}
		/// <summary>
		/// Name of the Enum
		/// </summary>
		public string ItemName
		{
			get { return m_itemName; }
			set { SetPropChanged(ref m_itemName, value); }
		}
		/// <summary>
		/// Denies the possibility to choose this value.
		/// </summary>
		public bool IsDisabled
		{
			get { return m_isDisabled; }
			// IsEnabled derives from both IsDisabled and IsLocked, so it is announced only when
			// one of them really changes.
			set { if (SetPropChanged(ref m_isDisabled, value)) { RaisePropChanged(nameof(IsEnabled)); } }
		}
		/// <summary>
		/// Locks the possibility to choose this value.
		/// </summary>
		public bool IsLocked
		{
			get { return m_isLocked; }
			set { if (SetPropChanged(ref m_isLocked, value)) { RaisePropChanged(nameof(IsEnabled)); } }
		}
		/// <summary>
		/// Creates a user displayable value
		/// </summary>
		public string Caption
		{
			get { return m_caption; }
			// ItmDisplay shows the caption when UseCaption is set, so a caption change is
			// announced for it too.
			set { _ = SetPropChanged(ref m_caption, value, () => { RaisePropChanged(nameof(ItmDisplay)); }); }
		}
		#endregion
	}
}
