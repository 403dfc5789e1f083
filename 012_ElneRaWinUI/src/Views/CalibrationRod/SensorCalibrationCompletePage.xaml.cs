/*
 * Builds the page's XAML content, then on each Loaded event awaits asynchronous initialization of
 * the inherited view model.
 */
using ElneRa.WinUI.ViewModels;
using Microsoft.UI.Xaml;
using BRALEREX.ElneRa.Components.Controls;

namespace ElneRa.WinUI.Views.CalibrationRod;

public sealed partial class SensorCalibrationCompletePage : BasePageClass
{
	public SensorCalibrationCompletePage()
	{
		InitializeComponent();
		Loaded += SensorCalibrationCompletePage_Loaded;
	}

	/// <summary>
	/// Event handlers must return void, so InitializeAsync errors reach no awaiting caller.
	/// </summary>
	private async void SensorCalibrationCompletePage_Loaded(object sender, RoutedEventArgs e)
	{
		await ViewModel.InitializeAsync();
	}
}
