/*
 * Three values 0–2; every later name aliases Data or All.
 */
namespace IxmeFen.Defines
{
    public enum EFrmDisplay
    {
        None = 0,
        Data = 1,
        All = 2,
        List = Data, Tree = All, FrmExportView = All, eForm = All
    }
}
