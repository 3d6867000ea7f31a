/*
 * Static validators that share one signature: the object being checked and an argument array. Most
 * read the field value from index 1 and optional limits from index 2 onward, while
 * CheckUniqueIndex reads the value from index 0.
 */
namespace IxmeFen.Objects {
    public class ObjValidate {
        public static bool CheckUniqueIndex(IObjData objInstance, object[] argsValidator) {
            object fldValue = argsValidator[0];
            // The discard still reads index 1, so an array shorter than two throws before the
            // store is queried.
            _ = argsValidator[1];
            return ObjStorage.Current.GetStore(objInstance.RecSTORE).GetObjList(objInstance.ObjView).CheckUpdateSanity(objInstance, fldValue);
        }

        public static bool ValidateStringExactLength(IObjData objInstance, object[] argsValidator) {
            _ = argsValidator[0];
            string fldValue = argsValidator[1].ToString();
            // Without a third argument the required length is 0, so only an empty string passes;
            // "12345" with a length of 5 passes.
            int lenBlocks = argsValidator.Length > 2 ? argsValidator[2].ToInteger() : 0;
            return fldValue.Length == lenBlocks;
        }

        public static bool CheckStringModulo11(IObjData objInstance, object[] argsValidator) {
            _ = argsValidator[0];
            string blzData = argsValidator[1].ToString();
            // Extra arguments are cast directly, so index 2 must be a boxed int and index 3 an int
            // array. Without a length, the string's own length is used and the length test always
            // holds.
            int lenBlocks = argsValidator.Length > 2 ? (int)argsValidator[2] : blzData.Length;
            int[] weights = argsValidator.Length > 3 ? (int[])argsValidator[3] : null;
            return blzData.Length == lenBlocks && Checksum.ModuloHelper.CheckModulo11(blzData, weights);
        }

        public static bool CheckStringModulo10(IObjData objInstance, object[] argsValidator) {
            _ = argsValidator[0];
            string blzData = argsValidator[1].ToString();
            int lenBlocks = argsValidator.Length > 2 ? (int)argsValidator[2] : blzData.Length;
            return blzData.Length == lenBlocks && Checksum.ModuloHelper.CheckModulo10(blzData);
        }

        public static bool CheckStringEan13(IObjData objInstance, object[] argsValidator) {
            _ = argsValidator[0];
            string blzData = argsValidator[1].ToString();
            int lenBlocks = argsValidator.Length > 2 ? (int)argsValidator[2] : blzData.Length;
            return blzData.Length == lenBlocks && Checksum.ModuloHelper.CheckEan13(blzData);
        }

        public static bool CheckNumberGreater(IObjData objInstance, object[] argsValidator) {
            _ = argsValidator[0];
            double fldValue = argsValidator[1].ToDouble();
            // Index 2 must be a boxed double, because a boxed int fails the cast. The test is
            // strict, so with the default 0.0 a value of 0 fails.
            double refValue = argsValidator.Length > 2 ? (double)argsValidator[2] : 0.0d;
            return fldValue > refValue;
        }
    }
}
