/*
 * Describes a localized text record: fldKEY names an entry, and fldVALUE packs several texts, each
 * with one slot per language. ExtractLngTextValues parses the packed string into the jagged
 * m_lngArray, and ManualPostProcessValues runs it only when the configuration reports an app
 * client. GetLngString reads from that array and falls back to another language; SetLngString
 * grows and edits the array; PersistLngTextValues packs it back. Reads and edits work on the
 * array, so fldVALUE only changes when PersistLngTextValues is called.
 */
using IxmeFen.Config;
using IxmeFen.Localizer;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;
using System.Linq;
using System.Text;

namespace IxmeFen.Model
{
    [RawStore(ERawStore.MEM, EObjEnum.SysLngData)]
    [ObjLocalize]
    public class SysLngData : ObjData<SysLngData>
    {
        public enum EField
        {
            LastDefault = 31,

            fldKEY, // recommended max-length: 16 chars

            fldVALUE,
        }

        public enum ERelation
        {
            None = 0
        }

        //---

        #region Fields

        [ObjMember(EField.fldKEY, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldKEY = String.Empty;
        [ObjProperty(EField.fldKEY, EObjFldDisplay.Left16, InputLength = 16)]
        public string fldKEY { get { return m_fldKEY; } set { SetObjPropValue(EField.fldKEY, ref m_fldKEY, value); } }

        [ObjMember(EField.fldVALUE, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldVALUE = String.Empty;
        [ObjProperty(EField.fldVALUE, EObjFldDisplay.Left64)]
        public string fldVALUE { get { return m_fldVALUE; } set { SetObjPropValue(EField.fldVALUE, ref m_fldVALUE, value); } }

        #region language content

        /// <summary>
        /// The outer index is the text position and the inner index is the ELngKey value. The array
        /// stays null until ExtractLngTextValues runs, and the methods below index it without a
        /// null check.
        /// </summary>
        private string[][] m_lngArray;

        #endregion

        #endregion

        //---

        public SysLngData() { }
        public SysLngData(byte[] rawBytes) { ReadBtonTag(rawBytes); }

        public override void ManualPostProcessValues()
        {
            if (CfgGlobal.Current.IsAppClient)
            {
                this.ExtractLngTextValues();
            }
        }

        //---

        public void ExtractLngTextValues()
        {
            // Texts are separated by "§°§" and languages within a text by "¡".
            // StringSplitOptions.None keeps empty slots, so "a¡¡c§°§d" becomes [[a, , c], [d]],
            // and an empty fldVALUE becomes one text with one empty slot.
            string[] texts = this.fldVALUE.Split(new string[] { "§°§" }, StringSplitOptions.None);
            int len = texts.Length;
            this.m_lngArray = new string[len][];
            for (int loop = 0; loop < len; loop++)
            {
                this.m_lngArray[loop] = texts[loop].Split(new string[] { "¡" }, StringSplitOptions.None);
            }
        }

        public void PersistLngTextValues()
        {
            StringBuilder sb = new StringBuilder();
            for (int max = this.m_lngArray.Length, loop = 0; loop < max; loop++)
            {
                sb.Append(String.Join("¡", this.m_lngArray[loop]));
                if (loop < max - 1)
                {
                    sb.Append("§°§");
                }
            }
            // This assigns the backing field directly, so SetObjPropValue does not run for this
            // change. It reverses ExtractLngTextValues, turning [[a, b], [c]] into "a¡b§°§c".
            this.m_fldVALUE = sb.ToString();
        }

        public string GetLngString(int textIdx, ELngKey lngKey)
        {
            // The requested slot is returned when it passes IsUsed. Otherwise the first slot from
            // index 0 that passes is returned. The result is null when textIdx is past the end or
            // no slot passes.
            string lngText = null;
            int lngIdx = (int)lngKey;
            if (this.m_lngArray.Length > textIdx)
            {
                string[] lngTarget = this.m_lngArray[textIdx];
                if (lngTarget.Length > lngIdx && lngTarget[lngIdx].IsUsed())
                {
                    return lngTarget[lngIdx];
                }
                // get any language if requested is unavailable
                for (int loop = 0; loop < lngTarget.Length; loop++)
                {
                    if (lngTarget[loop].IsUsed())
                    {
                        return lngTarget[loop];
                    }
                }
            }
            return lngText;
        }

        /// <summary>
        /// Change any language text. Language texts are appended if the corresponding position is not available (don't exist yet).
        /// </summary>
        /// <param name="textIdx">Position in list of language text arrays (EG:1)</param>
        /// <param name="lngKey">Language (EG:de-DE)</param>
        /// <param name="newValue">Value to store</param>
        /// <param name="doOverwrite">Indicates whether an existing text shall be overwritten by the new value in any case.
        /// Recommended behavior is to be FALSE in instances where we receive translations from CLIENT while only asking for a single (native) language.</param>
        /// <returns>TRUE if any value has been added or changed.</returns>
        public bool SetLngString(int textIdx, ELngKey lngKey, string newValue, bool doOverwrite)
        {
            bool hasChanged = false;
            int lngIdx = (int)lngKey;
            // Pads the outer array with empty texts up to textIdx; for example, length 1 and
            // textIdx 2 adds two empty arrays. Growth alone sets hasChanged, even if no value is
            // written afterwards.
            if (this.m_lngArray.Length <= textIdx)
            {
                var tempArr = this.m_lngArray.ToList();
                for (int loop = tempArr.Count; loop < textIdx + 1; loop++)
                {
                    tempArr.Add(new string[0]);
                }
                this.m_lngArray = tempArr.ToArray();
                hasChanged = true;
            }

            string[] lngCache = this.m_lngArray[textIdx];
            // Padding with String.Empty slots up to the language index yields a new array, which
            // is why lngCache is stored back into m_lngArray at the end.
            if (lngCache.Length <= lngIdx)
            {
                var tempArr = lngCache.ToList();
                for (int loop = tempArr.Count; loop < lngIdx + 1; loop++)
                {
                    tempArr.Add(String.Empty);
                }
                lngCache = tempArr.ToArray();
                hasChanged = true;
            }
            if (newValue.IsUsed())
            {
                // Without doOverwrite, only a slot that passes IsBlank is replaced. A newValue
                // that fails IsUsed writes nothing at all.
                if (doOverwrite || lngCache[lngIdx].IsBlank())
                {
                    lngCache[lngIdx] = newValue;
                    hasChanged = true;
                }
            }

            this.m_lngArray[textIdx] = lngCache;
            return hasChanged;
        }
    }
}
