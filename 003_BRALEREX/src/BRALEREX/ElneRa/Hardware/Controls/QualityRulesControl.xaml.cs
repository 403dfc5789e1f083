/*
 * Turns the bound waveform and gauge settings into a quality rating and shows it on score tiles. A
 * change to any bound input calls UpdateQualityResult, which builds a text key from the inputs and
 * rates again only when that key differs or force is set. Rate hands the 501 samples to
 * QualityFactor with weights read from the tiles, and ShowRating writes each score, theme and the
 * two expectation flags onto the tiles. BuildTiles derives the tile set from _rules and the mode,
 * so it runs in the constructor on the default rules, on a mode change, and again once Loaded has
 * read the stored rules. Tile edits go the other way: the handler redraws the ranges, rates again,
 * and saves a cloned, changed rule list through QualityRulesService.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Hardware.Quality;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Maths.Quality;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace BRALEREX.ElneRa.Hardware.Controls;

/// <summary>
/// Rates the waveform the measurement panel shows against the quality rules: one tile per rule of
/// the mode (reference rules, or the elongation rules in Elongation mode) and a summary tile for
/// the collective score. The rules' colour ranges and weights come from QualityRulesService; an
/// administrator can adjust them here, and each change is saved at once.
/// </summary>
public sealed partial class QualityRulesControl : UserControl
{
    /// <summary>
    /// Rule keys as QualityRulesService stores them, by the score key of the rating.
    /// </summary>
    private static readonly IReadOnlyDictionary<string, string> RuleKeys = new Dictionary<string, string>
    {
        [ReferenceQualityCriteria.CollectiveQuality] = "CollectiveQualityScore",
        [ReferenceQualityCriteria.PreTriggerWaveHeightDelta] = "PreTriggerWaveHeightDeltaScore",
        [ReferenceQualityCriteria.TriggerWaveHeight] = "TriggerWaveHeightScore",
        [ReferenceQualityCriteria.TriggerSpaceCentering] = "TriggerSpaceCenteringScore",
        [ReferenceQualityCriteria.PreTriggerWaveHeight] = "WaveLengthConsistencyScore",
        [ReferenceQualityCriteria.PeakFlattening] = "PeakFlatteningScore",
        [ReferenceQualityCriteria.TriggerPlacementInWaveWindow] = "TriggerPlacementInWaveWindowScore",
        [ReferenceQualityCriteria.PhysicalLengthConsistency] = "PhysicalLengthConsistency",
    };

    /// <summary>
    /// These ten properties use the Register helper at the end of the class, so a change calls
    /// UpdateQualityResult without force. DelayMm, GateMm and Threshold are not part of its input
    /// key, so changing only one of them keeps the current rating.
    /// </summary>
    public static readonly DependencyProperty ApproxLengthProperty = Register(nameof(ApproxLength), typeof(double), 0d);
    public static readonly DependencyProperty CalculatedLengthProperty = Register(nameof(CalculatedLength), typeof(double), 0d);
    public static readonly DependencyProperty DelayMmProperty = Register(nameof(DelayMm), typeof(double), 0d);
    public static readonly DependencyProperty GateMmProperty = Register(nameof(GateMm), typeof(double), 0d);
    /// <summary>
    /// NaN is the default here, so Rate returns null until the overlay start and threshold are
    /// bound to finite values.
    /// </summary>
    public static readonly DependencyProperty OverlayStartProperty = Register(nameof(OverlayStart), typeof(double), double.NaN);
    public static readonly DependencyProperty OverlayThresholdProperty = Register(nameof(OverlayThreshold), typeof(double), double.NaN);
    public static readonly DependencyProperty PolarityProperty = Register(nameof(Polarity), typeof(string), null);
    public static readonly DependencyProperty RangeMmProperty = Register(nameof(RangeMm), typeof(double), 0d);
    public static readonly DependencyProperty RawGraphDataProperty = Register(nameof(RawGraphData), typeof(byte[]), null);
    public static readonly DependencyProperty ThresholdProperty = Register(nameof(Threshold), typeof(int), 0);

    /// <summary>
    /// A mode change swaps the set of tiles, Elongation against reference rules. The tiles are
    /// rebuilt first, so the forced rating is drawn onto the new tiles and weighted by them.
    /// </summary>
    public static readonly DependencyProperty ModeProperty =
        DependencyProperty.Register(nameof(Mode), typeof(MultiMaxMode), typeof(QualityRulesControl),
            new PropertyMetadata(MultiMaxMode.Detached, (d, _) =>
            {
                var control = (QualityRulesControl)d;
                control.BuildTiles();
                control.UpdateQualityResult(force: true);
            }));

    /// <summary>
    /// Forced so that turning quality control off clears the tiles at once, and turning it on rates
    /// again even though the other inputs are unchanged.
    /// </summary>
    public static readonly DependencyProperty QualityControlEnabledProperty =
        DependencyProperty.Register(nameof(QualityControlEnabled), typeof(bool), typeof(QualityRulesControl),
            new PropertyMetadata(true, (d, _) => ((QualityRulesControl)d).UpdateQualityResult(force: true)));

    public static readonly DependencyProperty CanAdjustRangesAndWeightsProperty =
        DependencyProperty.Register(nameof(CanAdjustRangesAndWeights), typeof(bool), typeof(QualityRulesControl),
            new PropertyMetadata(false, (d, _) => ((QualityRulesControl)d).UpdateAdjustmentControls()));

    public static readonly DependencyProperty AdjustmentControlsOpenProperty =
        DependencyProperty.Register(nameof(AdjustmentControlsOpen), typeof(bool), typeof(QualityRulesControl),
            new PropertyMetadata(false, (d, _) => ((QualityRulesControl)d).UpdateAdjustmentControls()));

    /// <summary>
    /// Holds the default rules until Loaded reads the stored ones. It is only ever replaced as a
    /// whole list; the adjustment handler clones the rules before changing them.
    /// </summary>
    private IReadOnlyList<QualityRuleSetting> _rules = QualityRulesService.CreateDefaultRules();
    private QualityRatingDto? _rating;
    /// <summary>
    /// The input key of the last rating; UpdateQualityResult compares against it to skip rating
    /// unchanged inputs again.
    /// </summary>
    private string? _ratedInputs;

    public QualityRulesControl()
    {
        // Created before BuildTiles, because BuildTiles sets this tile's ranges from the
        // collective rule and ShowRating iterates over it. BuildTiles also runs before
        // InitializeComponent, so the XAML bindings find tiles in place.
        SummaryScore = new QualityScoreTileViewModel(ReferenceQualityCriteria.CollectiveQuality, Strings.multimax_quality_score, string.Empty);
        SummaryScore.AdjustmentChanged += Tile_AdjustmentChanged;
        BuildTiles();
        InitializeComponent();
        Loaded += QualityRulesControl_Loaded;
    }

    public double ApproxLength { get => (double)GetValue(ApproxLengthProperty); set => SetValue(ApproxLengthProperty, value); }
    public double CalculatedLength { get => (double)GetValue(CalculatedLengthProperty); set => SetValue(CalculatedLengthProperty, value); }
    public double DelayMm { get => (double)GetValue(DelayMmProperty); set => SetValue(DelayMmProperty, value); }
    public double GateMm { get => (double)GetValue(GateMmProperty); set => SetValue(GateMmProperty, value); }
    public double OverlayStart { get => (double)GetValue(OverlayStartProperty); set => SetValue(OverlayStartProperty, value); }
    public double OverlayThreshold { get => (double)GetValue(OverlayThresholdProperty); set => SetValue(OverlayThresholdProperty, value); }
    public string? Polarity { get => (string?)GetValue(PolarityProperty); set => SetValue(PolarityProperty, value); }
    public double RangeMm { get => (double)GetValue(RangeMmProperty); set => SetValue(RangeMmProperty, value); }
    public byte[]? RawGraphData { get => (byte[]?)GetValue(RawGraphDataProperty); set => SetValue(RawGraphDataProperty, value); }
    public int Threshold { get => (int)GetValue(ThresholdProperty); set => SetValue(ThresholdProperty, value); }
    public MultiMaxMode Mode { get => (MultiMaxMode)GetValue(ModeProperty); set => SetValue(ModeProperty, value); }
    public bool QualityControlEnabled { get => (bool)GetValue(QualityControlEnabledProperty); set => SetValue(QualityControlEnabledProperty, value); }
    public bool CanAdjustRangesAndWeights { get => (bool)GetValue(CanAdjustRangesAndWeightsProperty); set => SetValue(CanAdjustRangesAndWeightsProperty, value); }
    public bool AdjustmentControlsOpen { get => (bool)GetValue(AdjustmentControlsOpenProperty); set => SetValue(AdjustmentControlsOpenProperty, value); }

    /// <summary>
    /// The collective score; the measurement panel's quality tile shows its theme and image.
    /// </summary>
    public QualityScoreTileViewModel SummaryScore { get; }

    public ObservableCollection<QualityScoreTileViewModel> IndividualQualityScores { get; } = new();

    /// <summary>
    /// The collective score is below its green range, or there is no rating.
    /// </summary>
    public bool IsBelowExpectations { get; private set; } = true;

    /// <summary>
    /// Every rule of the mode, the collective score included, is in its green range.
    /// </summary>
    public bool AllRulesMeetExpectations { get; private set; }

    private bool IsElongation => Mode == MultiMaxMode.Elongation;

    /// <summary>
    /// Rates the current inputs again. Without force, unchanged inputs keep the rating they have.
    /// </summary>
    public void UpdateQualityResult(bool force = false)
    {
        // Invariant formatting keeps the key the same in every culture. Arrays do not override
        // GetHashCode, so a new byte array counts as a change even when its bytes are equal, while
        // an array changed in place does not.
        string inputs = FormattableString.Invariant(
            $"{Mode}|{QualityControlEnabled}|{RangeMm}|{OverlayStart}|{OverlayThreshold}|{Polarity}|{ApproxLength}|{CalculatedLength}|{RawGraphData?.GetHashCode()}");
        if (!force && inputs == _ratedInputs)
            return;

        _ratedInputs = inputs;
        // When quality control is off or Polarity does not parse, the rating is null and every
        // tile shows no data.
        _rating = QualityControlEnabled && MultiMaxPolarity.TryParse(Polarity ?? string.Empty, out bool positive)
            ? Rate(positive, OverlayThreshold)
            : null;
        ShowRating();
    }

    /// <summary>
    /// The rating of the last update, or null when the waveform could not be rated.
    /// </summary>
    public QualityRatingDto? CreateQualityRating() => _rating is null
        ? null
        : new QualityRatingDto { Value = _rating.Value, IndividualScores = new Dictionary<string, double>(_rating.IndividualScores!) };

    /// <summary>
    /// The upper bound of each rule's yellow range, by score key, for the tuner's green checks.
    /// </summary>
    public IReadOnlyDictionary<string, double> CreateGreenThresholds() =>
        Tiles().ToDictionary(tile => tile.ScoreKey, tile => tile.YellowGreenThreshold);

    /// <summary>
    /// Rates the current waveform as if the gauge used the given polarity and overlay threshold;
    /// what the control shows is left as it is.
    /// </summary>
    public QualityRatingDto? CalculateQualityRatingForPolarity(bool positivePolarity, double overlayThreshold) =>
        Rate(positivePolarity, overlayThreshold);

    private QualityRatingDto? Rate(bool positivePolarity, double overlayThreshold)
    {
        var raw = RawGraphData;
        // Rating needs exactly 501 samples, a finite positive range, and a finite overlay start
        // and threshold; any other input gives null instead of an exception.
        if (raw is not { Length: 501 } || !double.IsFinite(RangeMm) || RangeMm <= 0 ||
            !double.IsFinite(OverlayStart) || !double.IsFinite(overlayThreshold))
            return null;

        try
        {
            if (IsElongation)
            {
                // No reference wave is passed, so only the cycle-skip score, which the elongation
                // rules leave out, goes without one.
                var elongation = QualityFactor.CalculateElongation(raw, RangeMm, OverlayStart, overlayThreshold, positivePolarity,
                    null!, 0, 0, 0, positivePolarity, new ElongationQualityWeight
                    {
                        PreTriggerWaveHeightWeight = WeightOf(ReferenceQualityCriteria.PreTriggerWaveHeight),
                        PreTriggerWaveHeightDeltaWeight = WeightOf(ReferenceQualityCriteria.PreTriggerWaveHeightDelta),
                        TriggerWaveHeightWeight = WeightOf(ReferenceQualityCriteria.TriggerWaveHeight),
                    });
                // The elongation rating holds only these three scores. In this mode BuildTiles
                // creates tiles only for the elongation keys, so no tile waits for a score that is
                // not there.
                return new QualityRatingDto
                {
                    Value = elongation.CollectiveQualityScore,
                    IndividualScores = new Dictionary<string, double>
                    {
                        [ReferenceQualityCriteria.TriggerWaveHeight] = elongation.TriggerWaveHeightScore,
                        [ReferenceQualityCriteria.PreTriggerWaveHeight] = elongation.PreTriggerWaveHeightScore,
                        [ReferenceQualityCriteria.PreTriggerWaveHeightDelta] = elongation.PreTriggerWaveHeightDeltaScore,
                    }
                };
            }

            // The reference path also passes ApproxLength and CalculatedLength, and it weights all
            // seven rules.
            var reference = QualityFactor.CalculateReference(raw, RangeMm, OverlayStart, overlayThreshold, positivePolarity,
                ApproxLength, CalculatedLength, new ReferenceQualityWeight
                {
                    PreTriggerWaveHeightWeight = WeightOf(ReferenceQualityCriteria.PreTriggerWaveHeight),
                    PreTriggerWaveHeightDeltaWeight = WeightOf(ReferenceQualityCriteria.PreTriggerWaveHeightDelta),
                    TriggerSpaceCenteringWeight = WeightOf(ReferenceQualityCriteria.TriggerSpaceCentering),
                    TriggerWaveHeightWeight = WeightOf(ReferenceQualityCriteria.TriggerWaveHeight),
                    PeakFlatteningWeight = WeightOf(ReferenceQualityCriteria.PeakFlattening),
                    TriggerPlacementInWaveWindowWeight = WeightOf(ReferenceQualityCriteria.TriggerPlacementInWaveWindow),
                    PhysicalLengthConsistencyWeight = WeightOf(ReferenceQualityCriteria.PhysicalLengthConsistency),
                });
            return new QualityRatingDto
            {
                Value = reference.CollectiveQualityScore,
                IndividualScores = new Dictionary<string, double>
                {
                    [ReferenceQualityCriteria.TriggerPlacementInWaveWindow] = reference.TriggerPlacementInWaveWindow,
                    [ReferenceQualityCriteria.TriggerWaveHeight] = reference.TriggerWaveHeight,
                    [ReferenceQualityCriteria.PreTriggerWaveHeight] = reference.PreTriggerWaveHeight,
                    [ReferenceQualityCriteria.PreTriggerWaveHeightDelta] = reference.PreTriggerWaveHeightDelta,
                    [ReferenceQualityCriteria.TriggerSpaceCentering] = reference.TriggerSpaceCentering,
                    [ReferenceQualityCriteria.PeakFlattening] = reference.PeakFlattening,
                    [ReferenceQualityCriteria.PhysicalLengthConsistency] = reference.PhysicalLengthConsistency,
                }
            };
        }
        catch (ArgumentException)
        {
            // No wave after the overlay start reaches the threshold: nothing to rate.
            return null;
        }
    }

    /// <summary>
    /// A rule that is not weighted counts with weight 1, as the quality maths does by default.
    /// </summary>
    private double WeightOf(string scoreKey)
    {
        // Weights are read from the tiles, not from _rules, so an edited weight takes effect in
        // the forced rating before the save completes. The summary tile is not searched.
        var tile = IndividualQualityScores.FirstOrDefault(t => t.ScoreKey == scoreKey);
        return tile is null || !tile.HasWeight ? 1d : tile.Weight;
    }

    private void ShowRating()
    {
        // Without a rating allGreen starts false, so AllRulesMeetExpectations stays false even
        // though every tile then shows NaN.
        var allGreen = _rating is not null;
        foreach (var tile in Tiles())
        {
            // The summary tile gets the collective value. A tile whose key is missing from the
            // individual scores gets NaN and so shows no data.
            double score = _rating is null
                ? double.NaN
                : tile == SummaryScore
                    ? _rating.Value
                    : _rating.IndividualScores!.TryGetValue(tile.ScoreKey, out var value) ? value : double.NaN;
            ShowScore(tile, score);
            // NaN fails the comparison, so a single unrated tile makes AllRulesMeetExpectations
            // false.
            allGreen &= double.IsFinite(score) && score >= tile.YellowGreenThreshold;
        }

        AllRulesMeetExpectations = allGreen;
        // A NaN collective value, for example when all weights add up to 0, counts as below
        // expectations.
        IsBelowExpectations = _rating is null || !double.IsFinite(_rating.Value) ||
                              _rating.Value < SummaryScore.YellowGreenThreshold;
    }

    private static void ShowScore(QualityScoreTileViewModel tile, double score)
    {
        tile.Value = score;
        // A non-finite score shows a dash and the neutral theme, not the error theme.
        if (!double.IsFinite(score))
        {
            tile.Image = "-";
            tile.Theme = TileDisplayTheme.Neutral;
            tile.StatusTitle = Strings.quality_no_data;
            tile.CurrentValue = string.Format(Strings.quality_current_value_x, "-");
            return;
        }

        string percent = Percent(score);
        tile.Image = percent;
        tile.StatusTitle = percent + " %";
        tile.CurrentValue = string.Format(Strings.quality_current_value_x, percent + " %");
        // With thresholds 0.5 and 0.8, a score of 0.85 shows Success, 0.65 shows Neutral and 0.3
        // shows Error. Neutral also covers the middle band when the rule has no neutral range.
        tile.Theme = score >= tile.YellowGreenThreshold
            ? TileDisplayTheme.Success
            : score < tile.RedYellowThreshold ? TileDisplayTheme.Error : TileDisplayTheme.Neutral;
    }

    /// <summary>
    /// Values outside 0 to 1 are clamped before rounding to whole percent: 1.2 gives "100", -0.1
    /// gives "0", 0.873 gives "87".
    /// </summary>
    private static string Percent(double fraction) =>
        (Math.Clamp(fraction, 0, 1) * 100).ToString("0", CultureInfo.InvariantCulture);

    /// <summary>
    /// The summary tile comes first, followed by the rule tiles in display order.
    /// </summary>
    private IEnumerable<QualityScoreTileViewModel> Tiles() => IndividualQualityScores.Prepend(SummaryScore);

    /// <summary>
    /// One tile per rule the mode rates, in the rules' order, each set to its stored ranges.
    /// </summary>
    private void BuildTiles()
    {
        // These keys only filter which rules get a tile. Tile order follows _rules.
        var scoreKeys = IsElongation
            ? ElongationQualityCriteria.GreenThresholds.Keys
            : ReferenceQualityCriteria.GreenThresholds.Keys;

        // Handlers are removed from the discarded tiles before clearing, so they no longer call
        // back. SummaryScore outlives every rebuild and keeps its single subscription.
        foreach (var tile in IndividualQualityScores)
            tile.AdjustmentChanged -= Tile_AdjustmentChanged;
        IndividualQualityScores.Clear();

        foreach (var rule in _rules)
        {
            // Reverse lookup from the stored key to the score key. A stored rule whose key is not
            // in RuleKeys gets no tile.
            var scoreKey = RuleKeys.FirstOrDefault(entry => entry.Value == rule.ScoreKey).Key;
            if (scoreKey is null)
                continue;

            // The collective rule configures the existing summary tile instead of adding a new
            // one. If _rules lacks that rule, the summary keeps its earlier ranges.
            var tile = scoreKey == ReferenceQualityCriteria.CollectiveQuality ? SummaryScore : null;
            if (tile is null)
            {
                if (!scoreKeys.Contains(scoreKey))
                    continue;
                tile = new QualityScoreTileViewModel(scoreKey, rule.DisplayName, string.Empty);
                tile.AdjustmentChanged += Tile_AdjustmentChanged;
                IndividualQualityScores.Add(tile);
            }

            tile.ConfigureAdjustments(rule.RedYellowThreshold, rule.YellowGreenThreshold, true,
                rule.HasNeutralRange, rule.HasWeight, rule.Weight);
            ShowRanges(tile);
        }

        // Shows the existing rating on the new tiles without computing it again; callers that need
        // a fresh rating call UpdateQualityResult(force: true) afterwards.
        UpdateAdjustmentControls();
        ShowRating();
    }

    private static void ShowRanges(QualityScoreTileViewModel tile)
    {
        // Thresholds 0.5 and 0.8 give "0 – 50 %", "50 – 80 %" and "80 – 100 %". Without a neutral
        // range the middle text is empty.
        string redYellow = Percent(tile.RedYellowThreshold), yellowGreen = Percent(tile.YellowGreenThreshold);
        tile.ErrorText = $"0 – {redYellow} %";
        tile.NeutralText = tile.HasNeutralRange ? $"{redYellow} – {yellowGreen} %" : string.Empty;
        tile.SuccessText = $"{yellowGreen} – 100 %";
    }

    private void UpdateAdjustmentControls()
    {
        // Controls appear only while adjusting is both allowed and opened; clearing either flag
        // hides them on every tile.
        foreach (var tile in Tiles())
            tile.ShowAdjustmentControls = CanAdjustRangesAndWeights && AdjustmentControlsOpen;
    }

    /// <summary>
    /// An async void event handler, so every failure is caught inside it and none reaches the
    /// dispatcher.
    /// </summary>
    private async void QualityRulesControl_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            // A null or empty result keeps the default rules and the tiles already built from
            // them.
            if (await QualityRulesService.GetAsync() is { Count: > 0 } rules)
            {
                _rules = rules;
                BuildTiles();
                UpdateQualityResult(force: true);
            }
        }
        catch
        {
            // The default rules stay in place when the stored ones cannot be read.
        }
    }

    /// <summary>
    /// An administrator's change of a range or weight is saved at once and the rating redone with it.
    /// </summary>
    private async void Tile_AdjustmentChanged(object? sender, EventArgs e)
    {
        // Changes are ignored unless adjusting is allowed, so nothing is shown or saved for them.
        if (sender is not QualityScoreTileViewModel tile || !CanAdjustRangesAndWeights)
            return;

        // The ranges and the rating are updated before the save, so the tile reflects the change
        // whether or not the save succeeds.
        ShowRanges(tile);
        UpdateQualityResult(force: true);

        // Cloned so _rules is left unchanged until the save result or the failure replaces it.
        var rules = _rules.Select(rule => rule.Clone()).ToList();
        // Finds the stored rule through RuleKeys. The weight is copied only to a rule that has
        // one, matching WeightOf, which ignores a tile without a weight.
        if (rules.FirstOrDefault(rule => RuleKeys.TryGetValue(tile.ScoreKey, out var key) && rule.ScoreKey == key) is { } changed)
        {
            changed.RedYellowThreshold = tile.RedYellowThreshold;
            changed.YellowGreenThreshold = tile.YellowGreenThreshold;
            if (changed.HasWeight)
                changed.Weight = tile.Weight;
        }

        try
        {
            // The list the service returns replaces the rules; a null result keeps the locally
            // changed list.
            _rules = await QualityRulesService.SaveAsync(rules) ?? rules;
        }
        catch
        {
            // After a failed save the changed list is still kept in memory, so later edits build
            // on it.
            _rules = rules;
        }
    }

    /// <summary>
    /// Without force, so unchanged inputs skip rating again; see the input key in
    /// UpdateQualityResult.
    /// </summary>
    private static DependencyProperty Register(string name, Type type, object? defaultValue) =>
        DependencyProperty.Register(name, type, typeof(QualityRulesControl),
            new PropertyMetadata(defaultValue, (d, _) => ((QualityRulesControl)d).UpdateQualityResult()));
}
