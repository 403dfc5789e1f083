using System.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.ViewModels;

/// <summary>
/// Presentation state shared by the MultiMax bolt flow pages.
/// </summary>
public partial class MultiMaxViewModel : ObservableObject
{
	/// <summary>
	/// The current flow mode.
	/// </summary>
	[ObservableProperty]
	private MultiMaxMode mode = MultiMaxMode.Detached;

	/// <summary>
	/// The accepted tightening result.
	/// </summary>
	[ObservableProperty]
	private CaptureMeasurement? measurement;

	/// <summary>
	/// MultiMax measurement settings.
	/// </summary>
	[ObservableProperty]
	private MultiMaxSettingsViewModel settings = new();

	/// <summary>
	/// Optional reference values for the tightening result.
	/// </summary>
	[ObservableProperty]
	private MultiMaxReferenceViewModel reference = new();

	/// <summary>
	/// Device project constraints associated with the current tightening.
	/// </summary>
	[ObservableProperty]
	private BoltConstraintsDto? hardwareCollectionConstraints;

	/// <summary>
	/// Tagged bolt object associated with the current tightening.
	/// </summary>
	[ObservableProperty]
	private BoltReadDto? boltObject;

	/// <summary>
	/// Indicates whether demo capture mode is enabled by the common settings.
	/// </summary>
	[ObservableProperty]
	private bool debugModeEnabled;

	/// <summary>
	/// Indicates whether the Advanced AutoSet option is enabled by the common settings.
	/// </summary>
	[ObservableProperty]
	private bool advancedAutoSetEnabled = true;

	/// <summary>
	/// Indicates whether MultiMax preferences have been loaded.
	/// </summary>
	[ObservableProperty]
	private bool multiMaxPreferencesLoaded;

	/// <summary>
	/// Loads MultiMax preferences for the current installation.
	/// </summary>
	/// <param name="cancellationToken">Cancellation token.</param>
	/// <returns>A task that completes when preferences have been loaded.</returns>
	public async Task InitializeAsync(CancellationToken cancellationToken = default)
	{
		// Cleared first so pages bound to this flag wait until the new preferences are applied,
		// even when this is a reload.
		MultiMaxPreferencesLoaded = false;

		try
		{
			var preferences = await CommonSettingsService.GetAsync();

			// A cancelled load leaves the previous DebugModeEnabled and AdvancedAutoSetEnabled
			// values untouched and the loaded flag false.
			if (cancellationToken.IsCancellationRequested)
			{
				return;
			}

			DebugModeEnabled = preferences.EnableMultiMaxDemoMode;
			AdvancedAutoSetEnabled = preferences.EnableAdvancedAutoSet;

			// The override applies only when the smoke variable is exactly "1" and the second
			// variable parses as a bool; any other value keeps the stored preference.
			if (Environment.GetEnvironmentVariable("ELNERA_AUTOMATION_SMOKE") == "1"
				&& bool.TryParse(Environment.GetEnvironmentVariable("ELNERA_AUTOMATION_ADVANCED_AUTOSET_ENABLED"), out var advancedAutoSetEnabled))
			{
				AdvancedAutoSetEnabled = advancedAutoSetEnabled;
			}
		}
		finally
		{
			// Runs even when GetAsync throws, so a failed load still reports loaded with the
			// defaults or earlier values; only cancellation keeps it false.
			if (!cancellationToken.IsCancellationRequested)
			{
				MultiMaxPreferencesLoaded = true;
			}
		}
	}

	/// <summary>
	/// Clears context-specific measurement state.
	/// </summary>
	public void ResetMeasurementContext()
	{
		Measurement = null;
		// A fresh instance rather than null, because bindings read Reference without a null check.
		Reference = new();
		HardwareCollectionConstraints = null;
		BoltObject = null;
	}

	[RelayCommand]
	private void Capture(CaptureMeasurement measurement)
	{
		Measurement = measurement;

		// The measurement is stored before advancing so the next step can read it.
		FlowManager.Instance.NextStep();
	}
}
