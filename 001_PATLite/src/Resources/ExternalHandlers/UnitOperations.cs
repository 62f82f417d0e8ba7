/*
 * Parses measurement strings into a decimal number, an EnumPrefix and an EnumUnit, and rescales
 * values between prefixes. Parsing works from the right: the string is normalised, a unit whose
 * enum name is a suffix is cut off, then a prefix the same way, and the rest goes to
 * decimal.TryParse. Rescaling treats the integer value of each EnumPrefix as a power of ten and
 * multiplies by ten raised to the difference. Enum members are tried in Enum.GetValues order, and
 * the first suffix match wins.
 */
using System;
using System.Collections.Generic;

namespace PATLite.Resources.ExternalHandlers
{
    public class UnitOperations
    {

        public static Symbol ParseSymbolFromValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return Symbol.None;
            }

            // Only the first character decides; a value starting with '=' or anything else gives
            // None.
            switch(value[0])
            {
                case '>':
                    return Symbol.GreaterThan;
                case '<':
                    return Symbol.LesserThan;
                case '=':
                default:
                    return Symbol.None;
            }

        }


        public static EnumUnit ParseUnit(string unit)
        {
            if (string.IsNullOrEmpty(unit))
            {
                return EnumUnit.NaN;
            }

            // Enum.Parse throws ArgumentException for a name that is not a member and matches
            // case-sensitively, so an unknown unit raises an exception instead of returning NaN.
            object result = Enum.Parse(typeof(EnumUnit), unit);

            if (result != null)
            {
                return (EnumUnit)result;
            }
            return EnumUnit.NaN;
        }

        public static EnumUnit ParseUnitFromValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return EnumUnit.NaN;
            }

            // Members are tried in ascending order of their underlying values. When one member's
            // name is a suffix of another's, the member with the lower value is returned.
            foreach (EnumUnit en in Enum.GetValues(typeof(EnumUnit)))
            {
                if (value.EndsWith(en.ToString()))
                {
                    return en;
                }
            }
            return EnumUnit.NaN;
        }
        public static string ParseUnitFromValueString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            // A trailing % is reported before any enum name is checked.
            if (value.EndsWith("%"))
            {
                return "%";
            }
            foreach (EnumUnit en in Enum.GetValues(typeof(EnumUnit)))
            {
                if (value.EndsWith(en.ToString()))
                {
                    return en.ToString();
                }
            }
            return "";
        }

        public static EnumPrefix ParsePrefix(string prefix)
        {
            if (string.IsNullOrEmpty(prefix))
            {
                return EnumPrefix.NaN;
            }

            object result = Enum.Parse(typeof(EnumPrefix), prefix);

            if (result != null)
            {
                return (EnumPrefix)result;
            }
            return EnumPrefix.NaN;
        }
        public static EnumPrefix ParsePrefixFromValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return EnumPrefix.NaN;
            }
            value = NormaliseString(value);
            // After normalisation, the second-to-last character is read as the prefix name, which
            // assumes a one-character unit. A character that is not an EnumPrefix name makes
            // Enum.Parse throw.
            if (value.Length > 1)
            {
                char result = value[value.Length - 2];
                object prefix = Enum.Parse(typeof(EnumPrefix), result.ToString());
                if (prefix != null)
                {
                    return (EnumPrefix)prefix;
                }
            }

            return EnumPrefix.NaN;
        }

        private static string NormaliseString(string tekst)
        {
            // Removes spaces, brackets, angle brackets and percent signs, then maps both '.' and
            // ',' to the current culture's decimal separator so either is accepted. A grouped
            // value such as 1,000.5 becomes 1.000.5 under a '.' culture and then fails to parse.
            // Because '<' and '>' are removed, ParseSymbolFromValue has to see the raw string.
            return tekst
                    .Replace(" ", null)
                    .Replace("[", null)
                    .Replace("(", null)
                    .Replace("]", null)
                    .Replace(")", null)
                    .Replace("<", null)
                    .Replace(">", null)
                    .Replace("%", null)
                    .Replace('Ω', 'Ω')
                    .Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                    .Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        public static bool TryParse(string valueString, out decimal value, out EnumUnit unit, out EnumPrefix prefix)
        {
            value = new decimal();
            unit = EnumUnit.NaN;
            prefix = EnumPrefix.NaN;

            if (string.IsNullOrEmpty(valueString))
            {
                return false;
            }
            valueString = NormaliseString(valueString);
            bool isOk = false;
            foreach (EnumUnit en in Enum.GetValues(typeof(EnumUnit)))
            {
                if (valueString.EndsWith(en.ToString()))
                {
                    unit = en;
                    valueString = valueString.Remove(valueString.Length - en.ToString().Length);
                    isOk = true;
                    break;
                }
            }

            // The unit is required: when no unit name matches, the method returns false without
            // looking for a prefix.
            if (isOk)
            {
                // The prefix is optional; if none matches, prefix stays NaN and parsing continues.
                foreach (EnumPrefix en in Enum.GetValues(typeof(EnumPrefix)))
                {
                    if (valueString.EndsWith(en.ToString()))
                    {
                        prefix = en;
                        valueString = valueString.Remove(valueString.Length - en.ToString().Length);
                        isOk = true;
                        break;
                    }
                }
            }
            if (isOk)
            {
                isOk = decimal.TryParse(valueString, out value);

            }

            return isOk;
        }

        public static string ConvertString(string valueString, EnumPrefix newPrefix, string formatString, string defaultValue)
        {
            EnumPrefix prefix = EnumPrefix.NaN;
            EnumUnit unit = EnumUnit.NaN;
            decimal temp;
            bool isOk;
            isOk = TryParse(valueString, out temp, out unit, out prefix);
            if (isOk)
            {
                if (string.IsNullOrEmpty(formatString))
                {
                    formatString = "0.##";
                }
                // Scaling runs through double. For example, 2.5 with a prefix of value 3 converted
                // to one of value 0 gives 2.5 × 10^3 = 2500. It is formatted with at most two
                // decimals under the default 0.##, then followed by a space, the new prefix name
                // unless None, and the unit name.
                temp = Convert.ToDecimal(Decimal.ToDouble(temp) * Math.Pow(10, (int)prefix - (int)newPrefix));
                valueString = temp.ToString(formatString) + " ";
                if (newPrefix != EnumPrefix.None)
                {
                    valueString += newPrefix.ToString();
                }
                valueString += unit.ToString();
                return valueString;
            }
            // defaultValue is returned for any string that TryParse rejects.
            return defaultValue;
        }

        public static decimal ConvertFromTo(decimal value, EnumPrefix oldPrefix, EnumPrefix newPrefix)
        {
            // Convert.ToDecimal throws OverflowException when the power of ten is outside the
            // decimal range, and the multiplication itself can overflow decimal for large values.
            value *= Convert.ToDecimal(Math.Pow(10, (int)oldPrefix - (int)newPrefix));
            return value;
        }

        public static string ConvertFromTo(decimal value, EnumPrefix oldPrefix, EnumPrefix newPrefix, string formatString)
        {
            value *= Convert.ToDecimal(Math.Pow(10, (int)oldPrefix - (int)newPrefix));
            return value.ToString(formatString);
        }


        public static decimal ConvertFromTo(decimal value, EnumPrefix oldPrefix, EnumPrefix newPrefix, int decimalPlace)
        {
            value = Convert.ToDecimal(Decimal.ToDouble(value) * Math.Pow(10, (int)oldPrefix - (int)newPrefix));
            // AwayFromZero rounds a midpoint up in magnitude: 2.345 to two places gives 2.35,
            // where banker's rounding would give 2.34.
            return Decimal.Round(value, decimalPlace, MidpointRounding.AwayFromZero);
        }

        public static bool ParseToDefaultUnit(string valueString, out double wynik)
        {
            decimal temp;
            bool ok = ParseToDefaultUnit(valueString, out temp);
            if (ok)
            {
                wynik = Convert.ToDouble(temp);
                return true;
            }
            wynik = double.NaN;
            return false;

        }

        public static bool ParseToDefaultUnit(string valueString, out decimal wynik)
        {
            // valueString must not be null, since NormaliseString calls Replace on it.
            valueString = NormaliseString(valueString);

            // Unlike TryParse, a missing unit does not fail here. At most one unit and one prefix
            // are stripped, then the remaining number is multiplied by ten to the prefix's integer
            // value.
            foreach (EnumUnit en in Enum.GetValues(typeof(EnumUnit)))
            {
                if (valueString.EndsWith(en.ToString()))
                {
                    valueString = valueString.Remove(valueString.Length - en.ToString().Length);
                    break;
                }
            }
            EnumPrefix prefix = EnumPrefix.NaN;
            foreach (EnumPrefix en in Enum.GetValues(typeof(EnumPrefix)))
            {
                if (valueString.EndsWith(en.ToString()))
                {
                    prefix = en;
                    valueString = valueString.Remove(valueString.Length - en.ToString().Length);
                    break;
                }
            }

            valueString = valueString.TrimStart('>');

            if(decimal.TryParse(valueString,out wynik))
            {
                wynik = Convert.ToDecimal(decimal.ToDouble(wynik) * Math.Pow(10, (int)prefix));
                return true;
            }
            return false;            
        }


    }
}
