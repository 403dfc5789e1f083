/*
 * Groups unit symbol strings by physical quantity, with NoUnit and Binary for values that have no
 * physical unit.
 */
namespace BRALEREX.ElneRa.Offline.Helpers;

public static class Units
{
    public const string NoUnit = "N/A";
    public const string Binary = "binary";

    public static class Angle
    {
        public const string Degree = "deg";
        public const string Radian = "rad";
    }

    public static class Force
    {
        public const string KiloNewton = "kN";
    }

    public static class Length
    {
        public const string MilliMeter = "mm";
    }

    public static class Temperature
    {
        public const string Celsius = "°C";
    }

    public static class Time
    {
        public const string NanoSeconds = "ns";
    }
}
