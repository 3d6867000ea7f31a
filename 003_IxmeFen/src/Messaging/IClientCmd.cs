/*
 * Internal command contract: Execute is handed a message envelope.
 */
namespace IxmeFen.Messaging;
interface IClientCmd
{
    void Execute(MsgEnvelope msgEnvelope);
}
