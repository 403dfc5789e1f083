namespace BRALEREX.ElneRa.Hardware;

/// <summary>
/// Discrete telemetry sample storing the payload value and its arrival timestamp.
/// </summary>
/// <param name="RecordedAt">Timestamp of the reading.</param>
/// <param name="Value">Raw unit value.</param>
public readonly record struct MultiMaxTemperatureSample(DateTimeOffset RecordedAt, double Value);
