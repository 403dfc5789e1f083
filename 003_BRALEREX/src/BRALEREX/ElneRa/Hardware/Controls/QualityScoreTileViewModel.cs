/*
 * Holds the state of one quality-score tile. The score value, image, theme and status texts are
 * set from outside, while two score thresholds and a weight can be edited and are always kept
 * within 0 to 1. ConfigureAdjustments sets which adjustments exist and their starting values
 * without raising AdjustmentChanged. Edits through the threshold, percent or weight setters raise
 * that event only after a value actually changes. The yellow-green threshold never falls below the
 * red-yellow one, and equals it when there is no neutral range.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml;
using BRALEREX.ElneRa.Components.Controls;
using BRALEREX.ElneRa.Shared.Localization;
using System;
using System.Globalization;

namespace BRALEREX.ElneRa.Hardware.Controls
{
    public class QualityScoreTileViewModel : ObservableObject
    {
        /// <summary>
        /// These defaults apply until ConfigureAdjustments replaces them.
        /// </summary>
        private double _redYellowThreshold = 0.6;
        private double _yellowGreenThreshold = 0.8;
        private double _weight = 0.5;
        private bool _showAdjustmentControls;

        /// <summary>
        /// All three flags start true, so every adjustment control counts as present until
        /// configured.
        /// </summary>
        public bool HasColorRange { get; private set; } = true;
        public bool HasNeutralRange { get; private set; } = true;
        public bool HasWeight { get; private set; } = true;

        public QualityScoreTileViewModel(string scoreKey, string title, string summary)
        {
            ScoreKey = scoreKey;
            Title = title;
            // A null summary is stored as empty, and ResetSummary returns to this text.
            BaseSummary = summary ?? string.Empty;
            _summary = BaseSummary;
        }

        public string ScoreKey { get; }
        public string Title { get; }
        public string BaseSummary { get; }

        public event EventHandler? AdjustmentChanged;

        /// <summary>
        /// Writes the backing fields directly rather than through the setters, so no
        /// AdjustmentChanged is raised and no cascade runs. It then raises change notifications for
        /// every derived member so bindings refresh. The flags are set first because the
        /// yellow-green rule depends on hasNeutralRange.
        /// </summary>
        public void ConfigureAdjustments(
            double redYellowThreshold,
            double yellowGreenThreshold,
            bool hasColorRange,
            bool hasNeutralRange,
            bool hasWeight,
            double weight)
        {
            HasColorRange = hasColorRange;
            HasNeutralRange = hasNeutralRange;
            HasWeight = hasWeight;
            OnPropertyChanged(nameof(HasColorRange));
            OnPropertyChanged(nameof(HasNeutralRange));
            OnPropertyChanged(nameof(HasWeight));
            OnPropertyChanged(nameof(ColorRangeVisibility));
            OnPropertyChanged(nameof(WeightVisibility));
            OnPropertyChanged(nameof(AdjustmentControlsVisibility));

            _redYellowThreshold = ClampScore(redYellowThreshold);
            // Example: red 0.7 with yellow 0.5 gives yellow 0.7. With no neutral range, yellow is
            // 0.7 whatever was passed.
            _yellowGreenThreshold = hasNeutralRange
                ? Math.Max(_redYellowThreshold, ClampScore(yellowGreenThreshold))
                : _redYellowThreshold;
            _weight = ClampScore(weight);
            OnPropertyChanged(nameof(RedYellowThreshold));
            OnPropertyChanged(nameof(YellowGreenThreshold));
            OnPropertyChanged(nameof(RangeStartPercent));
            OnPropertyChanged(nameof(RangeEndPercent));
            OnPropertyChanged(nameof(Weight));
            OnPropertyChanged(nameof(WeightDisplayText));
        }

        private string _summary;
        public string Summary
        {
            get => _summary;
            set
            {
                SetProperty(ref _summary, value ?? string.Empty);
            }
        }

        public void ResetSummary()
        {
            Summary = BaseSummary;
        }

        /// <summary>
        /// NaN marks that no score has been set yet.
        /// </summary>
        private double _value = double.NaN;
        public double Value
        {
            get => _value;
            set
            {
                SetProperty(ref _value, value);
            }
        }

        private string _image = "-";
        public string Image
        {
            get => _image;
            set
            {
                SetProperty(ref _image, value);
            }
        }

        private TileDisplayTheme _theme = TileDisplayTheme.Neutral;
        public TileDisplayTheme Theme
        {
            get => _theme;
            set
            {
                SetProperty(ref _theme, value);
            }
        }

        private string _statusTitle = Strings.quality_no_data;
        public string StatusTitle
        {
            get => _statusTitle;
            set
            {
                SetProperty(ref _statusTitle, value);
            }
        }

        /// <summary>
        /// Starts with "-" in place of a value until CurrentValue is assigned.
        /// </summary>
        private string _currentValue = string.Format(Strings.quality_current_value_x, "-");
        public string CurrentValue
        {
            get => _currentValue;
            set
            {
                SetProperty(ref _currentValue, value);
            }
        }

        private string _errorText = string.Empty;
        public string ErrorText
        {
            get => _errorText;
            set
            {
                SetProperty(ref _errorText, value);
            }
        }

        private string _neutralText = string.Empty;
        public string NeutralText
        {
            get => _neutralText;
            set
            {
                SetProperty(ref _neutralText, value);
            }
        }

        private string _successText = string.Empty;
        public string SuccessText
        {
            get => _successText;
            set
            {
                SetProperty(ref _successText, value);
            }
        }

        public double RedYellowThreshold
        {
            get => _redYellowThreshold;
            set
            {
                var normalized = ClampScore(value);
                // SetProperty returns false when the clamped value is unchanged, so nothing is
                // notified or raised.
                if (SetProperty(ref _redYellowThreshold, normalized))
                {
                    OnPropertyChanged(nameof(RangeStartPercent));
                    // Pushes yellow-green up to stay consistent. That setter raises its own
                    // notifications and event, so one edit can raise AdjustmentChanged twice.
                    // Example: with yellow at 0.6, setting red to 0.75 moves yellow to 0.75 and
                    // raises the event from both setters.
                    if (!HasNeutralRange || _yellowGreenThreshold < normalized)
                    {
                        YellowGreenThreshold = normalized;
                    }

                    NotifyAdjustmentChanged();
                }
            }
        }

        public double YellowGreenThreshold
        {
            get => _yellowGreenThreshold;
            set
            {
                // Reads RedYellowThreshold as the floor, so yellow can never be set below red, and
                // without a neutral range any input collapses to red.
                var normalized = HasNeutralRange
                    ? Math.Max(RedYellowThreshold, ClampScore(value))
                    : RedYellowThreshold;
                if (SetProperty(ref _yellowGreenThreshold, normalized))
                {
                    OnPropertyChanged(nameof(RangeEndPercent));
                    NotifyAdjustmentChanged();
                }
            }
        }

        /// <summary>
        /// Maps the 0 to 1 threshold to a 0 to 100 scale. Example: 65 becomes 0.65, and 150 is
        /// clamped to 1 by the underlying setter.
        /// </summary>
        public double RangeStartPercent
        {
            get => RedYellowThreshold * 100d;
            set => RedYellowThreshold = value / 100d;
        }

        public double RangeEndPercent
        {
            get => YellowGreenThreshold * 100d;
            set => YellowGreenThreshold = value / 100d;
        }

        public double Weight
        {
            get => _weight;
            set
            {
                if (SetProperty(ref _weight, ClampScore(value)))
                {
                    OnPropertyChanged(nameof(WeightDisplayText));
                    NotifyAdjustmentChanged();
                }
            }
        }

        /// <summary>
        /// Uses the invariant culture so the number always has a dot and at most two decimals.
        /// Example: 0.5 shows "0.5" and 0.333 shows "0.33".
        /// </summary>
        public string WeightDisplayText => string.Format(Strings.quality_weight_x, Weight.ToString("0.##", CultureInfo.InvariantCulture));

        public bool ShowAdjustmentControls
        {
            get => _showAdjustmentControls;
            set
            {
                if (SetProperty(ref _showAdjustmentControls, value))
                {
                    OnPropertyChanged(nameof(AdjustmentControlsVisibility));
                }
            }
        }

        /// <summary>
        /// Stays collapsed even when ShowAdjustmentControls is true if the tile has neither a color
        /// range nor a weight.
        /// </summary>
        public Visibility AdjustmentControlsVisibility => ShowAdjustmentControls && (HasColorRange || HasWeight)
            ? Visibility.Visible
            : Visibility.Collapsed;

        public Visibility ColorRangeVisibility => HasColorRange ? Visibility.Visible : Visibility.Collapsed;

        public Visibility WeightVisibility => HasWeight ? Visibility.Visible : Visibility.Collapsed;

        private void NotifyAdjustmentChanged()
        {
            AdjustmentChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// NaN and either infinity map to 0 rather than to the nearer bound, so positive infinity
        /// gives 0, not 1.
        /// </summary>
        private static double ClampScore(double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value)
                ? 0d
                : Math.Clamp(value, 0d, 1d);
        }
    }
}
