/*
 * Builds a labelled key field in code rather than XAML: a caption bound to KeySysType and a text
 * box bound to the person's fldKEY, both with this control as their binding source.
 * PersonEditEnabled switches the box between editable and read-only through its change callback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using IxmeFen.Defines;
using IxmeFen.Model;

namespace IxmeFen.WuiContact
{
    /// <summary>
    /// One identifying key of a person as a labelled field; KeySysType names the key. The person
    /// record holds one key, fldKEY, so that is the key shown; it can be edited only where
    /// PersonEditEnabled is set.
    /// </summary>
    public class AdrPrsKey : DockPanel
    {
        public static readonly DependencyProperty ObjViewProperty =
            DependencyProperty.Register(nameof(ObjView), typeof(EObjView), typeof(AdrPrsKey));
        public static readonly DependencyProperty PersonProperty =
            DependencyProperty.Register(nameof(Person), typeof(AdrPrsData), typeof(AdrPrsKey));
        public static readonly DependencyProperty KeySysTypeProperty =
            DependencyProperty.Register(nameof(KeySysType), typeof(string), typeof(AdrPrsKey));
        public static readonly DependencyProperty KeyIsQueryProperty =
            DependencyProperty.Register(nameof(KeyIsQuery), typeof(bool), typeof(AdrPrsKey));
        public static readonly DependencyProperty KeyIsRequiredProperty =
            DependencyProperty.Register(nameof(KeyIsRequired), typeof(bool), typeof(AdrPrsKey));
        /// <summary>
        /// The default is true, and the callback runs only when the value changes. The box
        /// therefore starts editable, matching a TextBox's own default. Setting false then makes it
        /// read-only.
        /// </summary>
        public static readonly DependencyProperty PersonEditEnabledProperty =
            DependencyProperty.Register(nameof(PersonEditEnabled), typeof(bool), typeof(AdrPrsKey),
                new PropertyMetadata(true, OnEditStateChanged));

        private readonly TextBox m_keyBox = new TextBox();

        public AdrPrsKey()
        {
            Margin = new Thickness(0, 2, 0, 2);
            // A fixed caption width lines up the text boxes of several keys stacked above each
            // other.
            var caption = new TextBlock { Width = 80 };
            // With Source set to this, the binding reads this control's own property whatever
            // DataContext it inherits.
            caption.SetBinding(TextBlock.TextProperty, new Binding(nameof(KeySysType)) { Source = this });
            // PropertyChanged writes fldKEY on every keystroke instead of on loss of focus. While
            // Person is null the path finds nothing and the box stays empty.
            m_keyBox.SetBinding(TextBox.TextProperty, new Binding("Person.fldKEY") { Source = this, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            // The order matters: a DockPanel docks children left by default and lets the last
            // child fill the remaining width, so the box takes the space right of the caption.
            Children.Add(caption);
            Children.Add(m_keyBox);
        }

        private static void OnEditStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast holds because the property is registered only on AdrPrsKey.
            var key = (AdrPrsKey)d;
            key.m_keyBox.IsReadOnly = !key.PersonEditEnabled;
        }

        public EObjView ObjView
        {
            get => (EObjView)GetValue(ObjViewProperty);
            set => SetValue(ObjViewProperty, value);
        }

        public AdrPrsData Person
        {
            get => (AdrPrsData)GetValue(PersonProperty);
            set => SetValue(PersonProperty, value);
        }

        public string KeySysType
        {
            get => (string)GetValue(KeySysTypeProperty);
            set => SetValue(KeySysTypeProperty, value);
        }

        public bool KeyIsQuery
        {
            get => (bool)GetValue(KeyIsQueryProperty);
            set => SetValue(KeyIsQueryProperty, value);
        }

        public bool KeyIsRequired
        {
            get => (bool)GetValue(KeyIsRequiredProperty);
            set => SetValue(KeyIsRequiredProperty, value);
        }

        public bool PersonEditEnabled
        {
            get => (bool)GetValue(PersonEditEnabledProperty);
            set => SetValue(PersonEditEnabledProperty, value);
        }
    }
}
