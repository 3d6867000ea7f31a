/*
 * Markup extensions that build a binding whose value the shared eval converter turns into a
 * result. Each subclass only presets BindType, with an equality check against true. BindEx does
 * the work, handing the check settings and results to the converter through ConverterParameter.
 * When no target service is present, it returns a fixed default for the BindType instead of a
 * binding.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using IxmeFen.WpfConverter;

namespace IxmeFen.XamlMarkup
{
    [ MarkupExtensionReturnType(typeof(object)) ]
    public class BindEval : BindEx
    {
        public BindEval()
        {
            BindType = EBindType.Eval;
            CheckType = ECheckType.Equals;
            CheckValue = true;
        }
    }

    [ MarkupExtensionReturnType(typeof(object)) ]
    public class BindHidden : BindEx
    {
        public BindHidden()
        {
            BindType = EBindType.Hidden;
            CheckType = ECheckType.Equals;
            CheckValue = true;
        }
    }

    [ MarkupExtensionReturnType(typeof(object)) ]
    public class BindHide : BindEx
    {
        public BindHide()
        {
            BindType = EBindType.Hide;
            CheckType = ECheckType.Equals;
            CheckValue = true;
        }
    }

    [ MarkupExtensionReturnType(typeof(object)) ]
    public class BindShow : BindEx
    {
        public BindShow()
        {
            BindType = EBindType.Show;
            CheckType = ECheckType.Equals;
            CheckValue = true;
        }
    }

    [ MarkupExtensionReturnType(typeof(object)) ]
    public class BindShowed : BindEx
    {
        public BindShowed()
        {
            BindType = EBindType.Showed;
            CheckType = ECheckType.Equals;
            CheckValue = true;
        }
    }

    [ MarkupExtensionReturnType(typeof(object)) ]
    public class BindEx : BindBase
    {
        /// <summary>
        /// A bare BindEx starts with no bind type and no check, so ProvideValue returns a plain
        /// binding until BindType is set.
        /// </summary>
        public BindEx()
        {
            BindType = EBindType.None;
            CheckType = ECheckType.None;
            CheckValue = true;
        }

        #region METHODS

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if(serviceProvider.GetService(typeof(IProvideValueTarget)) is IProvideValueTarget valueTarget)
            {
                // With no BindType the plain BindBase binding is returned, without the eval
                // converter.
                if(BindType == EBindType.None)
                    return this.GetBinding(valueTarget.TargetObject)?.ProvideValue(serviceProvider);

                IEvalParams evalParams = null;

                // If either result is itself a dynamic binding as judged by IsDynamicBinding, the
                // object-parameter variant is used; plain values use the value-parameter variant.
                if( IsDynamicBinding(ResultTrue) ||
                    IsDynamicBinding(ResultFalse))
                {
                    evalParams = new EvalObjParams(valueTarget, BindType, CheckType, CheckValue, ResultTrue, ResultFalse, ConvertFalse);
                }
                else
                {
                    evalParams = new EvalValParams(valueTarget, BindType, CheckType, CheckValue, ResultTrue, ResultFalse, ConvertFalse);
                }

                Binding valBinding = this.GetBinding(valueTarget.TargetObject);

                //the reference logic conversion taking place
                valBinding.Converter = EvalConverter.Current;

                valBinding.FallbackValue = evalParams.FallbackValue;
                // A null source falls back to the params' fallback value when the params supply no
                // explicit null value.
                if(evalParams.TargetNullValue != null)
                    valBinding.TargetNullValue = evalParams.TargetNullValue;
                else
                    valBinding.TargetNullValue = evalParams.FallbackValue;

                valBinding.ConverterParameter = evalParams;
                return valBinding.ProvideValue(serviceProvider);
            }
            else
            {
                // These defaults apply when no binding can be made: True gives false, False gives
                // true, Show gives Collapsed, Showed gives Hidden, and Hide and Hidden both give
                // Visible.
                switch(BindType)
                {
                    case EBindType.None:    return null;
                    case EBindType.Eval:    return null;
                    case EBindType.True:    return false;
                    case EBindType.False:   return true;
                    case EBindType.Show:    return Visibility.Collapsed;
                    case EBindType.Hide:    return Visibility.Visible;
                    case EBindType.Showed:  return Visibility.Hidden;
                    case EBindType.Hidden:  return Visibility.Visible;
                }
            }

            // Reached by BindType values that the switch does not list.
            return null;
        }

        #endregion

        #region PROPERTIES

        public EBindType BindType { get; set; }
        public ECheckType CheckType { get; set; }
        public object CheckValue { get; set; }

        public object ResultTrue { get; set; }
        public object ResultFalse { get; set; }
        /// <summary>
        /// Settable only inside this class, and passed to the eval params unchanged.
        /// </summary>
        public object ConvertFalse { get; private set; }

        #endregion
    }
}
