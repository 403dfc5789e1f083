/*
 * Scores synthetic reference graphs with QualityFactor.CalculateReference. A graph with amplitude
 * 100 stays within the byte range, while amplitude 160 is clipped at both ends. Comparing the two
 * shows the lower scores for peak flattening, trigger height and length consistency. A threshold
 * that no wave reaches is rejected.
 */
using BRALEREX.ElneRa.Maths.Quality;

namespace BRALEREX.ElneRa.Tests.Maths;

public class QualityFactorTests
{
    private const double RangeMm = 7.703;

    /// <summary>
    /// A 501-byte MultiMax graph (two equal 250-byte halves, stored inverted) of a sine with a
    /// 20-sample period: small half-waves, then from sample 80 on waves of the given amplitude.
    /// </summary>
    private static byte[] Graph(double triggerAmplitude)
    {
        var data = new byte[501];
        for (var i = 0; i < 250; i++)
        {
            var amplitude = i < 80 ? 30 : triggerAmplitude;
            // Example: with amplitude 160 a crest gives 128 + 160 = 288, which is clamped to 255,
            // and a trough is clamped to 0, so the peaks are flat.
            var y = Math.Clamp(Math.Round(128 + amplitude * Math.Sin(2 * Math.PI * i / 20)), 0, 255);
            data[i] = data[i + 250] = (byte)(255 - y);
        }
        return data;
    }

    [Fact]
    public void CleanReferenceScoresWellAndClippedOneLosesPeakAndHeight()
    {
        var clean = QualityFactor.CalculateReference(Graph(100), RangeMm, overlayStart: 70, overlayThreshold: 180, polarity: true, apxTotalLength: 100, measuredLength: 101);
        // The measured length of 120 against 100 gives length consistency 0, while 101 against 100
        // gives 1.
        var clipped = QualityFactor.CalculateReference(Graph(160), RangeMm, overlayStart: 70, overlayThreshold: 180, polarity: true, apxTotalLength: 100, measuredLength: 120);

        Assert.Equal(1, clean.PeakFlattening);
        Assert.Equal(0.98, clean.TriggerWaveHeight);
        Assert.Equal(1, clean.PreTriggerWaveHeight);
        Assert.Equal(1, clean.PhysicalLengthConsistency);

        Assert.True(clipped.PeakFlattening < 0.8);
        Assert.Equal(0.04, clipped.TriggerWaveHeight);
        Assert.Equal(0, clipped.PhysicalLengthConsistency);
        Assert.True(clipped.CollectiveQualityScore < clean.CollectiveQualityScore);
    }

    [Fact]
    public void TriggerAboveEveryWaveIsRejected()
    {
        // With amplitude 40 the highest wave reaches 168 and the small ones 158, so a threshold of
        // 250 lies above every wave.
        Assert.Throws<ArgumentException>(() => QualityFactor.CalculateReference(Graph(40), RangeMm, 70, 250, true, 100, 100));
    }
}
