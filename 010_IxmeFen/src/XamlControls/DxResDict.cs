/*
 * Loads a resource dictionary from a Source path rewritten into a component path of a named
 * library or module assembly, and caches loaded dictionaries by that path in a static map. The
 * first instance for a path loads it; later instances merge the cached dictionary instead of
 * loading again. In the designer, the composed Uri is only stored.
 */
namespace IxmeFen.XamlControls
{
	using System;
	using System.ComponentModel;
	using System.Windows;

	using IxmeFen.List;

	public class DxResDict : ResourceDictionary
	{
		private Uri m_sourceUri;

		public EDCxLib  LibName { set; get; }
		public EDCxMod  ModName { set; get; }

		/// <summary>The name of the ResourceDictionary.</summary>
		public new Uri Source
		{
			get
			{
				if (IsInDesignMode)
				{
					return base.Source;
				}
				return m_sourceUri;
			}
			// LibName and ModName are read here, so they must be assigned before Source, and
			// LibName wins when both are set. Example: with LibName set, "/Themes/A.xaml" becomes
			// the LibWpf constant, a dot, the LibName text, then ";component/Themes/A.xaml".
			set
			{
				String asmName = value.OriginalString;

				if (LibName != EDCxLib.None)
				{
					asmName =
						$"{PackConstants.LibWpf}.{LibName.ToString()};component{asmName}";
				}
				else if (ModName != EDCxMod.None)
				{
					asmName =
						$"{PackConstants.ModWpf}.{ModName.ToString()};component{asmName}";
				}

				if (IsInDesignMode)
				{
					try
					{
						m_sourceUri = new Uri(asmName);
					}
					catch
					{
					}
					return;
				}

				try
				{
					m_sourceUri = new Uri(asmName, UriKind.RelativeOrAbsolute);
				}
				catch
				{
				}


				// The key is the composed path, so one file reached through different libraries
				// gets separate entries.
				ResourceDictionary source = s_sharedDictionaries.GetValue(asmName, null);

				if (source == null)
				{
					// Add mapping then
					s_sharedDictionaries.MapValue(asmName, this, false);

					// Only {BaseUri + source} is allowed by compiler
					base.Source = m_sourceUri;

				}
				else
				{
					MergedDictionaries.Add(source);
				}
			}
		}

		public static DictTxtOf<ResourceDictionary>
			s_sharedDictionaries = new DictTxtOf<ResourceDictionary>();

		// https://stackoverflow.com/questions/21297011/wpf-resourcedictionary-source-location-when-using-in-a-view
		private static bool IsInDesignMode
		{
			get
			{
				if (Application.Current.MainWindow == null) { return false; }

				return DesignerProperties.GetIsInDesignMode(Application.Current.MainWindow);
			}
		}

		public DxResDict(): base()
		{
		}
	}
}
