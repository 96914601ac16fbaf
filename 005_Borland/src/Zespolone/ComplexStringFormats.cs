/*
 * Chooses the text layout TComplex.ToString produces: an i-sign form or a parenthesised
 * real,imaginary pair.
 */
namespace Zespolone
{
    public enum ComplexStringFormats : byte
    {
        csfI = 0,
        csfNawiasy = 1
    }
}
