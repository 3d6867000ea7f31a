/*
 * Markup extension that turns an enum type into an item list through EnumItem.ExtractItems,
 * passing on its zero, name and localization switches.
 */
using System.Collections;
using System.Windows.Markup;
using IxmeFen.WpfControls;

namespace IxmeFen.XamlMarkup
{
    [ MarkupExtensionReturnType(typeof(IList)) ]
    public class BindEnum : MarkupExtension
    {
        public BindEnum(Type enumType)
        {
            if(enumType == null)
                throw new NullReferenceException();

            // Nullable enums pass: for DayOfWeek? the underlying DayOfWeek is an enum, and
            // EnumType keeps the nullable type as given. Any other type throws
            // NotSupportedException.
            if((Nullable.GetUnderlyingType(enumType) ?? enumType).IsEnum)
                EnumType = enumType;
            else
                throw new NotSupportedException();
        }

        #region METHODS

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returns null when no target service is available.
            if(serviceProvider.GetService(typeof(IProvideValueTarget)) is IProvideValueTarget)
                return EnumItem.ExtractItems(EnumType, IgnoreZero, UseLocalization, IgnoreName);

            return null;
        }

        #endregion
        #region PROPERTIES

        [ ConstructorArgument("enumType") ]
        public Type EnumType { get; set; }

        public bool IgnoreZero { get; set; } = false;
        public bool IgnoreName { get; set; } = false;
        public bool UseLocalization { get; set; } = false;

        #endregion
    }
}
