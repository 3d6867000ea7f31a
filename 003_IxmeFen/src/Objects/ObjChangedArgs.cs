/*
 * Event arguments carrying the ObjTrack list handed to the constructor, which is the only place it
 * is set.
 */
using System;
using System.Collections.Generic;

namespace IxmeFen.Objects
{
    public class ObjChangedArgs : EventArgs
    {
        public ObjChangedArgs(List<ObjTrack> rowEditTrackList)
        {
            RowEditTrackList = rowEditTrackList;
        }
        public List<ObjTrack> RowEditTrackList { get; private set; }
    }
}
