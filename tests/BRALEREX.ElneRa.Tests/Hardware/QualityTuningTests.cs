using BRALEREX.ElneRa.Hardware.Quality;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Maths;
using BRALEREX.ElneRa.Shared.ViewModels;

namespace BRALEREX.ElneRa.Tests.Hardware;

public class QualityTuningTests
{
    // One 250-sample frame of a two-bucket range: every sample lies inside the range.
    private static readonly double RangeMm = ElneRaMath.GetRangeCeiling(15.0);

    /// <summary>
    /// Positive polarity around the 128 baseline: a pre-trigger wave at samples 100-110 (height
    /// 40) and a trigger wave at 150-160 (height <paramref name="triggerHeight"/>).
    /// </summary>
    private static byte[] Wave(int triggerHeight)
    {
        var wave = Enumerable.Repeat((byte)120, 250).ToArray();
        for (var i = 100; i <= 110; i++) wave[i] = 168;
        for (var i = 150; i <= 160; i++) wave[i] = (byte)Math.Min(255, 128 + triggerHeight);
        return wave;
    }

    private static ReferenceQualityTuningInput Input(byte[] wave, double placementScore) => new(
        wave,
        DelayMm: 100,
        RangeMm,
        GainDb: 20,
        GateMm: 95,
        Threshold: 10,
        Polarity: "POSITIVE",
        OverlayStart: 0,
        OverlayThreshold: 188,
        new QualityRatingDto
        {
            Value = 0.5,
            IndividualScores = new Dictionary<string, double>
            {
                [ReferenceQualityCriteria.TriggerPlacementInWaveWindow] = placementScore
            }
        },
        ReferenceQualityCriteria.GreenThresholds,
        MultiMaxMode.Reference);

    [Fact]
    public void Misplaced_trigger_moves_the_delay_so_the_trigger_peak_lands_at_thirty_percent_of_the_window()
    {
        var adjustment = ReferenceQualityAutoTuner.Plan(Input(Wave(90), placementScore: 0));

        // Peak at sample 155, target 249 * 0.3 = 74.7: the delay moves by 80.3 samples.
        var expected = Math.Round(100 + (155 - 74.7) * RangeMm / 249, 1, MidpointRounding.AwayFromZero);
        Assert.True(adjustment.CanContinue);
        Assert.True(adjustment.HasChanges);
        Assert.Equal(expected, adjustment.DelayMm);
        Assert.Equal(20, adjustment.GainDb);
        Assert.Equal(ReferenceQualityTuningFailure.None, adjustment.Failure);
    }

    [Fact]
    public void Echoes_on_a_quiet_line_exactly_at_the_baseline_are_found_as_separate_waves()
    {
        var wave = Wave(90).Select(sample => sample == 120 ? (byte)128 : sample).ToArray();

        var adjustment = ReferenceQualityAutoTuner.Plan(Input(wave, placementScore: 0));

        // The trigger wave is found on its own, peak at sample 155, as on a line below the baseline.
        var expected = Math.Round(100 + (155 - 74.7) * RangeMm / 249, 1, MidpointRounding.AwayFromZero);
        Assert.Equal(ReferenceQualityTuningFailure.None, adjustment.Failure);
        Assert.Equal(expected, adjustment.DelayMm);
    }

    [Fact]
    public void Clipped_wave_lowers_the_gain_two_decibels_and_scales_the_threshold_with_it()
    {
        var adjustment = ReferenceQualityAutoTuner.Plan(Input(Wave(127), placementScore: 1));

        // Overlay threshold 188 is 60 above the baseline; scaled by 10^(-2/20) it is 47.7,
        // which is threshold setting 8 at 5.875 display units a step.
        Assert.Equal(18, adjustment.GainDb);
        Assert.Equal(8, adjustment.Threshold);
        Assert.Equal(100, adjustment.DelayMm);
        Assert.True(adjustment.CanContinue);
    }

    [Fact]
    public void Wave_without_a_trigger_wave_stops_as_weak_signal()
    {
        // Below the baseline throughout: no positive wave to trigger on.
        var adjustment = ReferenceQualityAutoTuner.Plan(Input(Enumerable.Repeat((byte)120, 250).ToArray(), placementScore: 0));

        Assert.False(adjustment.CanContinue);
        Assert.Equal(ReferenceQualityTuningFailure.WeakSignal, adjustment.Failure);
    }

    [Theory]
    [InlineData(3.0, 0.0, -1)]      // narrow auto-set result: widened to the minimum range
    [InlineData(12.0, 20.0, 20.0)]  // never narrower than the range set before
    [InlineData(30.0, 20.0, 30.0)]
    [InlineData(0.0, 20.0, 0.0)]    // a failed auto-set result is passed through
    public void Advanced_auto_set_range_only_widens_the_window(double autoSet, double before, double expected)
    {
        var range = AdvancedAutoSetRange.Resolve(autoSet, before);

        Assert.Equal(expected < 0 ? AdvancedAutoSetRange.MinimumRangeMm : expected, range);
    }
}
