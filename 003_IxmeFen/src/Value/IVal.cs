using System;
using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value {
    /// <summary>
    /// Metadata shared by all values of one wrapper type: money scale, stored entry type, display
    /// formats and the zero value.
    /// </summary>
    public interface IValMeta {
        EMoney MoneyType { get; }
        EBtonValue EntryType { get; }
        string FixDecFormat { get; }
        string VarDecFormat { get; }
        Type InnerType { get; }
        TypeCode TypeCode { get; }
        IVal ZeroVal { get; }
    }

    /// <summary>
    /// A typed value wrapper, read through any of the numeric views and shown as fixed or variable
    /// decimal text.
    /// </summary>
    public interface IVal : IFormattable {
        IValMeta ValMeta { get; }
        bool IsEmpty { get; }
        bool IsValue { get; }
        bool BooleanVal { get; }
        double DoubleVal { get; }
        decimal DecimalVal { get; }
        byte ByteVal { get; }
        short Int16Val { get; }
        int Int32Val { get; }
        long Int64Val { get; }
        string FixDecString { get; }
        string VarDecString { get; }
        object InnerVal { get; }
        IVal AddValue(IVal newValue);
        IVal SubValue(IVal newValue);
        IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition);
    }

    public interface IVal<T> : IVal {
        T Value { get; }
    }

    /// <summary>How a value is turned into text for display.</summary>
    public enum EValFormat {
        FixSuffix,
        Variable,
        FormatStr,
        DebugVal,
        // the tax cells' names: fixed decimals, variable decimals, the plain value
        F2 = FixSuffix, K100 = FixSuffix, Date = FixSuffix, P = Variable, U = DebugVal, TaxValText = DebugVal,
        Q_Int = FixSuffix
    }
}
