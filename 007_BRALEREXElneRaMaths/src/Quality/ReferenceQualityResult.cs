namespace BRALEREX.ElneRa.Maths.Quality;

/// <summary>
/// Scores of a reference waveform, each 0 to 1, and their weighted mean.
/// </summary>
public readonly record struct ReferenceQualityResult(
	ReferenceQualityWeight Weights,
	double PreTriggerWaveHeight,
	double PreTriggerWaveHeightDelta,
	double TriggerSpaceCentering,
	double TriggerWaveHeight,
	double PeakFlattening,
	double TriggerPlacementInWaveWindow,
	double PhysicalLengthConsistency)
{
	// If all weights add up to 0, the division gives NaN and no exception, as for elongation.
	public double CollectiveQualityScore => (
		PreTriggerWaveHeight * Weights.PreTriggerWaveHeightWeight +
		PreTriggerWaveHeightDelta * Weights.PreTriggerWaveHeightDeltaWeight +
		TriggerSpaceCentering * Weights.TriggerSpaceCenteringWeight +
		TriggerWaveHeight * Weights.TriggerWaveHeightWeight +
		PeakFlattening * Weights.PeakFlatteningWeight +
		TriggerPlacementInWaveWindow * Weights.TriggerPlacementInWaveWindowWeight +
		PhysicalLengthConsistency * Weights.PhysicalLengthConsistencyWeight) / (
		Weights.PreTriggerWaveHeightWeight +
		Weights.PreTriggerWaveHeightDeltaWeight +
		Weights.TriggerSpaceCenteringWeight +
		Weights.TriggerWaveHeightWeight +
		Weights.PeakFlatteningWeight +
		Weights.TriggerPlacementInWaveWindowWeight +
		Weights.PhysicalLengthConsistencyWeight);
}

public struct ReferenceQualityWeight
{
	/// <summary>
	/// All weights default to 1, so the collective score is a plain average.
	/// </summary>
	public static ReferenceQualityWeight Default => new()
	{
		PreTriggerWaveHeightWeight = 1d,
		PreTriggerWaveHeightDeltaWeight = 1d,
		TriggerSpaceCenteringWeight = 1d,
		TriggerWaveHeightWeight = 1d,
		PeakFlatteningWeight = 1d,
		TriggerPlacementInWaveWindowWeight = 1d,
		PhysicalLengthConsistencyWeight = 1d
	};
	public double PreTriggerWaveHeightWeight { get; set; }
	public double PreTriggerWaveHeightDeltaWeight { get; set; }
	public double TriggerSpaceCenteringWeight { get; set; }
	public double TriggerWaveHeightWeight { get; set; }
	public double PeakFlatteningWeight { get; set; }
	public double TriggerPlacementInWaveWindowWeight { get; set; }
	public double PhysicalLengthConsistencyWeight { get; set; }
}
