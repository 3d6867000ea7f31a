/*
 * String keys and prefixes for resource lookup: a culture marker, item and enum prefixes, and
 * namespace, class, manager and dictionary names. Being const, these values are compiled into each
 * caller.
 */
namespace IxmeFen.Constants
{
    public static class ResIdConstants
    {
        public const string CulturePrefix = "#culture#";
        public const string ResItemPrefix = "item_";
        public const string ResEnumPrefix = "enum_";

        /// <summary>
        /// Same value as NameSpaceConstants.DrarafenResGlobal; keep the two in step.
        /// </summary>
        public const string Namespace = "IxmeFen.NetRes";
        public const string Resources = "Resources";
        public const string ResManager = "ResourceManager";
        public const string ResTextDict = "ResText";
        public const string ResReportDict = "ResReport";
        public const string ResGridDict = "ResGrid";
    }
}
