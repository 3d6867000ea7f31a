/*
 * Output targets 1–4 with aliases; Current, Document and Annexes add 5–7.
 */
namespace IxmeFen.Defines
{
    public enum EDocOutput
    {
        None = 0,
        Print = 1,
        File = 2,
        Mail = 3,
        Service = 4,
        NoDocOutput = None, UMU = None, ePaper = Print, PDF = File, ePDF = File,
        Current = 5, Document = 6, Annexes = 7
    }
}
