namespace IxmeFen.XamlControls
{
    /// <summary>Library a DxResDict source lies in: pack://.../IxvaLin.wpf.{name};component.</summary>
    public enum EDCxLib
    {
        None,
        api,
        edt,
        tax,
    }

    /// <summary>Module a DxResDict source lies in: pack://.../IxmeFenModule.wpf.{name};component.</summary>
    public enum EDCxMod
    {
        None,
    }
}
