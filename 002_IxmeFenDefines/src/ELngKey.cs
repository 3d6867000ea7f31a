namespace IxmeFen.Localizer // holder der Enumerationen usw
{
    /// <summary>
    /// Enum values are positions in the "¡" string, so renumbering them moves every stored text.
    /// </summary>
    public enum ELngKey
    {
        None = 0,
        English = 1,
        German = 2,
        French = 3,
        Italian = 4,
    }
}
