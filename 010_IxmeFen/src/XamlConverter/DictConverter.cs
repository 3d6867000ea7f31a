/*
 * Holds a shared DictTypeOf of IValueConverter instances for enum conversion, created on the first
 * read of EnumConverters and reused afterwards.
 */
using System.Windows.Data;

namespace IxmeFen.XamlConverter
{
  using List;

  //####################################################################
  public static class DictConverter
  {
    private static DictTypeOf<IValueConverter> s_enumConverters = null;
    public static DictTypeOf<IValueConverter> EnumConverters
    {
      get { return s_enumConverters ?? (s_enumConverters = new DictTypeOf<IValueConverter>()); }
    }
  }
}
