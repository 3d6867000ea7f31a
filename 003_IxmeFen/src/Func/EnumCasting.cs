/*
 * Maps enum values to types found in a named assembly. A derived class must call CreateCasting
 * first, because it creates the dictionary that the lookups read. CreateCasting scans all types
 * for an inherited TAttribute and turns each match into an integer key through predicateFunc. The
 * forward lookup turns an enum value, or its string, into that key. GetEnumItem searches in
 * reverse by simple type name and returns default when nothing matches.
 */
using System.Reflection;
using IxmeFen.List;

namespace IxmeFen.Func;

public class EnumCasting<TEnum> where TEnum : Enum
{
    #region Private fields

    private Type m_enumType;
    private DictIntOf<Type> m_dictType;
    
    #endregion
    #region Protected methods

    protected void CreateCasting<TAttribute>(string assemblyName, Func<TAttribute, int> predicateFunc) where TAttribute : Attribute
    {
        m_enumType = typeof(TEnum);
        Type[] lstEnumClass = Assembly.Load(assemblyName).GetTypes();
        Type clsEnum = null;
        TAttribute lnkEnum = default;
        int intEnum = 0;

        m_dictType = new DictIntOf<Type>(lstEnumClass.Length);
        for (int i = 0; i < lstEnumClass.Length; i++)
        {
            clsEnum = lstEnumClass[i];
            lnkEnum = clsEnum.GetCustomAttribute<TAttribute>(true);
            if (lnkEnum != null)
            {
                intEnum = predicateFunc(lnkEnum);
                // Keys of zero or below are skipped, so an attribute can opt its type out by
                // yielding 0.
                if (intEnum > 0)
                {
                    m_dictType.MapValue(intEnum, clsEnum);
                }
            }
        }
    }
    
    #endregion
    #region Public methods

    public Type GetEnumType(string enumString)
    {
        TEnum dataEnum = enumString.ToEnum<TEnum>();
        return GetEnumType(dataEnum);
    }

    public Type GetEnumType(TEnum dataEnum)
    {
        return m_dictType.GetValue(Convert.ToInt32(dataEnum));
    }
    
    public TEnum GetEnumItem(Type enumType)
    {
        foreach (var kvpair in m_dictType)
        {
            // Only the simple Name is compared, so same-named types in different namespaces match
            // whichever entry comes first.
            if (kvpair.Value.Name == enumType.Name)
            {
                return (TEnum)Enum.ToObject(m_enumType, kvpair.Key);
            }
        }
        return default;
    }
    
    #endregion
}
