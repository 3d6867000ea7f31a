/*
 * Markup extension that wraps the BindBase binding with the shared calculation converter and
 * passes the calculation type and one parameter to it through ConverterParameter.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using IxmeFen.WpfConverter;

namespace IxmeFen.XamlMarkup
{
    [ MarkupExtensionReturnType(typeof(object)) ]
    public class BindCalc : BindBase
    {
        public BindCalc()
        {
            CalcType = ECalcType.None;
        }

        public BindCalc(ECalcType calcType)
            : this()
        {
            CalcType = calcType;
        }

        #region METHODS

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Without a target-providing service nothing is bound and null is returned.
            if(serviceProvider.GetService(typeof(IProvideValueTarget)) is IProvideValueTarget valueTarget)
            {
                var calcParams = new CalcValParams(valueTarget, CalcType, ParamValue1);
                Binding valBinding = this.GetBinding(valueTarget.TargetObject);

                //the reference logic conversion taking place
                valBinding.Converter = CalcConverter.Current;

                valBinding.FallbackValue = calcParams.FallbackValue;
                // When the params give no null value, a null source also shows the fallback, so a
                // failed binding and a null source look the same.
                if(calcParams.TargetNullValue != null)
                    valBinding.TargetNullValue = calcParams.TargetNullValue;
                else
                    valBinding.TargetNullValue = calcParams.FallbackValue;

                valBinding.ConverterParameter = calcParams;
                // Binding.ProvideValue yields an expression for a dependency property target, or
                // the Binding itself otherwise, such as for a Setter value.
                return valBinding.ProvideValue(serviceProvider);
            }

            return null;
        }

        #endregion

        #region PROPERTIES

        [ ConstructorArgument("calcType") ]
        public ECalcType CalcType { get; set; }
        public object ParamValue1 { get; set; }

        #endregion
    }
}
