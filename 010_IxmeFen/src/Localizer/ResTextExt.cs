using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using IxmeFen.List;
using IxmeFen.WpfControls;
using IxmeFen.WpfFunc;


namespace IxmeFen.Localizer
{
    /// <summary>
    /// ResText extension methods
    /// </summary>
    public static class ResTextExt
    {
      /// <summary>
      /// apply captions to enum-items via matching key given by "enum_" plus given enum name 
      /// <para>default token: ¦ (former ¦)</para>
      /// <para>captions in a dict are given by ¤</para>
      /// </summary>
      public static void ApplyEnumCaptions(this ResText resText, string enumName, IList<IEnumListItem> enumList)
        {
            // Key rule: enum "Color" looks up "enum_Color". When that text is missing, each item
            // falls back to its own key "item_Color.<ItemName>".
            var enumKey = "enum_" + enumName;
            var enumString = resText.GetTxtKey(enumKey);
            if (enumString.IsUsed())
            {
                // The first character selects the format: '@' for a pattern, '§' for a value:text
                // dictionary, '¤' for flag masks, anything else for a plain list indexed by value.
                if (enumString.StartsWith('@'))
                {
                    // printf-like token: @ 

                    var enumStrings = enumString.Substring(1).Split('¦');
                    foreach (var item in enumList)
                    {
                        // Only two patterns are used: the first for value 0, the second for any
                        // other value, with '@' replaced by the number. A text without a '¦' has
                        // no second entry, and the index throws for a nonzero item.
                        int eVal = item.ItemKey;
                        if (eVal == 0)
                        {
                            item.Caption = enumStrings[0].Replace("@", eVal.ToString());
                        }
                        else
                        {
                            item.Caption = enumStrings[1].Replace("@", eVal.ToString());
                        }
                        // Breaks into an attached debugger when a nonzero item ends up without a
                        // caption; value 0 may stay blank.
                        if (item.Caption.IsBlank() && (item.ItemKey > 0) && Debugger.IsAttached) Debugger.Break();
                    }
                }
                else if (enumString.StartsWith('§'))
                {
                    // caption mapping dict via key & value

                    var captionDict = resText.GetCaptionDict(enumString, false);
                    foreach (var item in enumList)
                    {
                        // Keys are parsed from the "val:text" parts, so values need not be
                        // contiguous.
                        item.Caption = captionDict.GetValue(item.ItemKey);
                        if (item.Caption.IsBlank() && (item.ItemKey > 0) && Debugger.IsAttached) Debugger.Break();
                    }
                }
                else if (enumString.StartsWith('¤'))
                {
                    // flag-enum: caption mapping dict via mask values  (0,2,4,8,...)

                    var captionDict = resText.GetCaptionDict(enumString, true);
                    foreach (var item in enumList)
                    {
                        item.Caption = captionDict.GetValue(item.ItemKey);
                        if (item.Caption.IsBlank() && (item.ItemKey > 0) && Debugger.IsAttached) Debugger.Break();
                    }
                }
                else
                {
                    // caption string list ordered by enum-item-index (lowest item = 0)

                    var enumStringArr = enumString.Split('¦');
                    // Items whose value falls outside the list keep their previous caption.
                    var lastIdx = (enumStringArr?.Length).GetValueOrDefault();
                    foreach (var item in enumList)
                    {
                        var index = item.ItemKey;
                        if ((index > -1) && (index < lastIdx))
                        {
                            // Example: "Off¦On¦Auto" gives value 2 the caption "Auto".
                            item.Caption = enumStringArr[index];
                        }
                        if (item.Caption.IsBlank() && (item.ItemKey > 0) && Debugger.IsAttached) Debugger.Break();
                    }
                }
            }
            else
            {
                // single item text key
                foreach (var item in enumList)
                {
                    var itemKey = "item_" + enumName + "." + item.ItemName;
                    item.Caption = resText.GetTxtKey(itemKey);
                }
            }
        }


        /// <summary>
        /// returns DictIntOf&lt;string&gt; of int key & resText string
        /// <para>token-Format: ¤val:text¦val:tex¦...</para>
        /// <para>flagEnum-Format: ¤text¦text¦text ...</para>
        /// <para>¤ and ¦ are tokens, vals are nullbased and have to be given as enum(index)</para>
        /// </summary>
        public static DictIntOf<string> GetCaptionDict(this ResText resText, string resEnumTxt, bool isFlagEnum)
        {
            var captionDict = new DictIntOf<string>();

            // The first character is the format marker, not a caption, so it is skipped.
            var captionList = resEnumTxt.Substring(1).Split('¦');
            if (isFlagEnum)
            {
                int maskVal = 0;
                // Masks are assigned by position: 0, 2, 4, 8 and so on. Example: "¤None¦A¦B" maps
                // 0→None, 2→A, 4→B. Mask 1 is never produced.
                for (int i = 0; i < (captionList?.Length).GetValueOrDefault(); i++)
                {
                    captionDict.MapValue(maskVal, captionList[i]);
                    maskVal = (maskVal == 0) ? 2 : (maskVal * 2);
                }
            }
            else
            {
                string item = null;
                int ix = -1;
                for (int i = 0; i < (captionList?.Length).GetValueOrDefault(); i++)
                {
                    item = captionList[i];
                    // Example: "3:Red" gives ix 1, key 3 and text "Red". The post-increment skips
                    // the colon before Substring.
                    ix = item.IndexOf(':');
                    captionDict.MapValue(item.Left(ix++).ToInteger(), item.Substring(ix));
                }
            }
            return captionDict;
        }


        /// <summary>
        /// returns ResString from any enum value
        /// <para>token-Format: ¦val:text¦val:tex¦...</para>
        /// <para>flagEnum-Format: ¤text¦text¦text ...</para>
        /// <para>¦ and ¤ are tokens, vals are nullbased and have to be given as enum(index)</para>
        /// <para>default token: ¦ (former ¦)</para>
        /// <para>captions in a dict are given by ¤</para>
        /// </summary>
        public static string GetTxtEnum(this ResText resText, object enumVal)
        {
            string resTxt = null;
            if ((enumVal == null) || (enumVal == DependencyProperty.UnsetValue)) return resTxt;
            //
            var enumName = enumVal.GetType().Name;
            var enumKey = "enum_" + enumName;
            var enumString = resText.GetTxtKey(enumKey);
            if (enumString.IsUsed())
            {
                // Throws for values that can't be converted to Int32, for example a long-based
                // enum outside the int range.
                var enumInt = Convert.ToInt32(enumVal);
                if (enumString.StartsWith('@'))
                {
                    // printf-like token: @ 

                    var patIdx = (enumInt == 0) ? 0 : 1;
                    // As in ApplyEnumCaptions, the first pattern is used for value 0 and the
                    // second for any other value, with '@' replaced by the number.
                    resTxt = enumString.Substring(1).Split('¦').GetValue(patIdx).ToString().Replace("@", enumInt.ToString());
                }
                else if (enumString.StartsWith('§'))
                {
                    // caption mapping dict via key & value

                    var captionDict = resText.GetCaptionDict(enumString, false);
                    resTxt = captionDict.GetValue(enumInt);
                }
                else if (enumString.StartsWith('¤'))
                {
                    // flag-enum: caption mapping dict via mask values  (0,2,4,8,...)

                    var captionDict = resText.GetCaptionDict(enumString, true);
                    resTxt = captionDict.GetValue(enumInt);
                }
                else
                {
                    // caption string list ordered by enum-item-index (lowest item = 0)

                    var enumStringArr = enumString.Split('¦');
                    if ((enumInt > -1) && (enumInt < enumStringArr.Length))
                    {
                        resTxt = enumStringArr[enumInt];
                    }
                }
            }
            else
            {
                // enumVal renders through ToString here, so the fallback key holds the member
                // name, as in "item_Color.Red".
                var itemKey = "item_" + enumName + "." + enumVal;
                resTxt = resText.GetTxtKey(itemKey);
            }
            return resTxt;
        }


        /// <summary>
        /// Cached on first use and never refreshed, so a later language change doesn't update these
        /// names.
        /// </summary>
        static string[] s_ictTypeNames {  get; set; }
        /// <summary>
        /// ictName is not used; the result comes only from the position of ictType in the
        /// '¦'-separated list.
        /// </summary>
        public static string GetIctEnum(this ResText resText, int ictType, string ictName)
        {
            string resTxt = null;
            if (s_ictTypeNames == null)
            {
                s_ictTypeNames = resText.GetTxtKey("ict_InstrumentType").Split('¦');
            }
            if (ictType > -1)
            {
                if (ictType < (s_ictTypeNames?.Length).GetValueOrDefault())
                {
                    resTxt = s_ictTypeNames[ictType];
                }
            }
            return resTxt;
        }
    }
}
