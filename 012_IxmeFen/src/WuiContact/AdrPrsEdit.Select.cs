using System.Windows;
using IxmeFen.Defines;

namespace IxmeFen.WuiContact
{
    /// <summary>
    /// What the salary contact page sets on the person editor: the record view of the person, which
    /// contacts may be chosen, and whether the first person is chosen at once.
    /// </summary>
    public partial class AdrPrsEdit
    {
        public static readonly DependencyProperty ObjViewProperty =
            DependencyProperty.Register(nameof(ObjView), typeof(EObjView), typeof(AdrPrsEdit));
        public static readonly DependencyProperty SelectPersonTypeProperty =
            DependencyProperty.Register(nameof(SelectPersonType), typeof(EContactView), typeof(AdrPrsEdit));
        public static readonly DependencyProperty IsFirstPersonSelectProperty =
            DependencyProperty.Register(nameof(IsFirstPersonSelect), typeof(bool), typeof(AdrPrsEdit));

        public EObjView ObjView
        {
            get => (EObjView)GetValue(ObjViewProperty);
            set => SetValue(ObjViewProperty, value);
        }

        public EContactView SelectPersonType
        {
            get => (EContactView)GetValue(SelectPersonTypeProperty);
            set => SetValue(SelectPersonTypeProperty, value);
        }

        public bool IsFirstPersonSelect
        {
            get => (bool)GetValue(IsFirstPersonSelectProperty);
            set => SetValue(IsFirstPersonSelectProperty, value);
        }
    }
}
