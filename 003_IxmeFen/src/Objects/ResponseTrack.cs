/*
 * Holds one tracked response: the object data, whether the standard action applies, a custom
 * callback and the query id. It is stamped with local time from DateTime.Now when created. All
 * values are set once in the constructor.
 */
using System;
using IxmeFen.Defines;
using IxmeFen.Network;
using IxmeFen.Func;

namespace IxmeFen.Objects
{
    public class ResponseTrack
    {
        public ResponseTrack(IObjData objData, bool isStandardAction, Action<IObjData> customAction, Guid queryId)
        {
            ObjData = objData;
            IsStandardAction = isStandardAction;
            CustomAction = customAction;
            QueryId = queryId;
            Stamp = DateTime.Now;
        }

        public IObjData ObjData { get; private set; }

        public bool IsStandardAction { get; private set; }

        public Action<IObjData> CustomAction { get; private set; }

        public Guid QueryId { get; private set; }

        public DateTime Stamp { get; private set; }
    }
}
