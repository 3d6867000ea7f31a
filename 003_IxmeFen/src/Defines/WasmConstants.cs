/*
 * Holds the home page file name, index.html, as a constant.
 */
namespace IxmeFen.Defines;
public static class WasmConstants
{
    public const string cHOMEPAGE = "index.html";
}
