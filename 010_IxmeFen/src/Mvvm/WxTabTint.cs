/*
 * Describes a tab: its title, icon and shortcut keys, the module it belongs to, an optional page
 * URL, and a WxTabTint colour set. WxTabTint holds brushes for the normal, selected and hot
 * states, plus font and icon sizes that default to 11.
 */
using System.Windows.Media;

namespace IxmeFen.Mvvm
{
	public class WxTabInfo
	{
		public string KeyIcon { get; set; }
		public string KeyTitle { get; set; }
		public string KeyShort { get; set; }
		public WxTabTint TabTint { get; private set; }
		public bool CanClose { get; set; }
		public bool CanFloat { get; set; }
		public IxmeFen.XamlControls.EDCxMod ModName { get; set; }
		public string TabUrl { get; set; }
		/// <summary>
		/// Holds only when ModName is None.
		/// </summary>
		public bool IsAbsUrl => ModName == IxmeFen.XamlControls.EDCxMod.None;
		/// <summary>
		/// A null TabUrl falls back to the fixed TabModule page.
		/// </summary>
		public string PageUrl => TabUrl ?? "/Modules.App/TabModule.xaml";
		public WxTabInfo(string keyTitle, WxTabTint tabTint,
			IxmeFen.XamlControls.EDCxMod modName, string tabUrl = null)
		{
			// A title is required, so null throws here.
			this.KeyTitle = keyTitle ?? throw new System.ArgumentNullException(nameof(keyTitle));
			this.TabTint = tabTint;
			this.ModName = modName;
			this.TabUrl = tabUrl;
		} //ctor
	} //eoc
	public class WxTabTint
	{
		public Brush ViewBack { get; set; }
		public Brush NrmBack { get; set; }
		public Brush NrmText { get; set; }
		public Brush NrmIcon { get; set; }
		public Brush NrmEdge { get; set; }
		public Brush SelBack { get; set; }
		public Brush SelText { get; set; }
		public Brush SelIcon { get; set; }
		public Brush SelEdge { get; set; }
		public Brush HotBack { get; set; }
		public Brush HotText { get; set; }
		public Brush HotIcon { get; set; }
		public Brush HotEdge { get; set; }
		public double FontSize { get; set; } = 11;
		public double IconSize { get; set; } = 11;
	} //eoc
}
