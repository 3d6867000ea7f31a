/*
 * File names of configuration files, grouped by prefix, plus two name prefixes. Being const, each
 * value is compiled into callers in other assemblies, so those must be rebuilt when a value
 * changes.
 */
namespace IxmeFen.Constants
{
    public static class ConfigConstants
    {
        public const string cAppClientIni = "IxmeFenUsr.AppClient.ini";
        public const string cAppCustomIni = "IxmeFenUsr.AppCustom.ini";
        public const string cTaxCustomIni = "IxmeFenUsr.TaxCustom.ini";

        public const string cCfgUserIni = "CfgUser.ini";
        public const string cWinConfigIni = "IxmeFenCfg.WinConfig.ini";

        public const string cAppServerIni = "IxmeFenCfg.AppServer.ini";
        public const string cExtServerIni = "IxmeFenCfg.ExtServer.ini";

        public const string cAppVaultIni = "IxmeFenKey.AppVault.ini";
        public const string cCfgVaultIni = "IxmeFenKey.CfgVault.ini";

        public const string cIDPrefix = "IxmeFenID";

        public const string cStorePrefix = "CfgStore";
    }
}
