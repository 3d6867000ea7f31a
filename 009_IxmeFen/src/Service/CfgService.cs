/*
 * Declares an empty configuration-service class implementing ICfgService.
 */
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.WebSockets;

namespace IxmeFen.Service
{
    public class CfgService : ICfgService
    {
    }
}
