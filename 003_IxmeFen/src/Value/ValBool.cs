/*
 * Wraps a bool as an IVal and supplies its metadata through MetaBool, which has no money type and
 * empty format strings, with one MetaBool shared by every value through ValBool.Format. False
 * counts as empty, every numeric view maps true to 1 and false to 0, and adding or subtracting
 * combines flags logically instead of arithmetically.
 */
using System;

using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value {
    public struct MetaBool : IValMeta {
        public EMoney MoneyType => EMoney.NoEuro;
        public EBtonValue EntryType => EBtonValue.Boolean;
        /// <summary>
        /// The format strings stay empty because both display strings come from bool.ToString,
        /// which gives True or False whatever the culture.
        /// </summary>
        public string FixDecFormat => string.Empty;
        public string VarDecFormat => string.Empty;
        public Type InnerType => typeof(bool);
        public TypeCode TypeCode => TypeCode.Boolean;
        public IVal ZeroVal => ValBool.False;
    }
    public struct ValBool : IVal<bool>, IVal, IFormattable, IEquatable<IxmeFen.Value.ValBool>, IComparable<IxmeFen.Value.ValBool> {

        public static readonly IValMeta Format = new MetaBool();
        /// <summary>
        /// False also serves as MetaBool's ZeroVal, which agrees with IsEmpty being true only for
        /// false.
        /// </summary>
        public static readonly ValBool False = new ValBool(false, null);
        public static readonly ValBool True = new ValBool(true, null);

        private readonly bool m_innerVal;

        /// <summary>
        /// When txtValue passes IsUsed it is parsed with ToBool and newValue is ignored;
        /// CreateValFromText relies on this by passing false together with the text.
        /// </summary>
        public ValBool(bool newValue, string txtValue) {
            if(txtValue.IsUsed()) {
                this.m_innerVal = txtValue.ToBool();
            } else {
                this.m_innerVal = newValue;
            }
        }

        public IValMeta ValMeta => ValBool.Format;

        public bool IsEmpty => !this.m_innerVal;
        public bool IsValue => !this.IsEmpty;

        public bool BooleanVal => this.m_innerVal;
        /// <summary>
        /// Like the integer accessors, the double and decimal views give 1 for true and 0 for false.
        /// </summary>
        public double DoubleVal => this.m_innerVal ? 1.0 : 0.0;
        public decimal DecimalVal => this.m_innerVal ? decimal.One : decimal.Zero;
        public byte ByteVal => (byte)(this.m_innerVal ? 1 : 0);
        public Int16 Int16Val => (Int16)(this.m_innerVal ? 1 : 0);
        public Int32 Int32Val => (Int32)(this.m_innerVal ? 1 : 0);
        public Int64 Int64Val => (Int64)(this.m_innerVal ? 1 : 0);

        public string FixDecString => this.m_innerVal.ToString();
        public string VarDecString => this.m_innerVal.ToString();

        public object InnerVal => this.m_innerVal;
        public bool Value => this.m_innerVal;

        /// <summary>
        /// Logical OR: true plus false stays true, false plus false stays false. The operand is
        /// read only through BooleanVal, so any IVal works, e.g. a ValDateOnly that is not MinValue
        /// counts as true.
        /// </summary>
        public IVal AddValue(IVal newValue) {
            return new ValBool(this.m_innerVal || newValue.BooleanVal, null);
        }

        public IVal SubValue(IVal newValue) {
            // Subtracting keeps this flag only where the other one is not set (the reverse of OR).
            return new ValBool(this.m_innerVal && !newValue.BooleanVal, null);
        }

        public IVal SumUpdate(IVal oldValue, IVal newValue, bool isAddition) {
            throw new System.NotImplementedException();
        }

        public static explicit operator ValBool(bool newVal) {
            return new ValBool(newVal, null);
        }

        public static implicit operator bool(ValBool curVal) {
            return curVal.m_innerVal;
        }

        public override string ToString() {
            return this.m_innerVal.ToString();
        }

        /// <summary>
        /// A non-empty format is a composite format string with the flag as argument 0, so "Flag
        /// {0}" gives "Flag True"; a null provider falls back to ValStringFormat.Presentation.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider) {
            if(!string.IsNullOrEmpty(format)) {
                return string.Format(formatProvider ?? IxmeFen.Value.ValStringFormat.Presentation, format, this.m_innerVal);
            }
            return this.ToString();
        }

        public bool Equals(IxmeFen.Value.ValBool otherVal) {
            return this.m_innerVal == otherVal.m_innerVal;
        }

        /// <summary>
        /// Follows bool ordering, so false sorts before true.
        /// </summary>
        public int CompareTo(IxmeFen.Value.ValBool otherVal) {
            return this.m_innerVal.CompareTo(otherVal.m_innerVal);
        }
    }
}
