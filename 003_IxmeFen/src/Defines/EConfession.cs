namespace IxmeFen.Defines
{
    /// <summary>
    /// Values are sparse codes, so do not renumber them.
    /// </summary>
    public enum EConfession : byte
    {
        None = 0,
        Evangelic = 2,
        RomanCatholic = 3,
        ChristCatholic = 4,
        Judaism = 7,
        Other = 99,
        // the tax rates' names (reformed, catholic, christ-catholic church)
        CRO = Evangelic, CRC = RomanCatholic, CRR = ChristCatholic,
        // the tax declaration's (German) names
        reformiert = Evangelic, katholisch = RomanCatholic, israelitisch = Judaism, christkatholisch = ChristCatholic, andere = Other,
        REFKIRCH = Evangelic, ROEMKATH = RomanCatholic, CHRKATH = ChristCatholic, OTHER = Other
    }
}
