/*
 * Fills a MultiMax hardware view model with fixed sample values and builds a synthetic waveform,
 * so the view can be exercised without a device. GenerateDebugWave decodes an embedded base64
 * sample, scales it around the midline 128 by gain, inverts it for negative polarity and shifts it
 * by threshold. ElneRaMath.CalculateWaveForm then turns the samples into graph points.
 * CreateDebugTriggerPoint finds where the graph first crosses the threshold after the gate,
 * falling back to the peak. AxisXToOverlayUnit maps axis positions into overlay units.
 * UpdateDebuggingGraphData reads Delay, Range, Gate1, Thresh1, Polarity and Gain, so those should
 * be set first, for example by SetDebuggingData.
 */
using Hardware.Attributes;
using BRALEREX.ElneRa.Hardware.Quality;
using BRALEREX.ElneRa.Hardware.ViewModels;
using BRALEREX.ElneRa.Maths;
using BRALEREX.ElneRa.Shared.Helpers;
using BRALEREX.ElneRa.Shared.ViewModels;
using System.Linq.Expressions;

namespace Hardware.Extensions;

public static class MultimaxHardwareViewModelExtensions
{
    /// <summary>
    /// Caps the synthetic wave length. A shorter decoded source yields fewer samples.
    /// </summary>
    private const int DebugWaveSampleCount = 250;
    private const double DebugDefaultDelay = 152.8;
    private const double DebugDefaultRange = 7.772;
    private const double DebugDefaultGate = 144.4;
    private const double DebugDefaultThreshold = 8;
    /// <summary>
    /// Converts a threshold into a Y offset from 128. A threshold of 8 gives 47, so the trigger
    /// sits at 175 for positive polarity.
    /// </summary>
    private const double DebugThresholdDisplayScale = 5.875;
    private const double DebugReferenceDelay = 151.35;
    private const double DebugReferenceRange = 7.772;
    private const double DebugReferenceGate = 143.15;
    private const double DebugReferenceThreshold = 10;
    private const string DebugBase64Graph =
        "gYCBgoSGh4iIiIaCe3NqYl1cX2h0hZmsvcjMx7upknhdRTEjHR0lNUtlgZ+70uPu8evcxqyQc1lCMSYiJS06S19ziJurt77BwLmvopOEdmphW1hZXGJqc3yFjZOXmZmWko2GgHl1cW9vcXN3e3+ChoiKiomIhoSBf3x6eXl5e31/gIOEhYWGhYWEgoB/fn18fHx8fX5/gIGCg4KCgYB/fnx8e3t7fH1/gYOFh4iJioqIh4SCgH16eHd2dnd4eXt9f4GEhYaHiIeGhYOCgH58fHt7fH1+f4GCg4SEhISDgYB+fXx7fHx8fX5+f4CBgoKDg4ODgoKBgICAfw==";

    /// <summary>
    /// Sets no graph data. UpdateDebuggingGraphData builds that from the values set here.
    /// </summary>
    public static void SetDebuggingData(this MultiMaxHardwareViewModel viewModel)
    {
        viewModel.MeasuredTimeInNS = 26250.4;
        viewModel.Delay = DebugDefaultDelay;
        viewModel.Gain = 59.8;
        viewModel.ApproxLen = 152;
        viewModel.Gate1 = DebugDefaultGate;
        viewModel.Polarity = "POSITIVE";
        viewModel.Thresh1 = (int)DebugDefaultThreshold;
        viewModel.Range = DebugDefaultRange;
        viewModel.Temp = 23.6;
        viewModel.CalculatedLength = 154.68835712;
        viewModel.CalculatedLengthTemp = 23.6;
        viewModel.About = "Debugging mode";
        viewModel.Stress = 0.274;
        viewModel.Rev = "Debug";
        viewModel.SensorOffsetLengthMm = 0;
        viewModel.SN = "Debug";
        viewModel.CalculatedPretensionForce = 0;
        viewModel.ZeroX = 154.64203244979922;
        viewModel.Callen = 76.2;
        viewModel.CalMode = "FIXED";
        viewModel.CalVelo = 5892.8;
        viewModel.CalZero = 0;
        viewModel.Digitizer = "4X";
        viewModel.Material = "GR.10.9";
        viewModel.MeasurementIsValid = true;
        viewModel.PVolt = "100";
        viewModel.PWidth = "THIN";
        viewModel.Quantity = "TIME ";
        viewModel.TempCoef = 102.6;
        viewModel.Units = "MM HR";
        viewModel.Velocity = 5892.8;
        viewModel.ForceChange(() => viewModel.Temp);
    }

    public static void UpdateDebuggingGraphData(this MultiMaxHardwareViewModel viewModel)
    {
        // Non-positive delay, range or gate fall back to the debug defaults, so a zeroed model
        // still renders. The threshold is not defaulted; it is clamped later.
        var delay = viewModel.Delay > 0 ? viewModel.Delay : DebugDefaultDelay;
        var range = viewModel.Range > 0 ? viewModel.Range : DebugDefaultRange;
        var gate = viewModel.Gate1 > 0 ? viewModel.Gate1 : DebugDefaultGate;
        var threshold = viewModel.Thresh1;
        var polarityIsNegative = IsNegativePolarity(viewModel.Polarity);
        var rawWaveData = GenerateDebugWave(viewModel.Gain, threshold, polarityIsNegative);
        var graph = ElneRaMath.CalculateWaveForm(rawWaveData, delay, range, 0d).Select(p =>
            new ElneRaMath.Vector2Point(p.X, p.Y)).ToArray();

        viewModel.RawGraphData = rawWaveData;
        viewModel.GraphBase64 = MultiMaxHelpers.ConvertGraphWaveToBase64(rawWaveData);
        viewModel.GraphData = graph;
        viewModel.TriggerPoint = CreateDebugTriggerPoint(gate, threshold, polarityIsNegative, graph);
        viewModel.ZeroX = gate;
        viewModel.OverlayThreshold = threshold;
        // Overlay stop sits 58% and flank sits 34% of the range past the gate. With a range of
        // 7.772 these are gate+4.508 and gate+2.642.
        viewModel.OverlayStart = AxisXToOverlayUnit(gate, delay, range);
        viewModel.OverlayStop = AxisXToOverlayUnit(gate + range * 0.58, delay, range);
        viewModel.OverlayFlank = AxisXToOverlayUnit(gate + range * 0.34, delay, range);
        viewModel.OverlayZeroX = AxisXToOverlayUnit(gate, delay, range);
        viewModel.MeasurementIsValid = true;
    }

    /// <summary>
    /// Built only from constants, independent of any view model, except that MeasuredAt takes the
    /// current UTC time on each call.
    /// </summary>
    public static MultiMaxReferenceViewModel CreateDebuggingReferenceData()
    {
        var rawWaveData = GenerateDebugWave(48, DebugReferenceThreshold, polarityIsNegative: false);
        var graph = ElneRaMath.CalculateWaveForm(rawWaveData, DebugReferenceDelay, DebugReferenceRange, 0d).Select(p =>
            new ElneRaMath.Vector2Point(p.X, p.Y)).ToArray();

        return new MultiMaxReferenceViewModel
        {
            Id = "debug-reference",
            CalculatedLength = 154.42,
            Temperature = 20,
            MeasuredAt = DateTimeOffset.UtcNow,
            Graph = graph,
            Trigger = CreateDebugTriggerPoint(DebugReferenceGate, DebugReferenceThreshold, false, graph)
        };
    }

    private static byte[] GenerateDebugWave(double gain, double threshold, bool polarityIsNegative)
    {
        var sourceWave = MultiMaxHelpers.ConvertBase64ToWaves(DebugBase64Graph);
        var sampleCount = Math.Min(DebugWaveSampleCount, sourceWave.Length);
        var output = new byte[sampleCount];
        // Gain 59.8 gives amplitude 1 and gain 30 gives about 0.50. Gain 120 would give about 2.0
        // but is clamped to 1.8. Zero or negative gain uses 1.
        var amplitude = Math.Clamp(gain <= 0 ? 1 : gain / 59.8, 0.35, 1.8);
        // The threshold is clamped to 0–60, reduced by 8 and scaled by 0.45. Threshold 10 gives
        // +0.9, threshold 0 gives −3.6 and threshold 60 gives +23.4.
        var thresholdOffset = (Math.Clamp(threshold, 0, 60) - DebugDefaultThreshold) * 0.45;

        for (var i = 0; i < sampleCount; i++)
        {
            var deviationFromCenter = (sourceWave[i] - 128) * amplitude;
            if (polarityIsNegative)
            {
                deviationFromCenter = -deviationFromCenter;
            }

            // Example with a sample of 200, amplitude 1.5 and offset 0.9: 128+108+0.9 = 236.9,
            // stored as 237. With negative polarity it becomes 128−108+0.9 = 20.9, stored as 21.
            var value = 128 + deviationFromCenter + thresholdOffset;
            output[i] = (byte)Math.Clamp((int)Math.Round(value), 0, 255);
        }

        return output;
    }

    private static ElneRaMath.Vector2Point[] CreateDebugTriggerPoint(
        double gate,
        double threshold,
        bool polarityIsNegative,
        ElneRaMath.Vector2Point[] graph)
    {
        // The threshold-based Y is clamped to 0–120 before being added to or subtracted from 128.
        // The reference threshold of 10 gives 58.75, placing the trigger at 186.75. The result
        // holds two points: the marker at the gate, then the hit.
        var thresholdY = Math.Clamp(threshold * DebugThresholdDisplayScale, 0, 120);
        var triggerY = polarityIsNegative ? 128 - thresholdY : 128 + thresholdY;
        var triggerX = gate;
        var hit = FindTriggerHit(triggerX, triggerY, polarityIsNegative, graph);

        return
        [
            new ElneRaMath.Vector2Point(triggerX, triggerY),
            hit
        ];
    }

    private static ElneRaMath.Vector2Point FindTriggerHit(
        double gate,
        double triggerY,
        bool polarityIsNegative,
        ElneRaMath.Vector2Point[] graph)
    {
        // With no graph, or no point at or past the gate, the marker itself is returned as the
        // hit.
        if (graph == null || graph.Length == 0)
        {
            return new ElneRaMath.Vector2Point(gate, triggerY);
        }

        var startIndex = Array.FindIndex(graph, p => p.X >= gate);
        if (startIndex < 0)
        {
            return new ElneRaMath.Vector2Point(gate, triggerY);
        }

        var previous = graph[startIndex];
        // Scans successive point pairs starting from the first point at or past the gate. Positive
        // polarity looks for a rising crossing and negative polarity for a falling one. The first
        // crossing found is interpolated and returned.
        for (var i = startIndex + 1; i < graph.Length; i++)
        {
            var current = graph[i];
            var crossed = polarityIsNegative
                ? previous.Y > triggerY && current.Y <= triggerY
                : previous.Y < triggerY && current.Y >= triggerY;

            if (crossed)
            {
                return InterpolateThresholdHit(previous, current, triggerY);
            }

            previous = current;
        }

        // Static/debug fallback: use the strongest point after the gate so the
        // preview still shows where the synthetic echo is.
        var peak = graph[startIndex];
        for (var i = startIndex + 1; i < graph.Length; i++)
        {
            var current = graph[i];
            // A strict comparison keeps the earliest of several equal peaks.
            var isStronger = polarityIsNegative ? current.Y < peak.Y : current.Y > peak.Y;
            if (isStronger)
            {
                peak = current;
            }
        }

        return new ElneRaMath.Vector2Point(peak.X, peak.Y);
    }

    private static ElneRaMath.Vector2Point InterpolateThresholdHit(
        ElneRaMath.Vector2Point previous,
        ElneRaMath.Vector2Point current,
        double triggerY)
    {
        var deltaY = current.Y - previous.Y;
        // Guards the division below against a flat segment.
        if (Math.Abs(deltaY) < double.Epsilon)
        {
            return new ElneRaMath.Vector2Point(current.X, triggerY);
        }

        // Example: previous (10,100), current (11,200) and trigger Y 175 give a ratio of 0.75, so
        // the hit is at x = 10.75.
        var ratio = (triggerY - previous.Y) / deltaY;
        var x = previous.X + (current.X - previous.X) * ratio;

        return new ElneRaMath.Vector2Point(x, triggerY);
    }

    private static double AxisXToOverlayUnit(double x, double delay, double range)
    {
        // Positions are measured from delay, with 97% of the range ceiling spanning 250 units, so
        // x = delay maps to 0. For instance, if the ceiling were 10, then delay+9.7 would map to
        // 250. A non-positive range uses the debug default.
        var visibleRange = ElneRaMath.GetRangeCeiling(range > 0 ? range : DebugDefaultRange);
        return (x - delay) / (visibleRange * 0.97) * 250.0;
    }

    private static bool IsNegativePolarity(string? polarity)
    {
        // Only a successful parse yielding false counts as negative. A null or unparsable polarity
        // is treated as positive.
        return MultiMaxPolarity.TryParse(polarity, out var parsed) && !parsed;
    }
}
