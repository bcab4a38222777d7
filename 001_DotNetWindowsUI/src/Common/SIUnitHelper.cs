/*
 * Builds display text for SI units from two lookup tables: one gives each SIUnitPrefix its symbol,
 * the other gives each SIUnitQuantity its unit symbol. The non-ASCII symbols come from
 * UnicodeHelper when the tables are first built. GetSIUnitDisplayText joins an optional prefix
 * symbol to the unit symbol. When asked, it also puts a narrow no-break space in front so the
 * result can follow a number directly. Celsius and degrees, minutes and seconds of arc get no
 * space, since they are written against the number. Lookups that find no entry give an empty
 * string rather than throwing.
 */
using System.Collections.Generic;
using DotNet_Windows_UI.Enums;

namespace DotNet_Windows_UI.Common
{
    /// <summary>
    /// SI unit helper.
    /// </summary>
    public static class SIUnitHelper
    {
        /// <summary>
        /// Power of ten for each prefix: Kilo maps to +3, a factor of 10^3 = 1000, and Micro maps
        /// to -6, a factor of 0.000001. Steps are three apart except between Kilo and Milli, where
        /// Hecto, Deca, Deci and Centi fill in single powers.
        /// </summary>
        private static readonly Dictionary<SIUnitPrefix, int> _prefixFactorPowers =
            new Dictionary<SIUnitPrefix, int>
            {
                {SIUnitPrefix.Yotta,  +24},
                {SIUnitPrefix.Zetta,  +21},
                {SIUnitPrefix.Exa,    +18},
                {SIUnitPrefix.Peta,   +15},
                {SIUnitPrefix.Tera,   +12},
                {SIUnitPrefix.Giga,    +9},
                {SIUnitPrefix.Mega,    +6},
                {SIUnitPrefix.Kilo,    +3},
                {SIUnitPrefix.Hecto,   +2},
                {SIUnitPrefix.Deca,    +1},
                {SIUnitPrefix.Deci,    -1},
                {SIUnitPrefix.Centi,   -2},
                {SIUnitPrefix.Milli,   -3},
                {SIUnitPrefix.Micro,   -6},
                {SIUnitPrefix.Nano,    -9},
                {SIUnitPrefix.Pico,   -12},
                {SIUnitPrefix.Femto,  -15},
                {SIUnitPrefix.Atto,   -18},
                {SIUnitPrefix.Zepto,  -21},
                {SIUnitPrefix.Yocto,  -24},
            };

        /// <summary>
        /// Symbol written before a unit for each of the 20 prefixes. Case matters: "M" (Mega)
        /// differs from "m" (Milli), and the same holds for "P"/"p", "Z"/"z" and "Y"/"y". Deca is
        /// the one two-letter symbol, "da", and Micro uses the micro sign from UnicodeHelper.
        /// </summary>
        private static readonly Dictionary<SIUnitPrefix, string> _prefixes =
            new Dictionary<SIUnitPrefix, string>
            {
                {SIUnitPrefix.Yotta, "Y"},
                {SIUnitPrefix.Zetta, "Z"},
                {SIUnitPrefix.Exa, "E"},
                {SIUnitPrefix.Peta, "P"},
                {SIUnitPrefix.Tera, "T"},
                {SIUnitPrefix.Giga, "G"},
                {SIUnitPrefix.Mega, "M"},
                {SIUnitPrefix.Kilo, "k"},
                {SIUnitPrefix.Hecto, "h"},
                {SIUnitPrefix.Deca, "da"},
                {SIUnitPrefix.Deci, "d"},
                {SIUnitPrefix.Centi, "c"},
                {SIUnitPrefix.Milli, "m"},
                {SIUnitPrefix.Micro, UnicodeHelper.GetUnicodeChar(UnicodeChar.MicroSign).ToString()},
                {SIUnitPrefix.Nano, "n"},
                {SIUnitPrefix.Pico, "p"},
                {SIUnitPrefix.Femto, "f"},
                {SIUnitPrefix.Atto, "a"},
                {SIUnitPrefix.Zepto, "z"},
                {SIUnitPrefix.Yocto, "y"}
            };

        /// <summary>
        /// Some symbols are shared ("t" for MetricTon and Tonne), and "a", "d" and "h" also match
        /// the Atto, Deci and Hecto prefixes. A symbol string cannot be mapped back to one
        /// quantity.
        /// </summary>
        private static readonly Dictionary<SIUnitQuantity, string> _symbols =
            new Dictionary<SIUnitQuantity, string>
            {
                {SIUnitQuantity.Ampere, "A"},
                {SIUnitQuantity.Area, "a"},
                {SIUnitQuantity.AstronomicalUnit, "au"},
                {SIUnitQuantity.Bel, "Bel"},
                {SIUnitQuantity.Becquerel, "Bq"},
                {SIUnitQuantity.Candela, "cd"},
                {SIUnitQuantity.Coulomb, "C"},
                {SIUnitQuantity.Decibel, "dB"},
                {SIUnitQuantity.DegreeCelsius, UnicodeHelper.GetUnicodeChar(UnicodeChar.CelsiusDegree).ToString()},
                {SIUnitQuantity.Farad, "F"},
                {SIUnitQuantity.Gray, "Gy"},
                {SIUnitQuantity.Hectare, "ha"},
                {SIUnitQuantity.Hertz, "Hz"},
                {SIUnitQuantity.Henry, "H"},
                {SIUnitQuantity.Joule, "J"},
                {SIUnitQuantity.Katal, "kat"},
                {SIUnitQuantity.Kelvin, "K"},
                {SIUnitQuantity.Kilogram, "kg"},
                {SIUnitQuantity.Liter, "L"}, // either capital or lower case l is allowed
                {SIUnitQuantity.Litre, "l"}, // but it must be consistent in the same document
                {SIUnitQuantity.Lumen, "lm"},
                {SIUnitQuantity.Lux, "lx"},
                {SIUnitQuantity.Newton, "N"},
                {SIUnitQuantity.Metre, "m"},
                {SIUnitQuantity.MetricTon, "t"},
                {SIUnitQuantity.Mole, "mol"},
                {SIUnitQuantity.Neper, "Np"},
                {SIUnitQuantity.Ohm, UnicodeHelper.GetUnicodeChar(UnicodeChar.OhmSign).ToString()},
                {SIUnitQuantity.Pascal, "Pa"},
                {SIUnitQuantity.PlaneAngleDegree, UnicodeHelper.GetUnicodeChar(UnicodeChar.DegreeSign).ToString()},
                {SIUnitQuantity.PlaneAngleMinute, UnicodeHelper.GetUnicodeChar(UnicodeChar.Minutes).ToString()},
                {SIUnitQuantity.PlaneAngleSecond, UnicodeHelper.GetUnicodeChar(UnicodeChar.Seconds).ToString()},
                {SIUnitQuantity.Radian, "rad"},
                {SIUnitQuantity.Siemens, "S"},
                {SIUnitQuantity.Sievert, "Sv"},
                {SIUnitQuantity.Steradian, "sr"},
                {SIUnitQuantity.Tesla, "T"},
                {SIUnitQuantity.TimeDay, "d"},
                {SIUnitQuantity.TimeHour, "h"},
                {SIUnitQuantity.TimeMinute, "min"},
                {SIUnitQuantity.TimeSecond, "s"},
                {SIUnitQuantity.Tonne, "t"},
                {SIUnitQuantity.Watt, "W"},
                {SIUnitQuantity.Weber, "Wb"},
                {SIUnitQuantity.Volt, "V"},
            };

        /// <summary>
        /// Prefixes are numbered in ascending order of size, from Yocto = 0 up to Yotta = 19. These
        /// numbers are not powers of ten; the powers come from _prefixFactorPowers.
        /// </summary>
        public enum SIUnitPrefix
        {
            Yocto = 0,
            Zepto = 1,
            Atto = 2,
            Femto = 3,
            Pico = 4,
            Nano = 5,
            Micro = 6,
            Milli = 7,
            Centi = 8,
            Deci = 9,
            Deca = 10,
            Hecto = 11,
            Kilo = 12,
            Mega = 13,
            Giga = 14,
            Tera = 15,
            Peta = 16,
            Exa = 17,
            Zetta = 18,
            Yotta = 19
        }

        /// <summary>
        /// Every member from Ampere = 0 to Weber = 44 has an entry in _symbols, so GetSIUnitSymbol
        /// gives an empty string only for a number cast outside that range.
        /// </summary>
        public enum SIUnitQuantity
        {
            Ampere = 0,
            Area = 1,
            AstronomicalUnit = 2,
            Becquerel = 3,
            Bel = 4,
            Candela = 5,
            Coulomb = 6,
            Decibel = 7,
            DegreeCelsius = 8,
            Farad = 9,
            Gray = 10,
            Hectare = 11,
            Henry = 12,
            Hertz = 13,
            Joule = 14,
            Katal = 15,
            Kelvin = 16,
            Kilogram = 17,
            Liter = 18,
            Litre = 19,
            Lumen = 20,
            Lux = 21,
            Newton = 22,
            Metre = 23,
            MetricTon = 24,
            Mole = 25,
            Neper = 26,
            Ohm = 27,
            Pascal = 28,
            PlaneAngleDegree = 29,
            PlaneAngleMinute = 30,
            PlaneAngleSecond = 31,
            Radian = 32,
            TimeDay = 33,
            TimeHour = 34,
            TimeMinute = 35,
            TimeSecond = 36,
            Siemens = 37,
            Sievert = 38,
            Steradian = 39,
            Tesla = 40,
            Tonne = 41,
            Volt = 42,
            Watt = 43,
            Weber = 44,
        }

        /// <summary>
        /// Returns the table symbol for the prefix. A value missing from _prefixes, which can only
        /// be a number cast outside 0..19, gives an empty string.
        /// </summary>
        public static string GetSIPrefixSymbol(SIUnitPrefix prefix)
        {
            string symbol;
            if (!_prefixes.TryGetValue(prefix, out symbol))
            {
                symbol = string.Empty;
            }

            return symbol;
        }

        /// <summary>
        /// The result is the prefix symbol plus the unit symbol, optionally preceded by a narrow
        /// no-break space. Example: (Kilo, Metre, true) gives the space followed by "km", while
        /// (null, DegreeCelsius, true) gives the Celsius sign with no space. When the quantity has
        /// no symbol, the empty string is returned and the prefix is never added on its own.
        /// </summary>
        public static string GetSIUnitDisplayText(SIUnitPrefix? prefix, SIUnitQuantity quantity, bool includeSpaceWhereRequired)
        {
            var symbol = GetSIUnitSymbol(quantity);
            if (symbol.Length > 0)
            {
                // A null prefix, or one missing from the table, leaves the bare unit symbol.
                // Kilogram's symbol already holds its k, so a prefix here stacks: Milli with
                // Kilogram gives "mkg".
                if (prefix.HasValue && _prefixes.TryGetValue(prefix.Value, out var prefixSI))
                {
                    symbol = prefixSI + symbol;
                }

                if (includeSpaceWhereRequired && SIUnitQuantityRequiresSpace(quantity))
                {
                    // The space goes in front of the prefix too, so it separates the number from
                    // the whole unit; the + concatenation turns the char into text.
                    symbol = UnicodeHelper.GetUnicodeChar(UnicodeChar.NarrowNoBreakSpace) + symbol;
                }
            }

            return symbol;
        }

        /// <summary>
        /// Returns false only for Celsius and for the degree, minute and second of arc, which are
        /// written directly after the number. Every other quantity gets the space.
        /// </summary>
        private static bool SIUnitQuantityRequiresSpace(SIUnitQuantity quantity)
        {
            switch (quantity)
            {
                case SIUnitQuantity.DegreeCelsius:
                case SIUnitQuantity.PlaneAngleDegree:
                case SIUnitQuantity.PlaneAngleMinute:
                case SIUnitQuantity.PlaneAngleSecond:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Same lookup as GetSIPrefixSymbol, but for units: it gives an empty string when the
        /// quantity is not in _symbols.
        /// </summary>
        public static string GetSIUnitSymbol(SIUnitQuantity quantity)
        {
            string unitSymbol;
            if (_symbols.TryGetValue(quantity, out unitSymbol))
            {
                return unitSymbol;
            }

            return string.Empty;
        }
    }
}
