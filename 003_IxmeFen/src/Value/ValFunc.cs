/*
 * Builds IVal wrappers from loose input. CreateVal takes an object, passes strings through
 * TrimToNumberString, then tries the Boolean, date, double and decimal money kinds by entry type,
 * and finally the integer kinds by the runtime type of the input; any exception or unmatched case
 * yields default(TValue) as IVal. CreateValFromText hands raw text to each wrapper's constructor
 * and throws for entry types it does not know, while the two ConvertText helpers parse with the
 * Presentation culture and round by money type.
 */
using System;

namespace IxmeFen.Value {
    public static class ValFunc {
        /// <summary>
        /// TValue only shapes the fallback result: for an IVal struct such as ValInt32 a failure
        /// returns a boxed default of it, otherwise null. entryType picks the wrapper family, and
        /// moneyType matters only under Double and Money01.
        /// </summary>
        public static IVal CreateVal<TValue>(IxmeFen.Serializer.EBtonValue entryType, IxmeFen.Defines.EMoney moneyType, object newVal) {
            IVal curVal = null;
            try {
                object? baseVal;
                //
                // Pre-Convert
                //
                baseVal = newVal;
                // Only strings are pre-converted, replaced by what TrimToNumberString returns;
                // numbers and other objects pass through unchanged.
                if(baseVal is string baseText) {
                    baseVal = StringExt.TrimToNumberString(baseText);
                }
                //
                // Boolean
                //
                if(entryType == IxmeFen.Serializer.EBtonValue.Boolean) {
                    // An unboxing cast, so only a boxed bool gets through; strings, numbers or
                    // null throw and end in the catch with the fallback result.
                    curVal = new ValBool((bool)baseVal, null);
                    return curVal;
                }
                //
                // Date
                //
                if(entryType == IxmeFen.Serializer.EBtonValue.DateOnly) {
                    // Likewise only a boxed DateOnly is accepted; a boxed DateTime does not unbox
                    // to DateOnly and throws.
                    curVal = new ValDateOnly((DateOnly)baseVal, null);
                    return curVal;
                }
                //
                // Double
                //
                if(entryType == IxmeFen.Serializer.EBtonValue.Double) {
                    switch(moneyType) {
                        case IxmeFen.Defines.EMoney.Euro10: {
                                curVal = new ValDblP10(Convert.ToDouble(baseVal), null);
                                return curVal;
                            }
                        case IxmeFen.Defines.EMoney.Euro01: {
                                curVal = new ValDblC01(Convert.ToDouble(baseVal), null);
                                return curVal;
                            }
                        case IxmeFen.Defines.EMoney.Euro05: {
                                curVal = new ValDblC05(Convert.ToDouble(baseVal), null);
                                return curVal;
                            }
                        // Double covers all eight money types, including the finer ones that have
                        // their own entry types for decimals.
                        case IxmeFen.Defines.EMoney.Euro1k: {
                                curVal = new ValDblK1(Convert.ToDouble(baseVal), null);
                                return curVal;
                            }
                        case IxmeFen.Defines.EMoney.Euro10k: {
                                curVal = new ValDblK10(Convert.ToDouble(baseVal), null);
                                return curVal;
                            }
                        case IxmeFen.Defines.EMoney.Euro100k: {
                                curVal = new ValDblK100(Convert.ToDouble(baseVal), null);
                                return curVal;
                            }
                        case IxmeFen.Defines.EMoney.EuroMicro: {
                                curVal = new ValDblMicro(Convert.ToDouble(baseVal), null);
                                return curVal;
                            }
                        case IxmeFen.Defines.EMoney.EuroNano: {
                                curVal = new ValDblNano(Convert.ToDouble(baseVal), null);
                                return curVal;
                            }
                    }
                }
                //
                // Decimal
                //
                if(entryType == IxmeFen.Serializer.EBtonValue.Money01) {
                    // Money01 covers only the three coarse money types; the finer ones have their
                    // own entry types in the next switch, where moneyType is ignored.
                    switch(moneyType) {
                        case IxmeFen.Defines.EMoney.Euro10: {
                                // Euro10 pairs with the P10 wrappers, matching MetaDecimalP10's
                                // Money01 entry type.
                                curVal = new ValDecP10(Convert.ToDecimal(baseVal), null);
                                return curVal;
                            }
                        case IxmeFen.Defines.EMoney.Euro01: {
                                curVal = new ValDecC01(Convert.ToDecimal(baseVal), null);
                                return curVal;
                            }
                        case IxmeFen.Defines.EMoney.Euro05: {
                                curVal = new ValDecC05(Convert.ToDecimal(baseVal), null);
                                return curVal;
                            }
                    }
                }
                // Each of these entry types maps to one decimal wrapper; Convert.ToDecimal turns
                // null into 0, so a null input gives a zero value, not the fallback.
                switch(entryType) {
                    case IxmeFen.Serializer.EBtonValue.Money1K: {
                            curVal = new ValDecK1(Convert.ToDecimal(baseVal), null);
                            return curVal;
                        }
                    case IxmeFen.Serializer.EBtonValue.Money10K: {
                            curVal = new ValDecK10(Convert.ToDecimal(baseVal), null);
                            return curVal;
                        }
                    case IxmeFen.Serializer.EBtonValue.Money100K: {
                            curVal = new ValDecK100(Convert.ToDecimal(baseVal), null);
                            return curVal;
                        }
                    case IxmeFen.Serializer.EBtonValue.MoneyMicro: {
                            curVal = new ValDecMicro(Convert.ToDecimal(baseVal), null);
                            return curVal;
                        }
                    case IxmeFen.Serializer.EBtonValue.MoneyNano: {
                            curVal = new ValDecNano(Convert.ToDecimal(baseVal), null);
                            return curVal;
                        }
                }
                //
                // 64-Bit-Integer
                //
                if(baseVal is long newLng) {
                    switch(entryType) {
                        case IxmeFen.Serializer.EBtonValue.Byte: {
                                // Unless overflow checking is on, narrowing casts wrap instead of
                                // failing: a long 300 taken as Byte gives 44, that is 300 minus
                                // 256.
                                curVal = new ValByte((byte)newLng, null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int16: {
                                curVal = new ValInt16((Int16)newLng, null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int32: {
                                curVal = new ValInt32((Int32)newLng, null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int64: {
                                curVal = new ValInt64(newLng, null);
                                return curVal;
                            }
                    }
                }
                if(baseVal is int newInt) {
                    switch(entryType) {
                        case IxmeFen.Serializer.EBtonValue.Byte: {
                                curVal = new ValByte((byte)newInt, null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int16: {
                                // The same wrap applies to an int: 70000 taken as Int16 gives
                                // 4464, that is 70000 minus 65536.
                                curVal = new ValInt16((Int16)newInt, null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int32: {
                                curVal = new ValInt32(newInt, null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int64: {
                                curVal = new ValInt64(newInt, null);
                                return curVal;
                            }
                    }
                }
                if(baseVal is short newShr) {
                    switch(entryType) {
                        case IxmeFen.Serializer.EBtonValue.Byte: {
                                curVal = new ValByte((byte)newShr, null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int16: {
                                curVal = new ValInt16(newShr, null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int32: {
                                curVal = new ValInt32(newShr, null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int64: {
                                curVal = new ValInt64(newShr, null);
                                return curVal;
                            }
                    }
                }
                if(baseVal is byte newByt) {
                    switch(entryType) {
                        case IxmeFen.Serializer.EBtonValue.Byte: {
                                curVal = new ValByte(newByt, null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int16: {
                                curVal = new ValInt16(newByt, null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int32: {
                                curVal = new ValInt32(newByt, null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int64: {
                                curVal = new ValInt64(newByt, null);
                                return curVal;
                            }
                    }
                }
                if(baseVal is double newDbl) {
                    switch(entryType) {
                        case IxmeFen.Serializer.EBtonValue.Byte: {
                                // Math.Round without a mode rounds halves to even, so 2.5 becomes
                                // 2 and 3.5 becomes 4 before the cast.
                                curVal = new ValByte((byte)Math.Round(newDbl, 0), null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int16: {
                                curVal = new ValInt16((Int16)Math.Round(newDbl, 0), null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int32: {
                                curVal = new ValInt32((Int32)Math.Round(newDbl, 0), null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int64: {
                                curVal = new ValInt64((long)Math.Round(newDbl, 0), null);
                                return curVal;
                            }
                    }
                }
                if(baseVal is decimal newDec) {
                    switch(entryType) {
                        case IxmeFen.Serializer.EBtonValue.Byte: {
                                // Explicit casts from decimal to an integer type throw
                                // OverflowException when out of range, and the catch turns that
                                // into the fallback result.
                                curVal = new ValByte((byte)Math.Round(newDec, 0), null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int16: {
                                curVal = new ValInt16((Int16)Math.Round(newDec, 0), null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int32: {
                                curVal = new ValInt32((Int32)Math.Round(newDec, 0), null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int64: {
                                curVal = new ValInt64((long)Math.Round(newDec, 0), null);
                                return curVal;
                            }
                    }
                }
                // Strings that reach here are parsed by Convert under the current culture; empty,
                // non-numeric, fractional or out-of-range text throws and ends in the fallback.
                if(baseVal is string newTxt) {
                    switch(entryType) {
                        case IxmeFen.Serializer.EBtonValue.Byte: {
                                curVal = new ValByte(Convert.ToByte(newTxt), null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int16: {
                                curVal = new ValInt16(Convert.ToInt16(newTxt), null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int32: {
                                curVal = new ValInt32(Convert.ToInt32(newTxt), null);
                                return curVal;
                            }
                        case IxmeFen.Serializer.EBtonValue.Int64: {
                                curVal = new ValInt64(Convert.ToInt64(newTxt), null);
                                return curVal;
                            }
                    }
                }
            } catch {
            }
            // Reached after any swallowed exception or unmatched case, so nothing is thrown out of
            // CreateVal: with text under Boolean, CreateVal<ValBool> gives a boxed false ValBool,
            // while an interface or class TValue gives null.
            return default(TValue) as IVal;
        }

        /// <summary>
        /// Each constructor gets the text with a neutral first value (false, MinValue or 0); for
        /// ValBool and ValDateOnly this makes the text decide. An unmatched money type under Double
        /// or Money01 returns null, and any other entry type throws NotImplementedException.
        /// </summary>
        public static IVal CreateValFromText(IxmeFen.Serializer.EBtonValue entryType, IxmeFen.Defines.EMoney moneyType, string txtValue) {
            IVal newVal = null;
            switch(entryType) {
                case IxmeFen.Serializer.EBtonValue.Boolean: {
                        newVal = new ValBool(false, txtValue);
                        break;
                    }
                case IxmeFen.Serializer.EBtonValue.DateOnly: {
                        newVal = new ValDateOnly(DateOnly.MinValue, txtValue);
                        break;
                    }
                case IxmeFen.Serializer.EBtonValue.Byte: {
                        newVal = new ValByte(0, txtValue);
                        break;
                    }
                case IxmeFen.Serializer.EBtonValue.Int16: {
                        newVal = new ValInt16(0, txtValue);
                        break;
                    }
                case IxmeFen.Serializer.EBtonValue.Int32: {
                        newVal = new ValInt32(0, txtValue);
                        break;
                    }
                case IxmeFen.Serializer.EBtonValue.Int64: {
                        newVal = new ValInt64(0, txtValue);
                        break;
                    }
                case IxmeFen.Serializer.EBtonValue.Double: {
                        switch(moneyType) {
                            case IxmeFen.Defines.EMoney.Euro10: {
                                    newVal = new ValDblP10(0, txtValue);
                                    break;
                                }
                            case IxmeFen.Defines.EMoney.Euro01: {
                                    newVal = new ValDblC01(0, txtValue);
                                    break;
                                }
                            case IxmeFen.Defines.EMoney.Euro05: {
                                    newVal = new ValDblC05(0, txtValue);
                                    break;
                                }
                            case IxmeFen.Defines.EMoney.Euro1k: {
                                    newVal = new ValDblK1(0, txtValue);
                                    break;
                                }
                            case IxmeFen.Defines.EMoney.Euro10k: {
                                    newVal = new ValDblK10(0, txtValue);
                                    break;
                                }
                            case IxmeFen.Defines.EMoney.Euro100k: {
                                    newVal = new ValDblK100(0, txtValue);
                                    break;
                                }
                            case IxmeFen.Defines.EMoney.EuroMicro: {
                                    newVal = new ValDblMicro(0, txtValue);
                                    break;
                                }
                            case IxmeFen.Defines.EMoney.EuroNano: {
                                    newVal = new ValDblNano(0, txtValue);
                                    break;
                                }
                        }
                        // This break leaves the outer switch; the inner breaks only leave the
                        // money switch, so an unmatched money type keeps newVal null.
                        break;
                    }
                case IxmeFen.Serializer.EBtonValue.Money01: {
                        switch(moneyType) {
                            case IxmeFen.Defines.EMoney.Euro10: {
                                    newVal = new ValDecP10(0, txtValue);
                                    break;
                                }
                            case IxmeFen.Defines.EMoney.Euro01: {
                                    newVal = new ValDecC01(0, txtValue);
                                    break;
                                }
                            case IxmeFen.Defines.EMoney.Euro05: {
                                    newVal = new ValDecC05(0, txtValue);
                                    break;
                                }
                        }
                        break;
                    }
                case IxmeFen.Serializer.EBtonValue.Money1K: {
                        newVal = new ValDecK1(0, txtValue);
                        break;
                    }
                case IxmeFen.Serializer.EBtonValue.Money10K: {
                        newVal = new ValDecK10(0, txtValue);
                        break;
                    }
                case IxmeFen.Serializer.EBtonValue.Money100K: {
                        newVal = new ValDecK100(0, txtValue);
                        break;
                    }
                case IxmeFen.Serializer.EBtonValue.MoneyMicro: {
                        newVal = new ValDecMicro(0, txtValue);
                        break;
                    }
                case IxmeFen.Serializer.EBtonValue.MoneyNano: {
                        newVal = new ValDecNano(0, txtValue);
                        break;
                    }
                default: {
                        throw new NotImplementedException();
                    }
            }
            return newVal;
        }

        /// <summary>
        /// Extension on string. The TryParse result is ignored, so unparsable text such as "abc"
        /// becomes 0 before rounding; NumberStyles.Number allows a sign, surrounding spaces and
        /// Presentation's separators, whose group separator is a space, so "1 234" reads as 1234.
        /// </summary>
        public static double ConvertTextToDouble(this string txtValue, IxmeFen.Defines.EMoney moneyType) {
            Double parDecimal;
            Double.TryParse(txtValue, System.Globalization.NumberStyles.Number, IxmeFen.Value.ValStringFormat.Presentation, out parDecimal);
            parDecimal = parDecimal.ToRounded(moneyType);
            return parDecimal;
        }

        /// <summary>
        /// Same parse as ConvertTextToDouble but in decimal, so failure also gives 0; the rounding
        /// names MidpointRounding.AwayFromZero, so a half step moves away from zero.
        /// </summary>
        public static decimal ConvertTextToDecimal(string txtValue, IxmeFen.Defines.EMoney moneyType) {
            Decimal parDecimal;
            parDecimal = new Decimal();
            Decimal.TryParse(txtValue, System.Globalization.NumberStyles.Number, IxmeFen.Value.ValStringFormat.Presentation, out parDecimal);
            parDecimal = parDecimal.ToRounded(moneyType, MidpointRounding.AwayFromZero);
            return parDecimal;
        }
    }
}
