/*
 * Stores app-wide settings and per-score quality rules in the shared database and offers a small
 * type-keyed registry. QualityRuleSetting keeps every threshold and weight between 0 and 1, keeps
 * yellow-green from dropping below red-yellow, and makes the two equal when a rule has no neutral
 * range. QualityRulesService rebuilds the stored rules against a fixed default list on every read
 * and save. This fills in missing rules, drops unknown or blank keys, and resets thresholds on
 * records saved under older rule versions.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using LiteDB;
using BRALEREX.ElneRa.Database;

namespace BRALEREX.ElneRa.Communication.Services;

// CommonSettings builds from CommonSettings.2.cs, the copy with every setting.

public static class CommonSettingsService
{
    /// <summary>
    /// Falls back to a new instance when the store returns null, so callers always get a settings
    /// object.
    /// </summary>
    public static async Task<CommonSettings> GetAsync() => await CommonDatabaseCollection<CommonSettings>.GetFirstAsync() ?? new CommonSettings();
    public static async Task SaveAsync(CommonSettings settings) => await CommonDatabaseCollection<CommonSettings>.SetAsync(settings, null);
    public static async Task DeleteAsync(CommonSettings settings) => await CommonDatabaseCollection<CommonSettings>.DeleteAsync(settings, null);
}


// LiteDB ID: ScoreKey
public partial class QualityRuleSetting : ObservableObject
{
    /// <summary>
    /// Normalization compares stored RulesVersion with these: below 2 resets every rule's
    /// thresholds; below 4 resets only rules whose default has no neutral range.
    /// </summary>
    public const int PdfDefaultRulesVersion = 2;
    public const int CurrentRulesVersion = 4;

    private string _scoreKey;
    private string _displayName;
    private bool _hasWeight;
    private bool _hasNeutralRange = true;
    /// <summary>
    /// Field initializers skip the clamping setters; these defaults already satisfy 0 ≤ red-yellow
    /// ≤ yellow-green ≤ 1.
    /// </summary>
    private double _redYellowThreshold = 0.20;
    private double _yellowGreenThreshold = 0.80;
    private double _weight = 1.0;
    private int _rulesVersion = CurrentRulesVersion;

    [BsonId]
    public string ScoreKey
    {
        get => _scoreKey;
        set => SetProperty(ref _scoreKey, value, nameof(ScoreKey));
    }

    public string DisplayName
    {
        get => _displayName;
        set => SetProperty(ref _displayName, value, nameof(DisplayName));
    }

    public bool HasWeight
    {
        get => _hasWeight;
        set => SetProperty(ref _hasWeight, value, nameof(HasWeight));
    }

    public bool HasNeutralRange
    {
        get => _hasNeutralRange;
        set
        {
            // Turning the neutral range off collapses yellow-green onto red-yellow; turning it
            // back on leaves both where they are.
            if (SetProperty(ref _hasNeutralRange, value, nameof(HasNeutralRange))
                && !value)
            {
                YellowGreenThreshold = RedYellowThreshold;
            }
        }
    }

    public double RedYellowThreshold
    {
        get => _redYellowThreshold;
        set
        {
            // Clamped before storing, e.g. 1.5 becomes 1.0 and NaN becomes 0.
            var clamped = ClampScore(value);
            if (SetProperty(ref _redYellowThreshold, clamped, nameof(RedYellowThreshold)))
            {
                OnPropertyChanged(nameof(RedYellowThresholdPercent));
                // Keeps yellow-green at or above red-yellow: raising red-yellow from 0.20 to 0.90
                // with yellow-green at 0.80 lifts yellow-green to 0.90. Lowering red-yellow never
                // moves yellow-green.
                if (!HasNeutralRange)
                {
                    YellowGreenThreshold = clamped;
                }
                else if (_yellowGreenThreshold < clamped)
                {
                    YellowGreenThreshold = clamped;
                }
            }
        }
    }

    public double YellowGreenThreshold
    {
        get => _yellowGreenThreshold;
        set
        {
            // With a neutral range the value is floored at red-yellow (red-yellow 0.60, set 0.50,
            // gives 0.60). Without one, any assigned value is ignored and red-yellow is used.
            var clamped = HasNeutralRange
                ? Math.Max(RedYellowThreshold, ClampScore(value))
                : RedYellowThreshold;
            if (SetProperty(ref _yellowGreenThreshold, clamped, nameof(YellowGreenThreshold)))
            {
                OnPropertyChanged(nameof(YellowGreenThresholdPercent));
            }
        }
    }

    public double Weight
    {
        get => _weight;
        // A weight above 1 is stored as 1.
        set => SetProperty(ref _weight, ClampScore(value), nameof(Weight));
    }

    public int RulesVersion
    {
        get => _rulesVersion;
        set => SetProperty(ref _rulesVersion, value, nameof(RulesVersion));
    }

    /// <summary>
    /// Not persisted; 60 maps to 0.60, and writes pass through the clamping threshold setters.
    /// </summary>
    [BsonIgnore]
    public double RedYellowThresholdPercent
    {
        get => RedYellowThreshold * 100;
        set => RedYellowThreshold = value / 100;
    }

    [BsonIgnore]
    public double YellowGreenThresholdPercent
    {
        get => YellowGreenThreshold * 100;
        set => YellowGreenThreshold = value / 100;
    }

    public QualityRuleSetting Clone()
    {
        // Initializer order matters: HasNeutralRange and RedYellowThreshold are set before
        // YellowGreenThreshold, so its clamp sees the copied values and reproduces the source
        // exactly.
        return new QualityRuleSetting
        {
            ScoreKey = ScoreKey,
            DisplayName = DisplayName,
            HasWeight = HasWeight,
            HasNeutralRange = HasNeutralRange,
            RedYellowThreshold = RedYellowThreshold,
            YellowGreenThreshold = YellowGreenThreshold,
            Weight = Weight,
            RulesVersion = RulesVersion,
        };
    }

    private static double ClampScore(double value)
    {
        // Non-finite input maps to 0, not to the nearest bound, so positive infinity becomes 0.
        return double.IsNaN(value) || double.IsInfinity(value)
            ? 0
            : Math.Clamp(value, 0d, 1d);
    }
}

public static class QualityRulesService
{
    private const string CollectionName = "QualityRules";

    public static async Task<IReadOnlyList<QualityRuleSetting>?> GetAsync()
    {
        // Normalized rules are written back, so older stored records are upgraded on every read.
        // The result holds exactly the default keys in default order.
        var rules = NormalizeRules(
            await CommonDatabaseCollection<QualityRuleSetting>.GetAllAsync(CollectionName)).ToList();
        await CommonDatabaseCollection<QualityRuleSetting>.SetAsync(rules, CollectionName);
        return rules;
    }

    public static async Task<IReadOnlyList<QualityRuleSetting>?> SaveAsync(
        IEnumerable<QualityRuleSetting> rules)
    {
        // Rules whose keys are not in the default list are not written.
        var normalizedRules = NormalizeRules(rules).ToList();
        await CommonDatabaseCollection<QualityRuleSetting>.SetAsync(normalizedRules, CollectionName);
        return normalizedRules;
    }

    public static IReadOnlyList<QualityRuleSetting> CreateDefaultRules()
    {
        // Arguments are key, display name, weighted flag, red-yellow, yellow-green and an optional
        // neutral-range flag. The last two rules have equal thresholds and no neutral range.
        return
        [
            CreateRule("CollectiveQualityScore", "Collective quality score", false, 0.60, 0.80),
            CreateRule("PreTriggerWaveHeightDeltaScore", "PreTrigger Wave Height Delta", true, 0.30, 0.50),
            CreateRule("TriggerWaveHeightScore", "Trigger Wave Height", true, 0.60, 0.80),
            CreateRule("TriggerSpaceCenteringScore", "Trigger Space Centering", true, 0.60, 0.80),
            CreateRule("WaveLengthConsistencyScore", "Wave Length Consistency", true, 0.40, 0.70),
            CreateRule("PeakFlatteningScore", "Peak Flattening", true, 0.80, 0.95),
            CreateRule("DdtWaveLengthConsistencyScore", "DDT Wave Length Consistency", true, 0.40, 0.70),
            CreateRule("TriggerPlacementInWaveWindowScore", "Trigger Placement In Wave Window", true, 0.50, 0.50, false),
            CreateRule("PhysicalLengthConsistency", "Physical Length Consistency", true, 0.50, 0.50, false),
        ];
    }

    private static IEnumerable<QualityRuleSetting> NormalizeRules(IEnumerable<QualityRuleSetting>? rules)
    {
        // Blank keys are dropped, duplicates keep their first occurrence, and null input yields an
        // empty map, so every default is returned.
        var existingRules = rules?
            .Where(rule => !string.IsNullOrWhiteSpace(rule.ScoreKey))
            .GroupBy(rule => rule.ScoreKey)
            .ToDictionary(group => group.Key, group => group.First())
            ?? [];

        foreach (var defaultRule in CreateDefaultRules())
        {
            if (!existingRules.TryGetValue(defaultRule.ScoreKey, out var existingRule))
            {
                yield return defaultRule;
                continue;
            }

            // For example, a version-3 TriggerPlacementInWaveWindowScore is reset to 0.50/0.50. A
            // version-3 PeakFlatteningScore keeps its stored thresholds, and any version-1 rule is
            // reset.
            var usePdfThresholdDefaults = existingRule.RulesVersion < QualityRuleSetting.PdfDefaultRulesVersion;
            var useNeutralThresholdDefaults =
                existingRule.RulesVersion < QualityRuleSetting.CurrentRulesVersion
                && !defaultRule.HasNeutralRange;
            var useDefaultThresholds = usePdfThresholdDefaults
                || useNeutralThresholdDefaults;
            // Name and flags always come from the default, so stored values for them are
            // discarded. Stamping the current version makes the resets happen only once.
            yield return new QualityRuleSetting
            {
                ScoreKey = defaultRule.ScoreKey,
                DisplayName = defaultRule.DisplayName,
                HasWeight = defaultRule.HasWeight,
                HasNeutralRange = defaultRule.HasNeutralRange,
                RedYellowThreshold = useDefaultThresholds
                    ? defaultRule.RedYellowThreshold
                    : existingRule.RedYellowThreshold,
                YellowGreenThreshold = useDefaultThresholds
                    ? defaultRule.YellowGreenThreshold
                    : existingRule.YellowGreenThreshold,
                Weight = defaultRule.HasWeight ? existingRule.Weight : 0,
                RulesVersion = QualityRuleSetting.CurrentRulesVersion,
            };
        }
    }

    private static QualityRuleSetting CreateRule(
        string scoreKey,
        string displayName,
        bool hasWeight,
        double redYellowThreshold,
        double yellowGreenThreshold,
        bool hasNeutralRange = true)
    {
        // Weighted rules start at weight 1.0. With hasNeutralRange false, the setters force
        // yellow-green to equal red-yellow.
        return new QualityRuleSetting
        {
            ScoreKey = scoreKey,
            DisplayName = displayName,
            HasWeight = hasWeight,
            HasNeutralRange = hasNeutralRange,
            RedYellowThreshold = redYellowThreshold,
            YellowGreenThreshold = yellowGreenThreshold,
            Weight = hasWeight ? 1.0 : 0.0,
            RulesVersion = QualityRuleSetting.CurrentRulesVersion,
        };
    }
}

/// <summary>
/// Ultra-lightweight service locator for wiring common resources
/// </summary>
public static class ServiceLocator
{
    /// <summary>
    /// Keyed by the compile-time type argument, not the runtime type. It is shared for the whole
    /// process, and registering the same T again replaces the earlier instance.
    /// </summary>
    private static readonly Dictionary<Type, object> _services = [];

    public static void Register<T>(T service)
    {
        _services[typeof(T)] = service;
    }

    public static T Resolve<T>()
    {
        // The dictionary indexer throws KeyNotFoundException when T was never registered.
        return (T)_services[typeof(T)];
    }
}
