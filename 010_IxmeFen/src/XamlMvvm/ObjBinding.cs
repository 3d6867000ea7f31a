using System.Windows;
using IxmeFen.Defines;

namespace IxmeFen.XamlMvvm
{
    /// <summary>Wrapper to control target property of framework element usage of object source reference.</summary>
    public class ObjBinding : DependencyObject
    {
        #region OBJSOURCE ATTACHED PROPERTY

        /// <summary>Gets the value of the ObjSource attached property.</summary>
        public static object GetObjSource(DependencyObject obj)
        {
            return obj.GetValue(ObjSourceProperty);
        }

        /// <summary>Sets the value of the ObjSource attached property.</summary>
        public static void SetObjSource(DependencyObject obj, string value)
        {
            obj.SetValue(ObjSourceProperty, value);
        }

        #endregion

        #region USEVMROOT ATTACHED PROPERTY

        /// <summary>Gets the value of the UseVMRoot attached property.</summary>
        public static bool GetUseVMRoot(DependencyObject obj)
        {
            return (bool)obj.GetValue(UseVMRootProperty);
        }

        /// <summary>Sets the value of the UseVMRoot attached property.</summary>
        public static void SetUseVMRoot(DependencyObject obj, bool value)
        {
            obj.SetValue(UseVMRootProperty, value);
        }

        #endregion

        #region ATTACHED PROPERTIES

        /// <summary>Identify the object source reference attached property.</summary>
        public static readonly DependencyProperty ObjSourceProperty =
            DependencyProperty.RegisterAttached("ObjSource", typeof(object), typeof(ObjBinding),
                new FrameworkPropertyMetadata(string.Empty,
                    FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>Identify attached property on controlling path of reference to bind context.</summary>
        public static readonly DependencyProperty UseVMRootProperty =
            DependencyProperty.RegisterAttached("UseVMRoot", typeof(bool), typeof(ObjBinding),
                new FrameworkPropertyMetadata(false,
                    FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.NotDataBindable));

        #endregion
    }
}
