namespace IxmeFen.XamlControls
{
    /// <summary>
    /// The enum/bool radio under the name the salary browsers use; it is <see cref="DxERadio"/>.
    /// </summary>
    public class OxERadio : DxERadio
    {
    }
}
