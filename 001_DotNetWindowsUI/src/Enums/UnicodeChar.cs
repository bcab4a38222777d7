namespace DotNet_Windows_UI.Enums
{
    /// <summary>
    /// Names of the special characters UnicodeHelper maps.
    /// </summary>
    public enum UnicodeChar
    {
        CelsiusDegree,
        CentigradeDegrees,
        DegreeSign,
        Infinity,
        MicroSign,
        Minutes,
        NarrowNoBreakSpace,
        OhmSign,
        PlusMinusSign,
        Seconds,
        SuperscriptTwo,
        SuperscriptThree,
        Triangles,
        Percentage
    }
}
