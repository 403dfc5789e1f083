/*
 * Groups unit symbol strings as constants by physical quantity. NoUnit and Binary stand at the top
 * level for values that carry no physical unit.
 */
namespace BRALEREX.ElneRa.Components.Helpers;

public static class Units
{
    /// <summary>
    /// Being const, these strings are copied into each calling assembly when it is compiled.
    /// </summary>
    public const string NoUnit = "N/A";
    public const string Binary = "binary";

    public static class Angle
    {
        public const string Degree = "deg";
        public const string Radian = "rad";
    }

    public static class Temperature
    {
        public const string Celsius = "°C";
    }

    public static class Length
    {
        public const string MilliMeter = "mm";
    }

    public static class Force
    {
        public const string KiloNewton = "kN";
    }

    public static class Time
    {
        public const string NanoSeconds = "ns";
    }
}
