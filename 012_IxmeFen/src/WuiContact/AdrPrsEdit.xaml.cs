/*
 * Code-behind of the contact name editor. Person and IsLocked are dependency properties, so the
 * inner XAML can bind to them and a host page can set them by binding, like the properties
 * registered in the other part of this class.
 */
using System.Windows;
using System.Windows.Controls;
using IxmeFen.Model;

namespace IxmeFen.WuiContact
{
    /// <summary>
    /// The name fields of a contact (key, company, first and last name); IsLocked shows them
    /// read-only.
    /// </summary>
    public partial class AdrPrsEdit : UserControl
    {
        public static readonly DependencyProperty PersonProperty =
            DependencyProperty.Register(nameof(Person), typeof(AdrPrsData), typeof(AdrPrsEdit));
        public static readonly DependencyProperty IsLockedProperty =
            DependencyProperty.Register(nameof(IsLocked), typeof(bool), typeof(AdrPrsEdit));

        public AdrPrsEdit()
        {
            // Loads the XAML layout, and with it the bindings that read Person and IsLocked.
            InitializeComponent();
        }

        public AdrPrsData Person
        {
            get => (AdrPrsData)GetValue(PersonProperty);
            set => SetValue(PersonProperty, value);
        }

        public bool IsLocked
        {
            get => (bool)GetValue(IsLockedProperty);
            set => SetValue(IsLockedProperty, value);
        }
    }
}
