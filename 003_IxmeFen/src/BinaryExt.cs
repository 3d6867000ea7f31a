/*
 * Reads and writes length-prefixed object arrays and pairs of an enum and an int on binary
 * streams. Each element goes through ReadObjVal or WriteObjVal with an element type the caller
 * supplies. The writer records a null array as count 0, so ReadObjArray with allowNull set returns
 * null for both null and empty arrays.
 */
using System.Collections.Generic;
using System.IO;
using IxmeFen.Defines;
using IxmeFen.Serializer;

public static partial class BinaryExt {
    #region ReadObjArray()

    public static object[] ReadObjArray(this BinaryReader binReader, EBtonValue objType, bool allowNull = true) {
        var objCount = binReader.ReadInt32();
        var objArray = new List<object>(objCount);
        // A count of 0 with allowNull set returns null; with allowNull cleared, an empty array
        // comes back instead.
        if (objCount > 0 || !allowNull) {
            for (var i = 0; i < objCount; ++i) {
                objArray.Add(binReader.ReadObjVal(objType));
            }
            return objArray.ToArray();
        }
        return null;
    }

    #endregion
    #region WriteObjArray()

    public static void WriteObjArray(this BinaryWriter binWriter, EBtonValue objType, object[] objValues) {
        var objCount = objValues != null ? objValues.Length : 0;
        binWriter.Write(objCount);
        for (var i = 0; i < objCount; ++i) {
            binWriter.WriteObjVal(objType, objValues[i]);
        }
    }

    #endregion
    #region WriteObjView()

    public static void WriteObjView(this BinaryWriter binWriter, IxmeFen.Defines.EObjView objView) {
        binWriter.Write((int)objView.ObjEnum);
        binWriter.Write(objView.RecView);
    }

    public static void WriteObjView(this BinaryWriter binWriter, IxmeFen.Defines.EObjEnum objEnum, int recView) {
        binWriter.Write((int)objEnum);
        binWriter.Write(recView);
    }

    #endregion
}
