using System.Net;
using CommunityToolkit.Mvvm.ComponentModel;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Http;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Helpers;

namespace BRALEREX.ElneRa.Components.Controls;

/// <summary>
/// ViewModel for BoltDisplayControl.
/// Wraps BoltReadDto and handles loading the Hardware structure and dates.
/// </summary>
public partial class BoltDisplayViewModel : ObservableObject
{
    /// <summary>
    /// Gets a value indicating whether a bolt is assigned.
    /// </summary>
    public bool HasBolt => Bolt != null && !string.IsNullOrEmpty(Bolt.Id);

    /// <summary>
    /// Gets the display title for the bolt.
    /// </summary>
    public string Title => !HasBolt 
        ? Strings.common_no_bolt_assigned 
        : $"{TranslateEnum("bolt_diameter_", Bolt!.Diameter)} x {Bolt.NominalLengthMm.FormatCompact(2)}";

    [ObservableProperty]
    public partial BoltReadDto? Bolt { get; set; }

    [ObservableProperty]
    public partial int BoltIndex { get; set; }

    [ObservableProperty]
    public partial BoltConnectionReadDto? BoltHardwareCollection { get; set; }
    
    [ObservableProperty]
    public partial DateTimeOffset? RelevantDate { get; set; }

    /// <summary>
    /// Re-raises Bolt only when it has an Id, then refreshes the derived HasBolt and Title.
    /// </summary>
    public void Initialize()
    {
        if (Bolt != null && !string.IsNullOrEmpty(Bolt.Id))
        {
            OnPropertyChanged(nameof(Bolt));
        }

        OnBoltDisplayChanged();
    }

    public async Task GetBoltDetails()
    {
        if (Bolt != null && !string.IsNullOrEmpty(Bolt.Id))
        {
            // Skipped when the bolt has no assigned joint; BoltHardwareCollection is then
            // cleared.
            if (Bolt.Assignment is { BoltConnection: not null })
                BoltHardwareCollection = await DataContext.Instance.CachedStructureApi(null, [HttpStatusCode.NotFound])
                    .GetBoltConnectionV2Async(Bolt.Assignment.BoltConnection,
                        TenantContext.Instance.CurrentOrganization.Id);
            else
                BoltHardwareCollection = null;

            // Runs whether or not the joint lookup ran, so a bolt without a joint still gets its
            // latest date.
            RelevantDate = GetMaxDate();
        }
        else
        {
            BoltHardwareCollection = null;
            RelevantDate = null;
        }

        // Raised again after the await so bindings reading through Bolt refresh even though the
        // reference is unchanged.
        OnPropertyChanged(nameof(Bolt));
        OnBoltDisplayChanged();
    }
    
    /// <summary>
    /// Returns the latest of the assignment date, last elongation reading and active reference
    /// reading, ignoring any that are missing; null when all three are absent. Only called once
    /// Bolt has been checked for null.
    /// </summary>
    private DateTimeOffset? GetMaxDate()
    {
        DateTimeOffset? maxDate = null;

        if (Bolt!.Assignment != null)
        {
            // maxDate is always null here; the same test is kept so the three blocks read alike.
            if (maxDate is null || maxDate.Value < Bolt.Assignment.AssignedAt) 
                maxDate = Bolt.Assignment.AssignedAt;
        }

        if (Bolt.LatestElongationMeasurement != null)
        {
            if (maxDate is null || maxDate.Value < Bolt.LatestElongationMeasurement.MeasuredAt) 
                maxDate = Bolt.LatestElongationMeasurement.MeasuredAt;
        }

        if (Bolt.ActiveReferenceMeasurement != null)
        {
            if (maxDate is null || maxDate.Value < Bolt.ActiveReferenceMeasurement.MeasuredAt) 
                maxDate = Bolt.ActiveReferenceMeasurement.MeasuredAt;
        }

        return maxDate;
    }

    /// <summary>
    /// HasBolt and Title are computed, so every change they depend on must raise them by hand.
    /// </summary>
    private void OnBoltDisplayChanged()
    {
        OnPropertyChanged(nameof(HasBolt));
        OnPropertyChanged(nameof(Title));
    }

    // Versuche, den String (z.B. "M24") aus den Ressourcen zu laden,
    // falle auf den normalen Enum-Namen (z.B. "Hammerkopf") zurück, falls nichts gefunden wird.
    private static string TranslateEnum(string prefix, Enum value)
    {
        // Strings.ResourceManager ist der Zugriff auf die Ressource-Datei
        return Strings.ResourceManager.GetString(
                   prefix + value.ToString().ToLower())
               ?? value.ToString();
    }

    partial void OnBoltChanged(BoltReadDto? value) => OnBoltDisplayChanged();

    /// <summary>
    /// Neither index nor date feeds Title, yet both still raise the derived properties.
    /// </summary>
    partial void OnBoltIndexChanged(int value) => OnBoltDisplayChanged();

    partial void OnBoltHardwareCollectionChanged(BoltConnectionReadDto? value) => OnBoltDisplayChanged();

    partial void OnRelevantDateChanged(DateTimeOffset? value) => OnBoltDisplayChanged();
}
