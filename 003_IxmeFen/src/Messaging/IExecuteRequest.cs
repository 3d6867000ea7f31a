/*
 * Chains command infos, whose parameter string may be null, then sends them without waiting.
 */
using IxmeFen.Defines;

namespace IxmeFen.Messaging;
public interface IExecuteRequest
{
    IExecuteRequest AddCmdInfo(EExecuteCmdType cmdType, string? cmdParams);

    void InvokeForget();
}
