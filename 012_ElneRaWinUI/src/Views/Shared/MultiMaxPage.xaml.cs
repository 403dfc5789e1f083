/*
 * Runs a cached measurement page: its view model initializes when the page loads, and its
 * measurement control releases resources when the user leaves. Each navigation to the page
 * replaces a cancellation source. Leaving cancels that source and chains a release task onto the
 * previous one. The Loaded handler awaits the pending release before it initializes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using global::BRALEREX.ElneRa.Shared.Diagnostics;
using global::BRALEREX.ElneRa.Shared.ViewModels;
using ElneRa.WinUI.ViewModels;
using BRALEREX.ElneRa.Hardware.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Navigation;

namespace ElneRa.WinUI.Views.Shared;

public sealed partial class MultiMaxPage : BasePageClass
{
	private CancellationTokenSource? _navigationCts;
    private readonly LiveInstanceTracker.LiveInstanceToken _liveToken = LiveInstanceTracker.Track(nameof(MultiMaxPage));
    private Task _releaseResourcesTask = Task.CompletedTask;

	public MultiMaxPage()
	{
		InitializeComponent();
		// With a required cache the same instance is reused across visits, so the token source and
		// release task carry over between navigations.
		NavigationCacheMode = Microsoft.UI.Xaml.Navigation.NavigationCacheMode.Required;
		Loaded += MultiMaxPage_Loaded;
	}

	/// <summary>
	/// Content shown beside the gauge, set by a page that holds this one.
	/// </summary>
	public object? LeftPanelContent
	{
		get => GetValue(LeftPanelContentProperty);
		set => SetValue(LeftPanelContentProperty, value);
	}

	public static readonly DependencyProperty LeftPanelContentProperty =
		DependencyProperty.Register(nameof(LeftPanelContent), typeof(object), typeof(MultiMaxPage), new PropertyMetadata(null));

	private async void MultiMaxPage_Loaded(object sender, RoutedEventArgs e)
	{
		// The source is captured before the await so the check below can catch a navigation that
		// cancelled or replaced it while the release ran; initialization is then skipped.
		var navigationCts = _navigationCts;
		await _releaseResourcesTask;

		if (navigationCts is null || navigationCts.IsCancellationRequested || !ReferenceEquals(_navigationCts, navigationCts))
		{
			return;
		}
		await ViewModel.InitializeAsync(navigationCts.Token);
	}

	protected override void OnNavigatedTo(NavigationEventArgs e)
	{
		base.OnNavigatedTo(e);
		// Cancelling the old source stops any initialization still running under its token.
		_navigationCts?.Cancel();
		_navigationCts?.Dispose();
		_navigationCts = new CancellationTokenSource();

        // Only a parameter in Elongation mode resets the measurement context.
        if (e.Parameter is MultiMaxViewModel
        {
            Mode: MultiMaxMode.Elongation
        })
        {
            ViewModel.ResetMeasurementContext();
        }
	}

	protected override async void OnNavigatedFrom(NavigationEventArgs e)
	{
		base.OnNavigatedFrom(e);
        var measurementControl = MultiMaxMeasurementControl;
		_navigationCts?.Cancel();
        ViewModel.MultiMaxPreferencesLoaded = false;
        var previousRelease = _releaseResourcesTask;
        // A missing control gives a null delegate, so the release step only waits for earlier
        // releases.
        Func<Task>? releaseResources = measurementControl is null ? null : measurementControl.ReleaseResourcesAsync;
        _releaseResourcesTask = ReleaseResourcesAsync(previousRelease, releaseResources);
        await _releaseResourcesTask;
    }

    /// <summary>
    /// Errors from the earlier release and from this one are swallowed, so one failure does not
    /// stop later releases or fault the Loaded handler awaiting this task.
    /// </summary>
    private static async Task ReleaseResourcesAsync(Task previousRelease, Func<Task>? releaseResources)
    {
        try
        {
            await previousRelease;
        }
        catch
        {
        }

        try
        {
            if (releaseResources is not null)
            {
                await releaseResources();
            }
        }
        catch
        {
        }
    }
}
