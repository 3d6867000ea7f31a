/*
 * Base markup extension that gives derived types a one-way Binding over a given path, carrying
 * over only the source, delay, fallback and format settings that have been set.
 */
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows;

namespace IxmeFen.Localizer
{
    public abstract class LocTxtMulti : MarkupExtension
    {
        public LocTxtMulti()
        {
        }

        #region INTERNAL PROPERTIES

        internal bool IsLowerCase { get; set; } = false;
        internal bool IsUpperCase { get; set; } = false;

        #endregion

        #region METHODS
        #region HELPER METHODS

        protected Binding GetParamBinding(PropertyPath path)
        {
            var bind = new Binding();
            bind.Path = path;
            bind.Mode = BindingMode.OneWay;
            bind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            // WPF lets a Binding use only one of ElementName, RelativeSource and Source, so
            // setting more than one of them throws when the second is assigned.
            if(ElementName != null)
                bind.ElementName = ElementName;
            if(RelativeSource != null)
                bind.RelativeSource = RelativeSource;
            if(Source != null)
                bind.Source = Source;

            // Zero means no delay and is not copied; null settings are skipped in the same way, so
            // the Binding keeps its own defaults for them.
            if(Delay != 0)
                bind.Delay = Delay;

            if(FallbackValue != null)
                bind.FallbackValue = FallbackValue;

            if(StringFormat != null)
                bind.StringFormat = StringFormat;

            return bind;
        }

        #endregion
        #endregion

        #region PROPERTIES

        public string ElementName { get; set; }
        public RelativeSource RelativeSource { get; set; }

        public object Source { get; set; }

        public int Delay { get; set; } = 0;

        public object FallbackValue { get; set; } = null;

        public string StringFormat { get; set; }

        #endregion
    }
}
