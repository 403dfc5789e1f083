/*
 * Scores the quality of a sampled waveform, given as bytes or Base64, measured against a zero line
 * at Y 128. Each public entry converts the bytes to points and splits them into waves, which are
 * runs of at least three points on one side of the line. It then finds a trigger wave whose peak
 * reaches the overlay threshold after the overlay start, and runs separate scoring functions that
 * return either 0/1 or a value clamped to [0,1] and rounded to two decimals. The reference path
 * adds a peak-placement check and a physical-length check. The elongation path also builds an
 * X-ordered list of extrema from both sides and compares it with an optional reference trace, to
 * tell whether the trigger sits on the same cycle. All helpers are static and keep state only in
 * locals, so calls do not depend on one another.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics;
using BRALEREX.ElneRa.Maths;

namespace BRALEREX.ElneRa.Maths.Quality {
    public static class QualityFactor {
        /// <summary>
        /// Y value used as the zero line. Samples at or above it count as the positive side and
        /// samples below it as the negative side; all wave heights are distances from it.
        /// </summary>
        private const double WaveZeroLineY = 128d;
        /// <summary>
        /// Number of extrema that must follow the trigger extremum for the elongation visibility
        /// score to be 1. It is also the length of the comparison window after the trigger in the
        /// cycle-skip check.
        /// </summary>
        private const int RequiredPostTriggerExtrema = 5;
        /// <summary>
        /// Extrema compared before the trigger in cycle-skip matching. Together with the 5 after
        /// it, each shift compares up to 10 positions (i = -4..5).
        /// </summary>
        private const int CycleComparisonExtremaBeforeTrigger = 4;
        private const int CycleComparisonExtremaAfterTrigger = RequiredPostTriggerExtrema;
        /// <summary>
        /// Shifts whose window overlaps on fewer extrema than this are dropped, so shifts at the
        /// edges with little overlap cannot win.
        /// </summary>
        private const int MinimumCycleComparisonExtrema = 5;
        /// <summary>
        /// Highest RMS error accepted for the same-cycle match. It is also reused as the falloff
        /// width above 0.8 in both pre-trigger height-delta scores.
        /// </summary>
        private const double MaximumSameCycleError = 0.2d;
        /// <summary>
        /// Margin by which the same-cycle error must beat the best other shift. It is also reused
        /// as the 5% length tolerance and as the lower bound of pre-trigger wave height.
        /// </summary>
        private const double MinimumSameCycleErrorMargin = 0.05d;
        private const double ElongationWaveZeroLineY = 128d;

        /// <summary>
        /// Throws ArgumentNullException for both a null and an empty array, and ArgumentException
        /// when no wave qualifies as the trigger. The weights take no part in the scoring here;
        /// they are only carried into the result, with ReferenceQualityWeight.Default when none is
        /// given.
        /// </summary>
        public static ReferenceQualityResult CalculateReference(byte[] rawGraphByteArray, double rangeMm, double overlayStart, double overlayThreshold, bool polarity, double apxTotalLength, double measuredLength, ReferenceQualityWeight? weights = null) {
            var appliedWeights = weights ?? ReferenceQualityWeight.Default;

            if (rawGraphByteArray == null || rawGraphByteArray.Length == 0) throw new ArgumentNullException(nameof(rawGraphByteArray));

            var rangeCeil = ElneRaMath.GetRangeCeiling(rangeMm);
            // Scales overlay start into graph X units: with a ceiling of 498, overlayStart 10
            // becomes 10 * 498 / 249 = 20. The threshold is used unscaled as a Y value.
            var byteRatio = rangeCeil / 249d;
            var triggerStart = overlayStart * byteRatio;
            var triggerThreshold = overlayThreshold;
            var waveGraph = ElneRaMath.ConvertGraphBytesToWaveGraph(rawGraphByteArray, 0, rangeMm, 0);
            // First and last points give the X span used by the placement score.
            var pathStart = waveGraph.First();
            var pathEnd = waveGraph.Last();
            var (waveForm, triggerWaveIndex) = GetWavesForPolarity(waveGraph, polarity, triggerThreshold, triggerStart, byteRatio);

            // Every score below indexes waves[triggerWaveIndex], so this check must come first. It
            // also guarantees the wave array is not empty when the flattening score calls Max.
            if (triggerWaveIndex == -1) throw new ArgumentException("Trigger wave not found. Either overlayStart or overlayThreshold is too high", nameof(overlayStart));

            var w = appliedWeights;

            var preTriggerWaveHeightDeltaScore = CalculatePreTriggerWaveHeightDelta(waveForm, triggerWaveIndex);
            var triggerSpaceCenteringScore = CalculateTriggerSpaceCentering(waveForm, triggerWaveIndex, triggerThreshold);
            var triggerWaveHeightScore = CalculateTriggerWaveHeight(waveForm, triggerWaveIndex);
            // This variable holds the pre-trigger wave height check and is passed on as
            // PreTriggerWaveHeight.
            var waveLengthConsistencyScore = CalculatePreTriggerWaveHeight(waveForm, triggerWaveIndex);
            var overGainingScore = CalculatePeakFlattening(waveForm);
            var triggerWavePlacingScore = CalculateTriggerPlacementInWaveWindow(waveForm, triggerWaveIndex, pathStart, pathEnd);
            var physicalLengthScore = CalculatePhysicalLengthConsistency(apxTotalLength, measuredLength);

            return new ReferenceQualityResult(
                Weights: w,
                PreTriggerWaveHeight: waveLengthConsistencyScore,
                PreTriggerWaveHeightDelta: preTriggerWaveHeightDeltaScore,
                TriggerSpaceCentering: triggerSpaceCenteringScore,
                TriggerWaveHeight: triggerWaveHeightScore,
                PeakFlattening: overGainingScore,
                TriggerPlacementInWaveWindow: triggerWavePlacingScore,
                PhysicalLengthConsistency: physicalLengthScore
            );
        }

        /// <summary>
        /// Decodes into a pooled buffer and forwards to the byte-array overload. The size estimate
        /// of length / 4 * 3 is an upper bound for valid padded Base64: 8 characters give 6 bytes,
        /// or fewer when padded.
        /// </summary>
        public static ReferenceQualityResult CalculateReference(string rawGraphBase64, double rangeMm, double overlayStart, double overlayThreshold, bool polarity, double apxTotalLength, double measuredLength, ReferenceQualityWeight? weights = null) {
            if (string.IsNullOrEmpty(rawGraphBase64)) throw new ArgumentNullException(nameof(rawGraphBase64));

            var estimatedByteLength = (rawGraphBase64.Length / 4) * 3;
            var pooled = ArrayPool<byte>.Shared.Rent(estimatedByteLength);

            try {
                // TryFromBase64String returns false both for malformed input and for a buffer that
                // is too small, and both cases surface as FormatException.
                if (!Convert.TryFromBase64String(rawGraphBase64, pooled.AsSpan(), out var decodedLength)) throw new FormatException("Invalid Base64 graph data.");

                ReadOnlySpan<byte> graphBytes = pooled.AsSpan(0, decodedLength);
                // The decoded bytes are copied with ToArray because the pooled array goes back to
                // the pool in finally and may then be handed to other renters.
                return CalculateReference(graphBytes.ToArray(), rangeMm, overlayStart, overlayThreshold, polarity, apxTotalLength, measuredLength, weights);
            }
            finally {
                ArrayPool<byte>.Shared.Return(pooled);
            }
        }

        /// <summary>
        /// Splits the trace into waves on one side of the zero line and marks the first qualifying
        /// wave as the trigger. Points are scanned in order, a run ends at the first point on the
        /// other side, and the final run is closed after the loop. Returns -1 as the index when no
        /// wave qualifies.
        /// </summary>
        private static (Wave[] Waves, int TriggerWaveIndex) GetWavesForPolarity(ElneRaMath.Vector2Point[] waveForm, bool polarity, double triggerY, double triggerStartX, double dx) {
            var waves = new List<Wave>();

            var nextWave = new List<ElneRaMath.Vector2Point>();
            var maxedOutPoints = 0;
            var triggerWaveIndex = -1;

            // Closes the current run. Runs shorter than three points are dropped without an index,
            // so wave indexes count only the kept runs.
            void FlushWave() {
                if (nextWave.Count < 3) { // A wave needs at least 3 points
                    nextWave.Clear();
                    maxedOutPoints = 0;
                    return;
                }

                var start = nextWave.First();
                var stop = nextWave.Last();

                // OverGainRatio is the share of points sitting at the rail: 4 of 20 points at 255
                // on the positive side gives 0.2. A null width from WaveAnalysis becomes 0.
                var wave = new Wave {
                    DifferentiatedWidth = WaveAnalysis.GetWidthFromDifferentiatedZeroCrossings(nextWave).GetValueOrDefault(),
                    Start = start,
                    Stop = stop,
                    Peak = FindPeak(nextWave, polarity),
                    OverGainRatio = maxedOutPoints == 0 ? 0 : maxedOutPoints / (double)nextWave.Count,
                };

                // The trigger is the first kept wave whose peak is at least as far from the zero
                // line as triggerY and which starts strictly after triggerStartX. Distance is
                // compared without sign, so triggerY 200 and triggerY 56 both mean 72 from the
                // line. The index is taken before Add, so it is this wave's own position.
                if (triggerWaveIndex == -1 && GreaterThanOnZeroLineY(wave.Peak.Y, triggerY) && triggerStartX < wave.Start.X) triggerWaveIndex = waves.Count;

                waves.Add(wave);
                nextWave.Clear();
                maxedOutPoints = 0;
            }

            foreach (var point in waveForm) {
                var insideWave = IsInsideWave(point, polarity);

                if (!insideWave) {
                    FlushWave();
                    continue;
                }

                nextWave.Add(point);

                // The rail is 255 for positive waves and 0 for negative ones, matched within 0.01.
                var touchingCeil = polarity ? Math.Abs(point.Y - 255) < 0.01 : Math.Abs(point.Y) < 0.01;

                if (touchingCeil) maxedOutPoints++;
            }

            // Closes a run that reaches the last sample.
            FlushWave();

            return (waves.ToArray(), triggerWaveIndex);
        }

        /// <summary>
        /// A point exactly on 128 belongs to the positive side, so positive and negative runs
        /// together cover every point.
        /// </summary>
        private static bool IsInsideWave(ElneRaMath.Vector2Point point, bool polarity) => polarity ? point.Y >= WaveZeroLineY : point.Y < WaveZeroLineY;

        private static bool PolarityGreaterThan(double a, double b, bool pola) => pola ? a >= b : a <= b;

        /// <summary>
        /// True when y1 is at least as far from the zero line as y2, whichever side each is on;
        /// ties count as true.
        /// </summary>
        private static bool GreaterThanOnZeroLineY(double y1, double y2) {
            var x = Math.Abs(WaveZeroLineY - y1);
            var y = Math.Abs(WaveZeroLineY - y2);

            return x >= y;
        }

        /// <summary>
        /// Hill-climbs from the middle point toward whichever neighbour lies farther from the zero
        /// line, until neither does, and returns that local peak, which need not be the highest
        /// point. For Y values 130, 180, 160, 150, 140 it starts at 160, steps back to 180 and
        /// stops. Each step moves to a strictly farther point, so the loop ends, and a plateau
        /// stops the climb because ties count as peaks.
        /// </summary>
        private static ElneRaMath.Vector2Point FindPeak(IReadOnlyList<ElneRaMath.Vector2Point> wave, bool polarity) {
            if (wave == null || wave.Count == 0) throw new ArgumentException("Wave must contain at least one point.", nameof(wave));
            if (wave.Count == 1) return wave[0];

            var initIndex = wave.Count / 2;
            var currentIndex = Math.Clamp(initIndex, 0, wave.Count - 1);

            while (true) {
                var current = wave[currentIndex];
                var hasPrevious = currentIndex > 0;
                var hasNext = currentIndex < wave.Count - 1;
                var previous = hasPrevious ? wave[currentIndex - 1] : current;
                var next = hasNext ? wave[currentIndex + 1] : current;

                // The prev or next point cannot be further from the zero line. The current one has to be furthest, resulting in a local peak
                var isPreviousPeak = !hasPrevious || GreaterThanOnZeroLineY(current.Y, previous.Y);
                var isNextPeak = !hasNext || GreaterThanOnZeroLineY(current.Y, next.Y);

                if (isPreviousPeak && isNextPeak) return current;

                // When both neighbours are farther, the previous one is taken.
                if (!isPreviousPeak) currentIndex--;
                else if (!isNextPeak) currentIndex++;
            }
        }

        /// <summary>
        /// Scores the Y gap Δ between the previous peak and the trigger peak, which are on the same
        /// side. diff = | |Δ| - 128 | / 128. The score rises as diff / 0.8 up to 1 at diff 0.8,
        /// then falls to 0 at diff 1.0. Δ = 25.6 gives diff 0.8 and score 1; trigger 230 with
        /// previous 150 gives Δ 80, diff 0.375 and score 0.47. A trigger at index 0 has no previous
        /// wave and scores 0.
        /// </summary>
        private static double CalculatePreTriggerWaveHeightDelta(Wave[] waves, int triggerWaveIndex) {
            if (triggerWaveIndex == 0) return 0;

            var triggerPeakY = waves[triggerWaveIndex].Peak.Y;
            var previousPeakY = waves[triggerWaveIndex - 1].Peak.Y;
            var diff = Math.Abs(Math.Abs(previousPeakY - triggerPeakY) - WaveZeroLineY) / WaveZeroLineY;

            var score = diff > .8 ? 1 - (diff - 0.8) / MaximumSameCycleError : 1 - (0.8 - diff) / 0.8;

            return Precision.Round(Math.Clamp(score, 0, 1), 2);
        }

        /// <summary>
        /// Pass/fail: 1 only when the lengths differ by strictly less than 5% of apxTotalLength,
        /// with the tolerance capped at 15. apx 200 gives a tolerance of 10, so measured 205
        /// passes; from apx 300 upward the cap of 15 applies. Zero or negative apx gives no
        /// tolerance and scores 0.
        /// </summary>
        private static double CalculatePhysicalLengthConsistency(double apxTotalLength, double measuredLength) {
            var lengthError = Math.Abs(apxTotalLength - measuredLength);
            var acceptedError = Math.Min(MinimumSameCycleErrorMargin * apxTotalLength, 15);

            return lengthError < acceptedError ? 1 : 0;
        }

        /// <summary>
        /// The ideal trigger height is 102.4 from the zero line (0.8 of 128). Below it the score
        /// falls linearly to 0 at height 0, so 51.2 gives 0.5. Above it the score falls much faster
        /// and reaches 0 at 128, so 115.2 gives 0.5.
        /// </summary>
        private static double CalculateTriggerWaveHeight(Wave[] waves, int triggerWaveIndex) {
            var triggerHeight = Math.Abs(waves[triggerWaveIndex].Peak.Y - WaveZeroLineY);
            var diff = Math.Abs(triggerHeight - 102.4);

            // higher should also be affected some points are not lost
            if (triggerHeight > 102.4) {
                var highBias = triggerHeight - 102.4;
                return Precision.Round(Math.Clamp(1 - (highBias / 25.6), 0, 1), 2);
            }

            return Precision.Round(Math.Clamp(1 - (diff / 102.4), 0, 1), 2);
        }

        /// <summary>
        /// Pass/fail on the previous wave's peak height as a fraction of 128. It scores 1 only when
        /// that fraction is strictly between 0.05 and 0.5, that is between 6.4 and 64 from the zero
        /// line; Y 180 gives 0.41 and passes. No previous wave scores 0.
        /// </summary>
        private static double CalculatePreTriggerWaveHeight(Wave[] waves, int triggerWaveIndex) {
            if (triggerWaveIndex == 0) return 0;

            var wavePeak = Math.Abs(waves[triggerWaveIndex - 1].Peak.Y - WaveZeroLineY) / WaveZeroLineY;

            return wavePeak > MinimumSameCycleErrorMargin && wavePeak < .5 ? 1 : 0;
        }

        /// <summary>
        /// Scores how close triggerY sits to halfway between the previous peak (or the zero line
        /// for the first wave) and the trigger peak. With trigger 230 and previous 150, threshold
        /// 190 gives ratio 0.5 and score 1, threshold 210 gives ratio 0.25 and score 0.5, and a
        /// threshold at either end scores 0.
        /// </summary>
        private static double CalculateTriggerSpaceCentering(Wave[] waves, int triggerWaveIndex, double triggerY) {
            var triggerPeakY = waves[triggerWaveIndex].Peak.Y;
            var previousPeakY = triggerWaveIndex == 0 ? WaveZeroLineY : waves[triggerWaveIndex - 1].Peak.Y;
            var waveHeight = Math.Abs(triggerPeakY - previousPeakY);
            var triggerToPeakDistance = Math.Abs(triggerPeakY - triggerY);
            var triggerCenteringError = Math.Abs(0.5 - triggerToPeakDistance / waveHeight);
            var score = 1 - triggerCenteringError / 0.5;

            return Precision.Round(Math.Clamp(score, 0, 1), 2);
        }

        private static double NOTNOW_CalculateWaveLengthConsistency(Wave[] waves, int triggerWaveIndex, double deltaX) {
            var relevantWaveCount = Math.Clamp(waves.Length - triggerWaveIndex, 0, 3);
            if (relevantWaveCount == 0) return 0;

            var widths = new double[(relevantWaveCount * 2) - 1];
            int w = -1;

            for (var i = 0; i < relevantWaveCount; i++) {
                var currentIndex = i + triggerWaveIndex;
                var current = waves[currentIndex];

                widths[++w] = current.Width;

                if (currentIndex + 1 >= waves.Length || i + 1 >= relevantWaveCount) continue;
                var inBeetween = waves[currentIndex + 1].Start.X - current.Stop.X - (deltaX * 2);
                widths[++w] = inBeetween;
            }

            var mean = widths.Average();

            if (mean == 0) return 0;

            var standardDeviation = Math.Sqrt(widths.Select(width => Math.Pow(width - mean, 2)).Average());

            return Precision.Round(Math.Clamp(1 - standardDeviation / mean, 0, 1), 2);
        }

        /// <summary>
        /// One minus the worst OverGainRatio of any wave, so a single wave with 20% railed points
        /// caps the score at 0.8.
        /// </summary>
        private static double CalculatePeakFlattening(Wave[] waves) => Precision.Round(Math.Clamp(1 - waves.Max(x => x.OverGainRatio), 0, 1), 2);

        private static double NOTNOW_CalculateDdtWaveLengthConsistency(Wave[] waves, int triggerWaveIndex, double deltaX) {
            var relevantWaveCount = Math.Clamp(waves.Length - triggerWaveIndex, 0, 3);
            if (relevantWaveCount == 0) return 0;

            var widths = new double[relevantWaveCount];

            for (var i = 0; i < relevantWaveCount; i++) {
                var currentIndex = i + triggerWaveIndex;
                var current = waves[currentIndex];
                widths[i] = current.DifferentiatedWidth;
            }

            var mean = widths.Average();

            if (mean == 0) return 0;

            var standardDeviation = Math.Sqrt(widths.Select(w => Math.Pow(w - mean, 2)).Average());

            return Precision.Round(Math.Clamp(1 - standardDeviation / mean, 0, 1), 2);
        }

        /// <summary>
        /// Pass/fail: 1 when the trigger peak's X divided by the graph's X span lies strictly
        /// between triggerRatioLower and triggerRatioUpper. Peak X is used as it is, not offset by
        /// the start X. With a span of 100, peak X 30 gives 0.3 and scores 1, while peak X 40 gives
        /// exactly 0.4 and scores 0.
        /// </summary>
        private static double CalculateTriggerPlacementInWaveWindow(Wave[] waves, int triggerWaveIndex, ElneRaMath.Vector2Point waveFromStart, ElneRaMath.Vector2Point waveFromStop, in double triggerRatioLower = .2, in double triggerRatioUpper = .4) {
            var start = waveFromStart.X;
            var stop = waveFromStop.X;
            
            var length = Math.Abs(stop - start);
            var triggerWave = waves[triggerWaveIndex];
            var triggerDistanceAlongTimeInWave = Math.Abs(triggerWave.Peak.X / length);

            if (triggerDistanceAlongTimeInWave > triggerRatioLower && triggerDistanceAlongTimeInWave < triggerRatioUpper) {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Input checks and the trigger search match CalculateReference, but there is no placement
        /// or length score. Instead, visibility and cycle-skip scores use the extrema of both
        /// sides. A reference that is null or empty, has no trigger, or raises ArgumentException
        /// during analysis does not throw; it only makes the cycle-skip score 0.
        /// </summary>
        public static ElongationQualityResult CalculateElongation(
            byte[] rawGraphByteArray,
            double rangeMm,
            double overlayStart,
            double overlayThreshold,
            bool polarity,
            byte[] referenceRawGraphByteArray,
            double referenceRangeMm,
            double referenceOverlayStart,
            double referenceOverlayThreshold,
            bool referencePolarity,
            ElongationQualityWeight? weights = null) {
            var appliedWeights = weights ?? ElongationQualityWeight.Default;

            if (rawGraphByteArray == null || rawGraphByteArray.Length == 0) throw new ArgumentNullException(nameof(rawGraphByteArray));

            var rangeCeil = ElneRaMath.GetRangeCeiling(rangeMm);
            var byteRatio = rangeCeil / 249d;
            var triggerStart = overlayStart * byteRatio;
            var triggerThreshold = overlayThreshold;
            var waveGraph = ElneRaMath.ConvertGraphBytesToWaveGraph(rawGraphByteArray, 0, rangeMm, 0);
            var analysis = AnalyzeElongationWaveform(waveGraph, polarity, triggerThreshold, triggerStart);

            if (analysis.TriggerWaveIndex == -1) throw new ArgumentException("Trigger wave not found. Either overlayStart or overlayThreshold is too high", nameof(overlayStart));

            var w = appliedWeights;
            var waves = analysis.TriggerPolarityWaves;
            var triggerWaveIndex = analysis.TriggerWaveIndex;
            // Takes up to five extrema from either side that follow the trigger extremum in X
            // order. There are fewer when the trace ends early, and both the visibility and
            // cycle-skip scores then return 0. The trigger extremum index is not -1 here, because
            // the trigger wave's own peak is in the list.
            var postTriggerExtrema = analysis.Extrema
                                             .Skip(analysis.TriggerExtremumIndex + 1)
                                             .Take(RequiredPostTriggerExtrema)
                                             .ToArray();
            var referenceAnalysis = TryAnalyzeReferenceWaveform(referenceRawGraphByteArray, referenceRangeMm, referenceOverlayStart, referenceOverlayThreshold, referencePolarity);

            var preTriggerWaveHeightDeltaScore = CalculateElongationPreTriggerWaveHeightDelta(waves, triggerWaveIndex);
            // overlayThreshold is the same unscaled Y value that was used for the trigger search.
            var triggerSpaceCenteringScore = CalculateElongationTriggerSpaceCentering(waves, triggerWaveIndex, overlayThreshold);
            var triggerWaveHeightScore = CalculateElongationTriggerWaveHeight(waves, triggerWaveIndex);
            var waveLengthConsistencyScore = CalculateElongationPreTriggerWaveHeight(waves, triggerWaveIndex);
            var overGainingScore = CalculateElongationPeakFlattening(waves);
            var visibilityScore = CalculateElongationVisibility(postTriggerExtrema);
            var cycleSkipScore = CalculateElongationCycleSkip(analysis, referenceAnalysis, postTriggerExtrema);

            return new ElongationQualityResult(
                w: w,
                preTriggerWaveHeightScore: waveLengthConsistencyScore,
                preTriggerWaveHeightDeltaScore: preTriggerWaveHeightDeltaScore,
                triggerSpaceCenteringScore: triggerSpaceCenteringScore,
                triggerWaveHeightScore: triggerWaveHeightScore,
                peakFlatteningScore: overGainingScore,
                visibilityScore: visibilityScore,
                cycleSkipScore: cycleSkipScore
            );
        }

        /// <summary>
        /// Errors in the main graph throw just as in the byte overload. The reference string is
        /// decoded leniently: empty or malformed Base64 becomes null and only turns off cycle-skip
        /// matching.
        /// </summary>
        public static ElongationQualityResult CalculateElongation(
            string rawGraphBase64,
            double rangeMm,
            double overlayStart,
            double overlayThreshold,
            bool polarity,
            string referenceRawGraphBase64,
            double referenceRangeMm,
            double referenceOverlayStart,
            double referenceOverlayThreshold,
            bool referencePolarity,
            ElongationQualityWeight? weights = null) {
            if (string.IsNullOrEmpty(rawGraphBase64)) throw new ArgumentNullException(nameof(rawGraphBase64));

            var estimatedByteLength = (rawGraphBase64.Length / 4) * 3;
            var pooled = ArrayPool<byte>.Shared.Rent(estimatedByteLength);

            try {
                if (!Convert.TryFromBase64String(rawGraphBase64, pooled.AsSpan(), out var decodedLength)) throw new FormatException("Invalid Base64 graph data.");

                ReadOnlySpan<byte> graphBytes = pooled.AsSpan(0, decodedLength);
                return CalculateElongation(
                    graphBytes.ToArray(),
                    rangeMm,
                    overlayStart,
                    overlayThreshold,
                    polarity,
                    TryDecodeReferenceGraph(referenceRawGraphBase64),
                    referenceRangeMm,
                    referenceOverlayStart,
                    referenceOverlayThreshold,
                    referencePolarity,
                    weights);
            } finally {
                ArrayPool<byte>.Shared.Return(pooled);
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the reference is null or empty, has no trigger
        /// wave, or raises an ArgumentException while being converted or analysed.
        /// </summary>
        private static ElongationWaveformAnalysis? TryAnalyzeReferenceWaveform(
            byte[] rawGraphByteArray,
            double rangeMm,
            double overlayStart,
            double overlayThreshold,
            bool polarity) {
            if (rawGraphByteArray == null || rawGraphByteArray.Length == 0) return default;

            try {
                var rangeCeil = ElneRaMath.GetRangeCeiling(rangeMm);
                // Uses the same scaling as the main trace: overlayStart * ceiling / 249.
                var triggerStart = overlayStart * rangeCeil / 249d;
                var waveGraph = ElneRaMath.ConvertGraphBytesToWaveGraph(rawGraphByteArray, 0, rangeMm, 0);
                var analysis = AnalyzeElongationWaveform(waveGraph, polarity, overlayThreshold, triggerStart);

                return analysis.TriggerWaveIndex == -1
                    ? (ElongationWaveformAnalysis?)null
                    : analysis;
            }
            catch (ArgumentException) {
                return default;
            }
        }

        /// <summary>
        /// Returns null for null, empty or malformed Base64, so a bad reference string does not
        /// stop the main scoring.
        /// </summary>
        private static byte[] TryDecodeReferenceGraph(string rawGraphBase64) {
            if (string.IsNullOrEmpty(rawGraphBase64)) return null;

            try {
                return Convert.FromBase64String(rawGraphBase64);
            }
            catch (FormatException) {
                return null;
            }
        }

        /// <summary>
        /// Splits the trace twice, once for each side of the zero line, and merges the peaks into
        /// one X-ordered extremum list. Positive and negative runs alternate along the trace, so
        /// the list mostly alternates as well. However, a run dropped for having fewer than three
        /// points can leave two same-side extrema next to each other. The trigger index of the
        /// opposite side is discarded. The trigger extremum is located by matching polarity and
        /// exact peak X, which finds the trigger wave's own entry.
        /// </summary>
        private static ElongationWaveformAnalysis AnalyzeElongationWaveform(ElneRaMath.Vector2Point[] waveForm, bool polarity, double triggerY, double triggerStartX) {
            var (triggerPolarityWaves, triggerWaveIndex) = GetElongationWavesForPolarity(waveForm, polarity, triggerY, triggerStartX);
            var oppositePolarityWaves = GetElongationWavesForPolarity(waveForm, !polarity, triggerY, triggerStartX).Waves;
            var extrema = triggerPolarityWaves
                          .Select(wave => new ElongationExtremum(wave.Peak, polarity))
                          .Concat(oppositePolarityWaves.Select(wave => new ElongationExtremum(wave.Peak, !polarity)))
                          .OrderBy(extremum => extremum.Peak.X)
                          .ToArray();
            var triggerExtremumIndex = triggerWaveIndex == -1
                ? -1
                : Array.FindIndex(extrema, extremum => extremum.Polarity == polarity && extremum.Peak.X == triggerPolarityWaves[triggerWaveIndex].Peak.X);

            return new ElongationWaveformAnalysis(triggerPolarityWaves, triggerWaveIndex, extrema, triggerExtremumIndex, polarity);
        }

        /// <summary>
        /// Uses the same run splitting and trigger rule as GetWavesForPolarity, but does not set
        /// DifferentiatedWidth and takes its peaks from FindElongationPeak.
        /// </summary>
        private static (Wave[] Waves, int TriggerWaveIndex) GetElongationWavesForPolarity(ElneRaMath.Vector2Point[] waveForm, bool polarity, double triggerY, double triggerStartX) {
            var waves = new List<Wave>();

            var nextWave = new List<ElneRaMath.Vector2Point>();
            var maxedOutPoints = 0;
            var triggerWaveIndex = -1;

            void FlushWave() {
                if (nextWave.Count < 3) {
                    nextWave.Clear();
                    maxedOutPoints = 0;
                    return;
                }

                var wave = new Wave {
                    Start = nextWave.First(),
                    Stop = nextWave.Last(),
                    Peak = FindElongationPeak(nextWave),
                    OverGainRatio = maxedOutPoints == 0 ? 0 : maxedOutPoints / (double)nextWave.Count,
                };

                if (triggerWaveIndex == -1 && GreaterThanOnElongationZeroLine(wave.Peak.Y, triggerY) && triggerStartX < wave.Start.X) triggerWaveIndex = waves.Count;

                waves.Add(wave);
                nextWave.Clear();
                maxedOutPoints = 0;
            }

            foreach (var point in waveForm) {
                var insideWave = IsInsideElongationWave(point, polarity);

                if (!insideWave) {
                    FlushWave();
                    continue;
                }

                nextWave.Add(point);

                var touchingCeil = polarity ? Math.Abs(point.Y - 255) < 0.01 : Math.Abs(point.Y) < 0.01;

                if (touchingCeil) maxedOutPoints++;
            }

            FlushWave();

            return (waves.ToArray(), triggerWaveIndex);
        }

        private static bool IsInsideElongationWave(ElneRaMath.Vector2Point point, bool polarity) => polarity ? point.Y >= WaveZeroLineY : point.Y < WaveZeroLineY;

        private static bool GreaterThanOnElongationZeroLine(double y1, double y2) {
            var a = Math.Abs(WaveZeroLineY - y1);
            var b = Math.Abs(WaveZeroLineY - y2);

            return a >= b;
        }

        /// <summary>
        /// Uses the same middle-out hill climb as FindPeak. It moves forward when the previous
        /// neighbour is not farther and backward otherwise, and stops at a point at least as far
        /// from the zero line as both neighbours.
        /// </summary>
        private static ElneRaMath.Vector2Point FindElongationPeak(IReadOnlyList<ElneRaMath.Vector2Point> wave) {
            if (wave == null || wave.Count == 0) throw new ArgumentException("Wave must contain at least one point.", nameof(wave));
            if (wave.Count == 1) return wave[0];

            var currentIndex = wave.Count / 2;

            while (true) {
                var current = wave[currentIndex];
                var hasPrevious = currentIndex > 0;
                var hasNext = currentIndex < wave.Count - 1;
                var previous = hasPrevious ? wave[currentIndex - 1] : current;
                var next = hasNext ? wave[currentIndex + 1] : current;
                var isPreviousPeak = !hasPrevious || GreaterThanOnElongationZeroLine(current.Y, previous.Y);
                var isNextPeak = !hasNext || GreaterThanOnElongationZeroLine(current.Y, next.Y);

                if (isPreviousPeak && isNextPeak) return current;

                currentIndex += isPreviousPeak ? 1 : -1;
            }
        }

        /// <summary>
        /// Uses the same curve as CalculatePreTriggerWaveHeightDelta: the score is 1 when the two
        /// peaks differ by 25.6 in Y and falls to 0 at a difference of 0 or 128.
        /// </summary>
        private static double CalculateElongationPreTriggerWaveHeightDelta(Wave[] waves, int triggerWaveIndex) {
            if (triggerWaveIndex == 0) return 0;

            var triggerPeakY = waves[triggerWaveIndex].Peak.Y;
            var previousPeakY = waves[triggerWaveIndex - 1].Peak.Y;
            var diff = Math.Abs(Math.Abs(previousPeakY - triggerPeakY) - WaveZeroLineY) / WaveZeroLineY;
            var score = diff > .8 ? 1 - (diff - 0.8) / MaximumSameCycleError : 1 - (0.8 - diff) / 0.8;

            return Precision.Round(Math.Clamp(score, 0, 1), 2);
        }

        /// <summary>
        /// Uses the same target as the reference height score: 1 at 102.4 from the zero line, and 0
        /// at 0 and at 128.
        /// </summary>
        private static double CalculateElongationTriggerWaveHeight(Wave[] waves, int triggerWaveIndex) {
            var triggerHeight = Math.Abs(waves[triggerWaveIndex].Peak.Y - WaveZeroLineY);
            var diff = Math.Abs(triggerHeight - 102.4);

            if (triggerHeight > 102.4) {
                var highBias = triggerHeight - 102.4;
                return Precision.Round(Math.Clamp(1 - (highBias / 25.6), 0, 1), 2);
            }

            return Precision.Round(Math.Clamp(1 - (diff / 102.4), 0, 1), 2);
        }

        /// <summary>
        /// Scores 1 only when the previous wave's peak is strictly between 6.4 and 64 from the zero
        /// line.
        /// </summary>
        private static double CalculateElongationPreTriggerWaveHeight(Wave[] waves, int triggerWaveIndex) {
            if (triggerWaveIndex == 0) return 0;

            var wavePeak = Math.Abs(waves[triggerWaveIndex - 1].Peak.Y - WaveZeroLineY) / WaveZeroLineY;

            return wavePeak > MinimumSameCycleErrorMargin && wavePeak < .5 ? 1 : 0;
        }

        /// <summary>
        /// Scores 1 when triggerY is midway between the trigger peak and the previous peak (or 128
        /// for the first wave), and 0 when it sits on either end.
        /// </summary>
        private static double CalculateElongationTriggerSpaceCentering(Wave[] waves, int triggerWaveIndex, double triggerY) {
            var triggerPeakY = waves[triggerWaveIndex].Peak.Y;
            var previousPeakY = triggerWaveIndex == 0 ? WaveZeroLineY : waves[triggerWaveIndex - 1].Peak.Y;
            var waveHeight = Math.Abs(triggerPeakY - previousPeakY);
            var triggerToPeakDistance = Math.Abs(triggerPeakY - triggerY);
            var triggerCenteringError = Math.Abs(0.5 - triggerToPeakDistance / waveHeight);
            var score = 1 - triggerCenteringError / 0.5;

            return Precision.Round(Math.Clamp(score, 0, 1), 2);
        }

        /// <summary>
        /// Only waves on the trigger side are counted, so railed points on the opposite side do not
        /// lower this score.
        /// </summary>
        private static double CalculateElongationPeakFlattening(Wave[] waves) => Precision.Round(Math.Clamp(1 - waves.Max(wave => wave.OverGainRatio), 0, 1), 2);

        /// <summary>
        /// Pass/fail: all five post-trigger extrema must exist.
        /// </summary>
        private static double CalculateElongationVisibility(ElongationExtremum[] postTriggerExtrema) => postTriggerExtrema.Length == RequiredPostTriggerExtrema ? 1 : 0;

        /// <summary>
        /// Both extremum lists are divided by their own largest amplitude, keeping the sign, so
        /// traces with different gain can be compared. For each shift of whole cycles (two
        /// extrema), the RMS error over the window from 4 before to 5 after the trigger is kept
        /// when at least 5 positions overlap. The score is 1 only when shift 0 has an error of at
        /// most 0.2 and beats the best other shift by at least 0.05.
        /// </summary>
        private static double CalculateElongationCycleSkip(ElongationWaveformAnalysis analysis, ElongationWaveformAnalysis? referenceAnalysis, ElongationExtremum[] postTriggerExtrema) {
            if (postTriggerExtrema.Length != RequiredPostTriggerExtrema || !referenceAnalysis.HasValue || analysis.TriggerExtremumIndex == -1 || referenceAnalysis.Value.TriggerExtremumIndex == -1 || analysis.Polarity != referenceAnalysis!.Value.Polarity) return 0;

            var maxAmplitude = GetMaximumExtremumAmplitude(analysis.Extrema);
            var referenceMaxAmplitude = GetMaximumExtremumAmplitude(referenceAnalysis.Value.Extrema);

            if (maxAmplitude == 0 || referenceMaxAmplitude == 0) return 0;

            var comparisons = new List<CycleOffsetComparison>();
            // Shifts run from -n/2 to n/2 cycles for n reference extrema: 21 extrema give -10..10,
            // which is 21 shifts.
            var cycleOffsetRange = referenceAnalysis.Value.Extrema.Length / 2;

            for (var cycleOffset = 0 - cycleOffsetRange; cycleOffset <= cycleOffsetRange; cycleOffset++) {
                double totalError = 0;
                var overlap = 0;

                for (var i = -CycleComparisonExtremaBeforeTrigger; i <= CycleComparisonExtremaAfterTrigger; i++) {
                    var targetIndex = analysis.TriggerExtremumIndex + i;
                    // A shift of k cycles moves the reference index by 2k, which keeps positive
                    // and negative extrema lined up. With the reference trigger at 8 and k = -1,
                    // target trigger+i is compared against reference 6+i.
                    var referenceIndex = referenceAnalysis.Value.TriggerExtremumIndex + i + cycleOffset * 2;
                    var hasTargetExtremum = targetIndex >= 0 && targetIndex < analysis.Extrema.Length;
                    var hasReferenceExtremum = referenceIndex >= 0 && referenceIndex < referenceAnalysis.Value.Extrema.Length;

                    if (!hasTargetExtremum || !hasReferenceExtremum) continue;

                    var targetExtremum = analysis.Extrema[targetIndex];
                    var referenceExtremum = referenceAnalysis.Value.Extrema[referenceIndex];

                    // Keeping the sign keeps the two sides apart: a positive and a negative
                    // extremum of equal size differ by 2, not 0.
                    var normalizedTargetY = (targetExtremum.Peak.Y - WaveZeroLineY) / maxAmplitude;
                    var normalizedReferenceY = (referenceExtremum.Peak.Y - WaveZeroLineY) / referenceMaxAmplitude;

                    var error = normalizedTargetY - normalizedReferenceY;
                    totalError += error * error;
                    overlap++;
                }

                if (overlap < MinimumCycleComparisonExtrema) continue;

                comparisons.Add(new CycleOffsetComparison(cycleOffset, Math.Sqrt(totalError / overlap)));
            }

            // CycleOffsetComparison is a class, so FirstOrDefault yields null for a shift that was
            // skipped. Shift 0 and both neighbouring shifts must all have had enough overlap.
            var sameCycle = comparisons.FirstOrDefault(comparison => comparison.CycleOffset == 0);
            var previousCycle = comparisons.FirstOrDefault(comparison => comparison.CycleOffset == -1);
            var nextCycle = comparisons.FirstOrDefault(comparison => comparison.CycleOffset == 1);
            var contenderErrors = comparisons
                                  .Where(comparison => comparison.CycleOffset != 0)
                                  .Select(comparison => comparison.Error)
                                  .ToArray();

            if (sameCycle == null || previousCycle == null || nextCycle == null || contenderErrors.Length == 0) return 0;

            var bestCycleError = contenderErrors.Min();

            // Example: a same-cycle error of 0.10 with a best other error of 0.18 gives a margin
            // of 0.08 and scores 1; a best other error of 0.12 gives a margin of 0.02 and scores
            // 0.
            return sameCycle.Error <= MaximumSameCycleError && bestCycleError - sameCycle.Error >= MinimumSameCycleErrorMargin
                ? 1
                : 0;
        }

        /// <summary>
        /// Largest distance of any extremum from the zero line. An empty list gives 0, which the
        /// caller turns into a score of 0.
        /// </summary>
        private static double GetMaximumExtremumAmplitude(ElongationExtremum[] extrema) => extrema.Length == 0
            ? 0
            : extrema.Max(extremum => Math.Abs(extremum.Peak.Y - WaveZeroLineY));

        /// <summary>
        /// Peak of one wave plus the side it came from, so the merged list keeps polarity for
        /// locating the trigger extremum.
        /// </summary>
        private readonly struct ElongationExtremum {
            public ElongationExtremum(ElneRaMath.Vector2Point peak, bool polarity) {
                Peak = peak;
                Polarity = polarity;
            }

            public ElneRaMath.Vector2Point Peak { get; }

            public bool Polarity { get; }
        }

        /// <summary>
        /// Result of AnalyzeElongationWaveform. It holds the trigger-side waves and trigger index,
        /// the merged X-ordered extrema, the trigger's position among them (-1 when there is none),
        /// and the trace polarity, which must match the reference's polarity for cycle matching.
        /// </summary>
        private readonly struct ElongationWaveformAnalysis {
            public ElongationWaveformAnalysis(Wave[] triggerPolarityWaves, int triggerWaveIndex, ElongationExtremum[] extrema, int triggerExtremumIndex, bool polarity) {
                TriggerPolarityWaves = triggerPolarityWaves;
                TriggerWaveIndex = triggerWaveIndex;
                Extrema = extrema;
                TriggerExtremumIndex = triggerExtremumIndex;
                Polarity = polarity;
            }

            public Wave[] TriggerPolarityWaves { get; }

            public int TriggerWaveIndex { get; }

            public ElongationExtremum[] Extrema { get; }

            public int TriggerExtremumIndex { get; }

            public bool Polarity { get; }
        }

        /// <summary>
        /// RMS error of the extremum comparison for one cycle shift.
        /// </summary>
        private sealed class CycleOffsetComparison {
            public CycleOffsetComparison(int cycleOffset, double error) {
                CycleOffset = cycleOffset;
                Error = error;
            }

            public int CycleOffset { get; }

            public double Error { get; }
        }
    }
}
