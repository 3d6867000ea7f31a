namespace IxmeFen.TaxControls
{
    /// <summary>Names of elements the tax controls' templates (Styles/TaxStyles.xaml) must hold.</summary>
    public static class DxResourceConstants
    {
        /// <summary>The grid at the root of the address popup's content, bound to the popup.</summary>
        public const string BaseRootElement = "BaseRoot";
    }
}
