/*
 * Holds one captured measurement: its sampled points and raw graph, the instrument settings it was
 * taken with, trigger markers, overlay values, timestamp, an optional comment and an optional
 * quality rating. Two helpers protect callers from bad data. The quality getter never returns
 * null. The window check accepts only a delay and width that are both finite and above zero.
 */
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Maths;

namespace BRALEREX.ElneRa.Shared.Models;

public class CaptureMeasurement
{
    public double TimeValueInNS { get; set; }

    public double TemperatureInDegreeCelcius { get; set; }
    public ElneRaMath.Vector2Point[] Points { get; set; }
    public required string Graph { get; set; }

    public double Delay { get; set; }
    public double Width { get; set; }
    public required string Polarity { get; set; }
    public double Gate { get; set; }
    public int Threshold { get; set; }
    public double Gain { get; set; }

    public required string Type { get; set; }
    public double Velocity { get; set; }

    public double ApxLength { get; set; }

    public ElneRaMath.Vector2Point TriggerStart { get; set; }
    public ElneRaMath.Vector2Point TriggerEnd { get; set; }

    public string RawGraph { get; set; }

    public double OverlayThreshold { get; set; }
    public double OverlayZeroX { get; set; }
    public double OverlayStart { get; set; }
    public double OverlayStop { get; set; }
    public double OverlayFlank { get; set; }

    public DateTime Date { get; set; }

    public string? Comment { get; set; }

    public QualityRatingDto? Quality { get; set; }

    public QualityRatingDto GetQualityRatingOrUnavailable()
    {
        // A new rating with Value -1 is created on each call and is not stored, so editing it
        // leaves Quality null.
        return Quality ?? new QualityRatingDto { Value = -1 };
    }

    public bool HasValidMeasurementWindow()
    {
        // Example: Width 10 with Delay 0, NaN or infinity fails.
        return IsPositiveFinite(Delay)
            && IsPositiveFinite(Width);
    }

    private static bool IsPositiveFinite(double value)
    {
        // NaN would already fail the comparison with zero, and infinities are excluded explicitly.
        return !double.IsNaN(value)
            && !double.IsInfinity(value)
            && value > 0;
    }
}
