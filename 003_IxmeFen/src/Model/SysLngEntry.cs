/*
 * Groups texts under an integer index; each entry holds items that pair one language key with its
 * text.
 */
using System;

using IxmeFen.Localizer;

namespace IxmeFen.Model {
  public struct SysLngEntry {
    public int Index;

    public SysLngItem[] Items;

    /// <summary>
    /// With params, callers list items inline, and passing no items gives an empty array.
    /// </summary>
    public SysLngEntry(int index, params SysLngItem[] items) {
      Index = index;
      Items = items;
    }
  }

  public struct SysLngItem {
    public ELngKey Lng;

    public string Txt;

    public SysLngItem(ELngKey lng, string txt) {
      Lng = lng;
      Txt = txt;
    }
  }
}
