namespace IxmeFen.Defines;
/// <summary>
/// "None", "Short-Term Resident Permit", "Annual Residence Permit", "Settlement Permit", "Cross-Border Commuter Permit (G)", "Asylum Seeker Permit (N)", "Need for protection (F)", "Others"
/// </summary>
public enum ESalCHResidental : byte
{
    None,
    ShortTerm,
    Annual,
    Settled,
    CrossBorder,
    AsylumSeeker,
    NeedProtection,
    Others
}
