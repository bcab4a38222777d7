/*
 * Maps UnicodeChar names to single characters for unit and symbol display. GetUnicodeChar returns
 * '\0' for a name with no entry instead of throwing.
 */
using System.Collections.Generic;
using DotNet_Windows_UI.Enums;

namespace DotNet_Windows_UI.Common
{
    /// <summary>
    /// Unicode helper.
    /// </summary>
    public static class UnicodeHelper
    {
        /// <summary>
        /// CelsiusDegree and CentigradeDegrees share one character. NarrowNoBreakSpace is the
        /// separator that SIUnitHelper puts between a number and its unit.
        /// </summary>
        private static readonly Dictionary<UnicodeChar, char> _symbols =
            new Dictionary<UnicodeChar, char>
            {
                {UnicodeChar.CelsiusDegree, '℃'},
                {UnicodeChar.CentigradeDegrees, '℃'},
                {UnicodeChar.DegreeSign, '°'},
                {UnicodeChar.Infinity, '∞'},   // ∞  positive infinity
                {UnicodeChar.MicroSign, 'µ'}, // U+00B5  decimal=181 HTML Entity &#181;
                {UnicodeChar.Minutes, '′'},
                {UnicodeChar.NarrowNoBreakSpace, '\u202f'},
                {UnicodeChar.OhmSign, 'Ω'},
                {UnicodeChar.PlusMinusSign, '±'},
                {UnicodeChar.Seconds, '″'},
                {UnicodeChar.SuperscriptTwo, '²'},
                {UnicodeChar.SuperscriptThree, '³'},
                {UnicodeChar.Triangles, '▲'},
                {UnicodeChar.Percentage, '%' }
            };

        public static char GetUnicodeChar(UnicodeChar requiredChar)
        {
            char symbols;
            if (!_symbols.TryGetValue(requiredChar, out symbols))
            {
                // A '\0' result still converts to a one-character string, so a caller checking
                // string length will not see it as empty.
                symbols = '\0';
            }

            return symbols;
        }
    }
}
