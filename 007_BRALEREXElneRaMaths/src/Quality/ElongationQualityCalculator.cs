/*
 * Holds the per-criterion quality scores of an elongation measurement and folds them, through
 * caller-supplied weights, into one collective score computed in the constructor. Visibility and
 * cycle-skip scores act as multipliers on the result, while the other five scores form a weighted
 * average.
 */
namespace BRALEREX.ElneRa.Maths.Quality;

public struct ElongationQualityResult
{
	public ElongationQualityResult(
	ElongationQualityWeight w,
	double preTriggerWaveHeightScore,
	double preTriggerWaveHeightDeltaScore,
	double triggerSpaceCenteringScore,
	double triggerWaveHeightScore,
	double peakFlatteningScore,
	double visibilityScore,
	double cycleSkipScore)
	{
		Weights = w;
		PreTriggerWaveHeightScore = preTriggerWaveHeightScore;
		PreTriggerWaveHeightDeltaScore = preTriggerWaveHeightDeltaScore;
		TriggerSpaceCenteringScore = triggerSpaceCenteringScore;
		TriggerWaveHeightScore = triggerWaveHeightScore;
		PeakFlatteningScore = peakFlatteningScore;
		VisibilityScore = visibilityScore;
		CycleSkipScore = cycleSkipScore;

		// A zero visibility or cycle-skip weight skips that factor; otherwise score times weight
		// multiplies the total, so a zero score there zeroes the result.
		var totalQuality = 1d;
		// Don't multiply if the weight is 0
		if (Weights.VisibilityWeight != 0)
		{
			totalQuality *= VisibilityScore * Weights.VisibilityWeight;
		}
		// Don't multiply if the weight is 0
		if (Weights.CycleSkipWeight != 0)
		{
			totalQuality *= CycleSkipScore * Weights.CycleSkipWeight;
		}
		// Weighted mean of the other five scores, scaled by that product; with default weights,
		// scores 1, 1, 1, 1, 0.5, visibility 0.8 and cycle skip 1 give 0.8 * 4.5 / 5 = 0.72. If
		// these five weights sum to zero, the division gives NaN or infinity.
		CollectiveQualityScore = totalQuality * (
			PreTriggerWaveHeightScore * Weights.PreTriggerWaveHeightWeight +
			PreTriggerWaveHeightDeltaScore * Weights.PreTriggerWaveHeightDeltaWeight +
			TriggerSpaceCenteringScore * Weights.TriggerSpaceCenteringWeight +
			TriggerWaveHeightScore * Weights.TriggerWaveHeightWeight +
			PeakFlatteningScore * Weights.PeakFlatteningWeight) / (
			Weights.PreTriggerWaveHeightWeight +
			Weights.PreTriggerWaveHeightDeltaWeight +
			Weights.TriggerSpaceCenteringWeight +
			Weights.TriggerWaveHeightWeight +
			Weights.PeakFlatteningWeight);
	}

	public ElongationQualityWeight Weights { get; set; }
	public double PreTriggerWaveHeightScore { get; set; }
	public double PreTriggerWaveHeightDeltaScore { get; set; }
	public double TriggerSpaceCenteringScore { get; set; }
	public double TriggerWaveHeightScore { get; set; }
	public double PeakFlatteningScore { get; set; }
	public double VisibilityScore { get; set; }
	public double CycleSkipScore { get; set; }
	/// <summary>
	/// Only the constructor sets this, so changing a score or Weights afterwards leaves it as it
	/// was.
	/// </summary>
	public double CollectiveQualityScore { get; set; }
}

public struct ElongationQualityWeight
{
	public const double PreTriggerWaveHeightDeltaWeightDefault = 1d;
	public const double TriggerWaveHeightWeightDefault = 1d;
	public const double PreTriggerWaveHeightWeightDefault = 1d;
	public const double TriggerSpaceCenteringWeightDefault = 1d;
	public const double PeakFlatteningWeightDefault = 1d;
	public const double VisibilityWeightDefault = 1d;
	public const double CycleSkipWeightDefault = 1d;
	/// <summary>
	/// Every weight is 1, so the five averaged scores count equally and each multiplier uses its
	/// raw score.
	/// </summary>
	public static ElongationQualityWeight Default => new()
	{
		PreTriggerWaveHeightDeltaWeight = PreTriggerWaveHeightDeltaWeightDefault,
		TriggerWaveHeightWeight = TriggerWaveHeightWeightDefault,
		PreTriggerWaveHeightWeight = PreTriggerWaveHeightWeightDefault,
		TriggerSpaceCenteringWeight = TriggerSpaceCenteringWeightDefault,
		PeakFlatteningWeight = PeakFlatteningWeightDefault,
		VisibilityWeight = VisibilityWeightDefault,
		CycleSkipWeight = CycleSkipWeightDefault
	};
	public double PreTriggerWaveHeightDeltaWeight { get; set; }
	public double TriggerWaveHeightWeight { get; set; }
	public double PreTriggerWaveHeightWeight { get; set; }
	public double TriggerSpaceCenteringWeight { get; set; }
	public double PeakFlatteningWeight { get; set; }
	public double VisibilityWeight { get; set; }
	public double CycleSkipWeight { get; set; }
}
