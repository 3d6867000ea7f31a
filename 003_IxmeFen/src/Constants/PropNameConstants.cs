/*
 * Property-name strings, each constant equal to its own identifier, for passing names.
 */
namespace IxmeFen.Constants
{
    public static class PropNameConstants
    {
        public const string ResolverUpdateCancel = "ResolverUpdateCancel";

        public const string DxDocumentSource = "DxDocumentSource";

        public const string DxImageSource = "DxImageSource";
    }
}
