/*
 * A bag that adds a message scope and a content kind to IBag's members.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;

namespace IxmeFen.Messaging;
public interface IMsgBag : IBag
{
    EMsgScope Scope { get; }
    EMsgContent Content { get; }
}
