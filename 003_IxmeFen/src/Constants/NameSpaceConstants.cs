/*
 * Namespace strings; DrarafenResGlobal holds the same string as ResIdConstants.Namespace.
 */
namespace IxmeFen.Constants
{
    public static class NameSpaceConstants
    {
        public const string DrarafenClrDefines = "IxmeFen.Defines";
        public const string DrarafenResGlobal = "IxmeFen.NetRes";
    }
}
