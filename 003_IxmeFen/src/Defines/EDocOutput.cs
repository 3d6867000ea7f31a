namespace IxmeFen.Defines
{
    /// <summary>
    /// Delivery channel of a document.
    /// </summary>
    public enum EDocOutput
    {
        None = 0,
        Print = 1,
        File = 2,
        Mail = 3,
        Service = 4
    }
}
