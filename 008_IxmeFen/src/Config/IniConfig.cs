/*
 * Declares IniConfig as a DxSingleton of DxIniConfig, adding no members of its own.
 */
using IxmeFen.Func;
using IxmeFen.IniData;

namespace IxmeFen.Config;

public class IniConfig : DxSingleton<DxIniConfig>
{
}
