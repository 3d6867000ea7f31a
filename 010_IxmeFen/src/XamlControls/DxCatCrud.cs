using System;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen
{
    /// <summary>Marks a screen control the menu box (DxMenuBoxHost) hosts.</summary>
    public interface IDxMenuBoxCtrl
    {
    }
}

namespace IxmeFen.XamlControls
{
    /// <summary>A catalog list with its editor below it (vertical); its look comes from Themes/Generic.xaml.</summary>
    public class DxCatVCrud : UserControl
    {
        static readonly Type ThisType = typeof(DxCatVCrud);

        static DxCatVCrud()
        {
            DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
        }
    }

    /// <summary>A catalog list with its editor beside it (horizontal); its look comes from Themes/Generic.xaml.</summary>
    public class DxCatHCrud : UserControl
    {
        static readonly Type ThisType = typeof(DxCatHCrud);

        static DxCatHCrud()
        {
            DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
        }
    }

    /// <summary>The folder choice dialog: the chosen folder comes back in FileName.</summary>
    public class DxBrowseFolder
    {
        public string InitialDirectory { get; set; }
        public string FileName { get; private set; }

        public bool? ShowDialog(Window owner)
        {
            var dlg = new Microsoft.Win32.OpenFolderDialog { InitialDirectory = InitialDirectory };
            bool? rslt = dlg.ShowDialog(owner);
            if (rslt == true) { FileName = dlg.FolderName; }
            return rslt;
        }
    }
}
