/*
 * Tracks a tuning session over successive reference readings, keeping the best candidate and
 * capping how many adjustments of each kind are planned. Observe records each reading's settings,
 * flags whether they repeat an earlier reading, and replaces Best when the reading is valid and
 * ranks higher. PlanNext should follow Observe for the same reading, since it reads that repeat
 * flag. MeetsTargets separately checks whether a reading passes every green threshold.
 */
namespace BRALEREX.ElneRa.Hardware.Quality;

internal sealed class ReferenceQualityTuningSearch
{
	/// <summary>
	/// Budgets for the three kinds of step PlanNext counts; once one is spent, the next step of
	/// that kind stops the session with its own failure reason.
	/// </summary>
	internal const int MaximumClippingAdjustments = 8;
	internal const int MaximumWindowAdjustments = 3;
	internal const int MaximumFineAdjustments = 8;

	/// <summary>
	/// Holds every input seen, valid or not, so each reading is compared against all earlier
	/// settings.
	/// </summary>
	private readonly List<ReferenceQualityTuningInput> _visited = new();
	private bool _repeatedSettings;
	private int _clippingAdjustments;
	private int _windowAdjustments;
	private int _fineAdjustments;

	public ReferenceQualityCandidate? Best { get; private set; }

	public void Observe(ReferenceQualityTuningInput input, bool placementConfirmed)
	{
		// Checked before adding the input, so a reading never matches itself.
		_repeatedSettings = _visited.Any(previous => SettingsMatch(previous, input));
		_visited.Add(input);
		var waveform = AutoSetWaveform.Analyze(input.RawGraphData, input.RangeMm);
		if (!waveform.IsValid || !HasFiniteQuality(input)) return;
		var candidate = new ReferenceQualityCandidate(input, placementConfirmed, waveform);
		// Ties keep the earlier best, because Prefer returns false when nothing separates them.
		if (Best is null || Prefer(candidate, Best)) Best = candidate;
	}

	public ReferenceQualityTuningAdjustment PlanNext(ReferenceQualityTuningInput input)
	{
		if (_repeatedSettings) return Stop(input, ReferenceQualityTuningFailure.NoUsefulAdjustment);
		var adjustment = ReferenceQualityAutoTuner.Plan(input);
		if (!adjustment.CanContinue || !adjustment.HasChanges) return adjustment;
		// Steps are classed by the current reading: clipping first, then a delay move of at least
		// 0.05 mm, else a fine step. For example, delay 10.00 to 10.04 counts as fine, and 10.00
		// to 10.05 as a window step.
		if (AutoSetWaveform.Analyze(input.RawGraphData, input.RangeMm).HasClipping)
		{
			if (_clippingAdjustments >= MaximumClippingAdjustments)
				return Stop(input, ReferenceQualityTuningFailure.SaturatedSignal);
			_clippingAdjustments++;
		}
		else if (Math.Abs(adjustment.DelayMm - input.DelayMm) >= 0.05)
		{
			if (_windowAdjustments >= MaximumWindowAdjustments)
				return Stop(input, ReferenceQualityTuningFailure.TriggerPlacementUnreachable);
			_windowAdjustments++;
		}
		else
		{
			if (_fineAdjustments >= MaximumFineAdjustments)
				return Stop(input, ReferenceQualityTuningFailure.AdjustmentLimitReached);
			_fineAdjustments++;
		}
		return adjustment;
	}

	public static bool MeetsTargets(
		ReferenceQualityTuningInput input,
		bool placementConfirmed,
		bool allowDeltaBestEffort = false)
	{
		var waveform = AutoSetWaveform.Analyze(input.RawGraphData, input.RangeMm);
		if (!placementConfirmed || !waveform.IsValid || waveform.HasClipping || !HasFiniteQuality(input)) return false;
		// The best-effort rule can pass a reading alone, but only after the placement, clipping
		// and finiteness checks above.
		if (allowDeltaBestEffort && ReferenceQualityCriteria.IsPreTriggerDeltaOnlyRuleBelowGreenThreshold(
			input.Quality,
			input.GreenThresholds)) return true;
		return input.Quality!.Value >=
			ReferenceQualityCriteria.GetCollectiveGreenThreshold(input.GreenThresholds) &&
			ReferenceQualityCriteria.GreenThresholds.Keys.All(key =>
				!ReferenceQualityCriteria.IsBelowGreenThreshold(input.Quality, key, input.GreenThresholds));
	}

	/// <summary>
	/// Ranks in strict order: physical length consistency at green, then confirmed placement, then
	/// no clipping. Among clipped readings, fewer clipped samples wins, then lower gain. Last comes
	/// overall progress, which must beat the best by more than 0.001.
	/// </summary>
	private static bool Prefer(
		ReferenceQualityCandidate candidate,
		ReferenceQualityCandidate best)
	{
		var candidatePhysical = !ReferenceQualityCriteria.IsBelowGreenThreshold(
			candidate.Input.Quality, "PhysicalLengthConsistency", candidate.Input.GreenThresholds);
		var bestPhysical = !ReferenceQualityCriteria.IsBelowGreenThreshold(
			best.Input.Quality, "PhysicalLengthConsistency", best.Input.GreenThresholds);
		if (candidatePhysical != bestPhysical) return candidatePhysical;
		if (candidate.PlacementConfirmed != best.PlacementConfirmed) return candidate.PlacementConfirmed;
		if (candidate.Waveform.HasClipping != best.Waveform.HasClipping) return !candidate.Waveform.HasClipping;
		if (candidate.Waveform.HasClipping &&
			candidate.Waveform.ClippedSampleCount != best.Waveform.ClippedSampleCount)
			return candidate.Waveform.ClippedSampleCount < best.Waveform.ClippedSampleCount;
		if (candidate.Waveform.HasClipping &&
			Math.Abs(candidate.Input.GainDb - best.Input.GainDb) >= 0.05)
			return candidate.Input.GainDb < best.Input.GainDb;
		return ReferenceQualityCriteria.GetProgress(candidate.Input.Quality, candidate.Input.GreenThresholds) >
			ReferenceQualityCriteria.GetProgress(best.Input.Quality, best.Input.GreenThresholds) + 0.001;
	}

	/// <summary>
	/// A missing or non-finite score for any green-threshold key rejects the reading.
	/// </summary>
	private static bool HasFiniteQuality(ReferenceQualityTuningInput input) =>
		MultiMaxPolarity.TryParse(input.Polarity, out _) &&
		input.Quality?.IndividualScores is not null && double.IsFinite(input.Quality.Value) &&
		ReferenceQualityCriteria.GreenThresholds.Keys.All(key =>
			input.Quality.IndividualScores.TryGetValue(key, out var score) && double.IsFinite(score));

	/// <summary>
	/// Delay, gain and gate match within 0.05, and range within 0.001. A polarity that fails to
	/// parse on either side makes the settings differ.
	/// </summary>
	private static bool SettingsMatch(ReferenceQualityTuningInput left, ReferenceQualityTuningInput right)
	{
		return Math.Abs(left.DelayMm - right.DelayMm) < 0.05 &&
			Math.Abs(left.RangeMm - right.RangeMm) < 0.001 &&
			Math.Abs(left.GainDb - right.GainDb) < 0.05 &&
			Math.Abs(left.GateMm - right.GateMm) < 0.05 &&
			left.Threshold == right.Threshold &&
			MultiMaxPolarity.TryParse(left.Polarity, out var leftPolarity) &&
			MultiMaxPolarity.TryParse(right.Polarity, out var rightPolarity) &&
			leftPolarity == rightPolarity;
	}

	/// <summary>
	/// Echoes the current settings with both flags false, so the caller gets no further step and
	/// the failure reason.
	/// </summary>
	private static ReferenceQualityTuningAdjustment Stop(
		ReferenceQualityTuningInput input,
		ReferenceQualityTuningFailure failure) => new(
		input.DelayMm, input.GainDb, input.GateMm, input.Threshold,
		false, false, failure);
}
