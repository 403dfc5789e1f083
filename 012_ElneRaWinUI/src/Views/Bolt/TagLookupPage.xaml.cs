/*
 * Runs the view model's initialization when the page loads, and hides the PenScan element on
 * cancel.
 */
using ElneRa.WinUI.ViewModels;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using BRALEREX.ElneRa.Hardware.Controls;
using System;

namespace ElneRa.WinUI.Views.Bolt;

public sealed partial class TagLookupPage : BasePageClass
{
	public TagLookupPage()
	{
		InitializeComponent();
		// Loaded can fire again when the page re-enters the visual tree, so initialization may run
		// more than once.
		Loaded += TagLookupPage_Loaded;
	}

	private async void TagLookupPage_Loaded(object sender, RoutedEventArgs e)
	{
		await ViewModel.InitializeAsync();
	}

	private void PenScan_Cancel(object sender, RoutedEventArgs e)
	{
		// Collapsed also frees PenScan's layout space.
		PenScan.Visibility = Visibility.Collapsed;
	}
}
