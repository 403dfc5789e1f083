/*
 * Collects the data needed to register a new sensor. InitializeAsync loads the size and frequency
 * choices for the current organization and fills the user list with only the signed-in user,
 * preselecting that user. Every property change rechecks whether the chosen size and frequency fit
 * together and refreshes whether CreateSensor may run. CreateSensor posts the serial number, size,
 * frequency and tag to the tagged hardware API, and moves the shared flow forward on success.
 */
using System.Threading.Tasks;
using BRALEREX.ElneRa.Communication.Helpers;
using BRALEREX.ElneRa.Communication.Services;
using BRALEREX.ElneRa.Components.Helpers;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.OfflineResolver.Services;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.UI.Xaml.Controls;

namespace ElneRa.WinUI.ViewModels;

public partial class SensorInformationViewModel : ObservableObject
{
	[ObservableProperty]
	private string? tag;

	[ObservableProperty]
	private string? userId;

	[ObservableProperty]
	private SensorSize selectedSize;

	[ObservableProperty]
	private SensorFrequency selectedFrequency;

	[ObservableProperty]
	private string? serialNumber;

	[ObservableProperty]
	private IEnumerable<ListValueItem> sizes = [];

	[ObservableProperty]
	private IEnumerable<ListValueItem> frequencies = [];

	[ObservableProperty]
	private IEnumerable<ListValueItem> users = [];

	[ObservableProperty]
	private bool sizeAndFrequencyValid;

	public async Task InitializeAsync()
	{
		await AppControl.ShowLoadingAsync();
		try
		{
			var settings = await DataContext.Instance.TaggedHardwareApi().GetSensorSettingsV2Async(TenantContext.Instance.CurrentOrganization!.Id);
			// Select is lazy, so the projection runs again each time the bound view enumerates
			// Sizes.
			Sizes = settings.Sizes.Select(x=>new ListValueItem()
			{
				DisplayName = x.DisplayName,
				Value = x.Value
			});
			Frequencies = settings.Frequencies.Select(x => new ListValueItem()
			{
				DisplayName = x.DisplayName,
				Value = x.Value
			});

			// The list offers only the signed-in user, and UserId is set to that same ID so the
			// entry starts selected.
			Users =
			[
				new ListValueItem{
					DisplayName = TenantContext.Instance.CurrentUser!.Name!,
					Value = TenantContext.Instance.CurrentUser.Id!
				}
			];
			UserId = TenantContext.Instance.CurrentUser.Id!;
		}
		finally
		{
			// Runs even if the settings call throws, so the loading indicator is always hidden.
			AppControl.HideLoading();
		}
	}

	private bool ModelIsValid()
    {
        // A size or frequency at its default value counts as not chosen; for example, leaving
        // SelectedSize unset keeps the command disabled even when the text fields are filled.
        return !string.IsNullOrWhiteSpace(Tag) && !string.IsNullOrWhiteSpace(SerialNumber) && SelectedSize != default && SelectedFrequency != default
            && !string.IsNullOrWhiteSpace(UserId) && SizeAndFrequencyValid;
	}

	protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
	{
		base.OnPropertyChanged(args);

		// While either value is still default the pair counts as valid, so no mismatch shows
		// before both are picked. Setting this property raises another change, but the generated
		// setter raises only when the value differs, so the nested call stops there.
		SizeAndFrequencyValid = SelectedSize == default || SelectedFrequency == default || SensorBoltValidation.ValidFrequencyOfSize(SelectedSize, SelectedFrequency);

		// Re-evaluates ModelIsValid after every change, since nothing else refreshes the command's
		// enabled state.
		CreateSensorCommand?.NotifyCanExecuteChanged();
	}

	[RelayCommand(CanExecute = nameof(ModelIsValid))]
	private async Task CreateSensor()
	{
		var userSettings = await UserSettingsService.GetCurrentSettings();

		// The null-forgiving operators rely on ModelIsValid, which requires Tag and SerialNumber
		// to be non-blank.
		var sensorV2 = await DataContext.Instance.TaggedHardwareApi().CreateSensorV2Async(TenantContext.Instance.CurrentOrganization!.Id, new SensorPostDto()
		{
			Frequency = SelectedFrequency,
			SerialNo = SerialNumber!,
			Size = SelectedSize,
			Tag = new TraceabilityTagDto()
			{
				TagId = Tag!
			}
		});

		// On failure the error toast is shown and the flow stays on this step.
		if (sensorV2 == null)
		{
			AppControl.SetToast(Strings.common_sensor, Strings.common_error, InfoBarSeverity.Error);
			return;
		}

        // The entered tag is formatted into the localized success message.
        AppControl.SetToast(Strings.common_sensor, string.Format(Strings.sensor_registration_with_tag_success, Tag), InfoBarSeverity.Success);
		BRALEREX.ElneRa.WinUI.Helpers.FlowManager.Instance.NextStep();
	}
}
