/*
 * Renders a clickable tile with an image, title, main content, an optional collapsible details
 * area and an overflow menu built from Menu. Dependency-property callbacks drive it: Theme and
 * Highlight restyle the brushes, while Details, ShowDetails and ShowDetailsChrevron restyle,
 * re-track and re-show the details area. Clicking the tile toggles the details (when there are
 * visible details), runs ClickCommand and then raises Click, in that order. When the Details
 * element's own Visibility changes, a callback registered on Loaded and removed on Unloaded
 * refreshes the layout. Any change to the Menu collection or to a menu item rebuilds the flyout
 * from scratch.
 */
using ElneRa.Shared.Helpers;
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Windows.Input;

namespace BRALEREX.ElneRa.Components.Controls
{
	public sealed partial class TileDisplayControl : UserControl
	{
		/// <summary>
		/// Menu items shown in the overflow flyout; edits to the collection, or Changed events from
		/// items in it, rebuild the flyout.
		/// </summary>
		public ObservableCollection<TileDisplayMenuItem> Menu { get; } = [];
		/// <summary>
		/// The UIElement currently watched for Visibility changes, taken from Details; null when
		/// Details is not a UIElement or tracking was cleared.
		/// </summary>
		private UIElement? trackedDetailsElement;
		/// <summary>
		/// Token returned by RegisterPropertyChangedCallback for trackedDetailsElement; zero means
		/// no callback is registered.
		/// </summary>
		private long trackedDetailsVisibilityToken;

		public TileDisplayControl()
		{
			// Must run first, because every following call touches named parts from the XAML.
			InitializeComponent();
			Menu.CollectionChanged += Menu_CollectionChanged;
			// Brushes are not applied here; SetTheme runs only from the Theme, Highlight and
			// details-property callbacks.
			RefreshMenuFlyout();
			// RefreshDetailsVisibility also sets the WrapGrid row heights, so the initial layout
			// matches the collapsed state.
			RefreshDetailsVisibility();
			Loaded += TileDisplayControl_Loaded;
			Unloaded += TileDisplayControl_Unloaded;
			ImageControl.Loaded += ImageControl_Loaded;
			ImageControl.SizeChanged += ImageControl_SizeChanged;
		}

		private void TileDisplayControl_Loaded(
			object sender,
			RoutedEventArgs e)
		{
			// Tracking is removed on Unloaded, so it is set up again here when the control returns
			// to the tree.
			UpdateDetailsTracking();
			RefreshDetailsVisibility();
		}

		private void TileDisplayControl_Unloaded(
			object sender,
			RoutedEventArgs e)
		{
			// Releases the Visibility callback on the Details element so a detached tile does not
			// keep reacting to it.
			ClearDetailsTracking();
		}

		private void ImageControl_Loaded(
			object sender,
			RoutedEventArgs e)
		{
			UpdateImageControlSize();
		}

		private void ImageControl_SizeChanged(
			object sender,
			SizeChangedEventArgs e)
		{
			UpdateImageControlSize();
		}

		private void UpdateImageControlSize()
		{
			// Before layout, ActualHeight can be zero, so such values are skipped rather than
			// applied as a width.
			var height = ImageControl.ActualHeight;

			if (height <= 0 || double.IsNaN(height) || double.IsInfinity(height))
			{
				return;
			}

			// Keeps the image area at least as wide as it is tall; for example, a 48-pixel-high
			// image area gets a MinWidth of 48.
			ImageControl.MinWidth = height;
		}

		public TileDisplayTheme Theme
		{
			get => (TileDisplayTheme)GetValue(ThemeProperty);
			set => SetValue(ThemeProperty, value);
		}

		/// <summary>
		/// The default is Main; OnThemeChanged runs only when the value actually changes.
		/// </summary>
		public static readonly DependencyProperty ThemeProperty =
			DependencyProperty.Register(
			nameof(Theme),
			typeof(TileDisplayTheme),
			typeof(TileDisplayControl),
			new PropertyMetadata(TileDisplayTheme.Main, OnThemeChanged));

		public event RoutedEventHandler? Click;

		public ICommand? ClickCommand
		{
			get => (ICommand?)GetValue(ClickCommandProperty);
			set => SetValue(ClickCommandProperty, value);
		}

		public static readonly DependencyProperty ClickCommandProperty =
			DependencyProperty.Register(
			nameof(ClickCommand),
			typeof(ICommand),
			typeof(TileDisplayControl),
			new PropertyMetadata(null));

		public object? ClickCommandParameter
		{
			get => GetValue(ClickCommandParameterProperty);
			set => SetValue(ClickCommandParameterProperty, value);
		}

		public static readonly DependencyProperty ClickCommandParameterProperty =
			DependencyProperty.Register(
			nameof(ClickCommandParameter),
			typeof(object),
			typeof(TileDisplayControl),
			new PropertyMetadata(null));

		public string? Image
		{
			get => (string?)GetValue(ImageProperty);
			set => SetValue(ImageProperty, value);
		}

		public static readonly DependencyProperty ImageProperty =
			DependencyProperty.Register(
			nameof(Image),
			typeof(string),
			typeof(TileDisplayControl),
			new PropertyMetadata(null));

		public double MaxImageHeight
		{
			get => (double)GetValue(MaxImageHeightProperty);
			set => SetValue(MaxImageHeightProperty, value);
		}

		/// <summary>
		/// The default of positive infinity means no limit, and ApplyMaxImageHeight then clears any
		/// MaxHeight set locally.
		/// </summary>
		public static readonly DependencyProperty MaxImageHeightProperty =
			DependencyProperty.Register(
			nameof(MaxImageHeight),
			typeof(double),
			typeof(TileDisplayControl),
			new PropertyMetadata(double.PositiveInfinity, OnMaxImageHeightChanged));

		public bool ShowImageInTitle
		{
			get => (bool)GetValue(ShowImageInTitleProperty);
			set => SetValue(ShowImageInTitleProperty, value);
		}

		public static readonly DependencyProperty ShowImageInTitleProperty =
			DependencyProperty.Register(
			nameof(ShowImageInTitle),
			typeof(bool),
			typeof(TileDisplayControl),
			new PropertyMetadata(false));

		public object? Title
		{
			get => GetValue(TitleProperty);
			set => SetValue(TitleProperty, value);
		}

		public static readonly DependencyProperty TitleProperty =
			DependencyProperty.Register(
			nameof(Title),
			typeof(object),
			typeof(TileDisplayControl),
			new PropertyMetadata(null));

		public string? Label
		{
			get => (string?)GetValue(LabelProperty);
			set => SetValue(LabelProperty, value);
		}

		public static readonly DependencyProperty LabelProperty =
			DependencyProperty.Register(
			nameof(Label),
			typeof(string),
			typeof(TileDisplayControl),
			new PropertyMetadata(null));

		public double MinTitleHeight
		{
			get => (double)GetValue(MinTitleHeightProperty);
			set => SetValue(MinTitleHeightProperty, value);
		}

		public static readonly DependencyProperty MinTitleHeightProperty =
			DependencyProperty.Register(
			nameof(MinTitleHeight),
			typeof(double),
			typeof(TileDisplayControl),
			new PropertyMetadata(0d));

		public double MaxTitleHeight
		{
			get => (double)GetValue(MaxTitleHeightProperty);
			set => SetValue(MaxTitleHeightProperty, value);
		}

		public static readonly DependencyProperty MaxTitleHeightProperty =
			DependencyProperty.Register(
			nameof(MaxTitleHeight),
			typeof(double),
			typeof(TileDisplayControl),
			new PropertyMetadata(double.PositiveInfinity));

		public object? Description
		{
			get => GetValue(DescriptionProperty);
			set => SetValue(DescriptionProperty, value);
		}

		public static readonly DependencyProperty DescriptionProperty
			= DependencyProperty.Register(
			nameof(Description),
			typeof(object),
			typeof(TileDisplayControl),
			new PropertyMetadata(null));

		public object? Details
		{
			get => GetValue(DetailsProperty);
			set => SetValue(DetailsProperty, value);
		}

		/// <summary>
		/// Details, ShowDetails and ShowDetailsChrevron share OnDetailsStateChanged, because each
		/// affects layout, styling and the chevron.
		/// </summary>
		public static readonly DependencyProperty DetailsProperty =
			DependencyProperty.Register(
			nameof(Details),
			typeof(object),
			typeof(TileDisplayControl),
			new PropertyMetadata(null, OnDetailsStateChanged));

		/// <summary>
		/// The tile's main area, under the title; the same content as Description.
		/// </summary>
		public object? MainContent
		{
			get => Description;
			set => Description = value;
		}

		/// <summary>
		/// The tile's details area; the same content as Details.
		/// </summary>
		public object? DetailsContent
		{
			get => Details;
			set => Details = value;
		}

		public bool ShowDetails
		{
			get => (bool)GetValue(ShowDetailsProperty);
			set => SetValue(ShowDetailsProperty, value);
		}

		public static readonly DependencyProperty ShowDetailsProperty =
			DependencyProperty.Register(
			nameof(ShowDetails),
			typeof(bool),
			typeof(TileDisplayControl),
			new PropertyMetadata(false, OnDetailsStateChanged));

		/// <summary>
		/// Reads and writes ShowDetailsChevronProperty, even though the registered name is
		/// ShowDetailsChrevron.
		/// </summary>
		public bool ShowDetailsChrevron
		{
			get => (bool)GetValue(ShowDetailsChevronProperty);
			set => SetValue(ShowDetailsChevronProperty, value);
		}

		public static readonly DependencyProperty ShowDetailsChevronProperty =
			DependencyProperty.Register(
			nameof(ShowDetailsChrevron),
			typeof(bool),
			typeof(TileDisplayControl),
			new PropertyMetadata(true, OnDetailsStateChanged));

		public double HeaderOpacity
		{
			get => (double)GetValue(HeaderOpacityProperty);
			set => SetValue(HeaderOpacityProperty, value);
		}

		public static readonly DependencyProperty HeaderOpacityProperty =
			DependencyProperty.Register(
			nameof(HeaderOpacity),
			typeof(double),
			typeof(TileDisplayControl),
			new PropertyMetadata(1d));

		public double DescriptionOpacity
		{
			get => (double)GetValue(DescriptionOpacityProperty);
			set => SetValue(DescriptionOpacityProperty, value);
		}

		public static readonly DependencyProperty DescriptionOpacityProperty =
			DependencyProperty.Register(
			nameof(DescriptionOpacity),
			typeof(double),
			typeof(TileDisplayControl),
			new PropertyMetadata(1d));

		public double DetailsOpacity
		{
			get => (double)GetValue(DetailsOpacityProperty);
			set => SetValue(DetailsOpacityProperty, value);
		}

		public static readonly DependencyProperty DetailsOpacityProperty =
			DependencyProperty.Register(
			nameof(DetailsOpacity),
			typeof(double),
			typeof(TileDisplayControl),
			new PropertyMetadata(0.5d));

		public Thickness DetailsPadding
		{
			get => (Thickness)GetValue(DetailsPaddingProperty);
			set => SetValue(DetailsPaddingProperty, value);
		}

		public static readonly DependencyProperty DetailsPaddingProperty =
			DependencyProperty.Register(
			nameof(DetailsPadding),
			typeof(Thickness),
			typeof(TileDisplayControl),
			new PropertyMetadata(new Thickness(0d)));

		public bool Highlight
		{
			get => (bool)GetValue(HighlightProperty);
			set => SetValue(HighlightProperty, value);
		}

		/// <summary>
		/// Highlight reuses OnThemeChanged because SetBrushes picks its brushes according to
		/// Highlight.
		/// </summary>
		public static readonly DependencyProperty HighlightProperty =
			DependencyProperty.Register(
			nameof(Highlight),
			typeof(bool),
			typeof(TileDisplayControl),
			new PropertyMetadata(false, OnThemeChanged));

		public bool HideHeader
		{
			get => (bool)GetValue(HideHeaderProperty);
			set => SetValue(HideHeaderProperty, value);
		}

		public static readonly DependencyProperty HideHeaderProperty =
			DependencyProperty.Register(
			nameof(HideHeader),
			typeof(bool),
			typeof(TileDisplayControl),
			new PropertyMetadata(false));

		private static void OnMaxImageHeightChanged(
			DependencyObject d,
			DependencyPropertyChangedEventArgs e)
		{
			if (d is TileDisplayControl control)
			{
				control.ApplyMaxImageHeight();
			}
		}

		private void ApplyMaxImageHeight()
		{
			var maxImageHeight = MaxImageHeight;
			// Only finite, non-negative values are applied; for example, 120 sets MaxHeight to
			// 120, while infinity or -1 clear it.
			if (maxImageHeight >= 0 && !double.IsInfinity(maxImageHeight))
			{
				ImageControl.MaxHeight = maxImageHeight;
				return;
			}

			ImageControl.ClearValue(FrameworkElement.MaxHeightProperty);
		}

		private static void OnThemeChanged(
			DependencyObject d,
			DependencyPropertyChangedEventArgs e)
		{
			if (d is TileDisplayControl control)
			{
				control.SetTheme();
			}
		}

		private void SetTheme()
		{
			// Each theme passes resource keys to SetBrushes; a Theme value not listed here leaves
			// the current brushes unchanged.
			if (Theme == TileDisplayTheme.Main)
			{
				SetBrushes(
					"ThemeActionColorBrush",
					"SystemControlHighlightAccentBrush",
					"ThemeBackground1Brush",
					"ThemeBackground1BorderBrush",
					null,
					"ThemeActionIconBackgroundBrush");
			}
			else if (Theme == TileDisplayTheme.Neutral)
			{
				SetBrushes(
					"ThemeAltBackgroundColorBrush",
					"ThemeAltColorBrush",
					"ThemeBackground1Brush",
					"ThemeBackground1BorderBrush");
			}
			else if (Theme == TileDisplayTheme.Success)
			{
				SetBrushes(
					"ThemeSuccessBackgroundColorBrush",
					"ThemeSuccessColorBrush",
					"ThemeBackground1Brush",
					"ThemeBackground1BorderBrush");
			}
			else if (Theme == TileDisplayTheme.Error)
			{
				SetBrushes(
					"ThemeErrorBackgroundColorBrush",
					"ThemeErrorColorBrush",
					"ThemeBackground1Brush",
					"ThemeBackground1BorderBrush");
			}
			else if (Theme == TileDisplayTheme.Transparent)
			{
				// The icon key is null, so the image renderers fall back to their inherited
				// Foreground, and the image background uses the alternate key.
				SetBrushes(
					"ThemeTransparentColorBrush",
					null,
					"ThemeTransparentColorBrush",
					"ThemeTransparentColorBrush",
					"ThemeBackground1Brush");
			}
			else if (Theme == TileDisplayTheme.Minimal)
			{
				SetBrushes(
					"ThemeActionColorBrush",
					"SystemControlHighlightAccentBrush",
					"ThemeTransparentColorBrush",
					"ThemeTransparentColorBrush",
					null,
					"ThemeActionIconBackgroundBrush");
			}
		}

		private void SetBrushes(
			string? highlight,
			string? icon,
			string? background,
			string? backgroundBorder,
			string? altImageBackground = null,
			string? imageBackground = null)
		{
			// When highlighted, the tile and the details container take the highlight brush for
			// both fill and border; otherwise they take the background keys.
			TileButton.Background = DetailsContainer.Background
				= GetBrush(Highlight ? highlight : background);

			TileButton.BorderBrush = DetailsContainer.BorderBrush
				= GetBrush(Highlight ? highlight : backgroundBorder);

			// Precedence is imageBackground, then altImageBackground, then highlight. For Neutral,
			// both are null, so the image gets ThemeAltBackgroundColorBrush.
			ImageControl.Background = GetBrush(
				imageBackground
				?? (string.IsNullOrEmpty(altImageBackground)
					 ? highlight
					 : altImageBackground));
			ShowDetailsIcon.Foreground = GetBrush(highlight);

			// A null icon key gives a null brush, which clears the local Foreground instead of
			// assigning null.
			var foregroundBrush = GetBrush(icon);
			if (foregroundBrush != null)
			{
				ImageRender.Foreground = foregroundBrush;
				TitleImageRender.Foreground = foregroundBrush;
			}
			else
			{
				ImageRender.ClearValue(Control.ForegroundProperty);
				TitleImageRender.ClearValue(Control.ForegroundProperty);
			}

			ApplyTileButtonStyle();

			// Square bottom corners are used only while ShowDetails is true; otherwise all four
			// corners are rounded to 4.
			TileButton.CornerRadius = ShowDetails
				? new CornerRadius(4, 4, 0, 0)
				: new CornerRadius(4);
		}

		private void ApplyTileButtonStyle()
		{
			// When highlighted or expanded, the tile uses the style without hover feedback.
			var styleKey =
				Highlight || ShowDetails
					? "NoHoverTransparentButtonStyle"
					: "TransparentButtonStyle";

			// If the application resources lack the key, or the value found is not a Style, the
			// current style stays.
			if (Application.Current?.Resources is ResourceDictionary resources &&
				resources.TryGetValue(styleKey, out var styleValue) &&
				styleValue is Style style)
			{
				TileButton.Style = style;
			}
		}

		private Brush? GetBrush(string? brushName)
		{
			// Null or empty keys mean no brush, and callers then either assign null or clear the
			// value.
			if (string.IsNullOrEmpty(brushName))
			{
				return null;
			}

			return (Brush)Application.Current.Resources[brushName];
		}

		private void TileButton_Click(
			object sender,
			RoutedEventArgs e)
		{
			// Toggling happens only when the details are present and visible, so a tile without
			// details never changes ShowDetails.
			if (HasVisibleDetails())
			{
				ShowDetails = !ShowDetails;
			}

			// The command runs only when CanExecute returns true for the current parameter; a null
			// command is skipped.
			if (ClickCommand?.CanExecute(ClickCommandParameter) == true)
			{
				ClickCommand.Execute(ClickCommandParameter);
			}

			// Raised after the toggle and the command, with this control as sender and fresh event
			// args.
			Click?.Invoke(this, new RoutedEventArgs());
		}

		private void Menu_CollectionChanged(
			object? sender,
			NotifyCollectionChangedEventArgs e)
		{
			// Removed items stop notifying, so changes to them no longer rebuild this flyout.
			if (e.OldItems != null)
			{
				foreach (TileDisplayMenuItem item in e.OldItems)
				{
					item.Changed -= MenuItem_Changed;
				}
			}

			// Added items are subscribed, so an edit to one of them rebuilds the flyout through
			// MenuItem_Changed.
			if (e.NewItems != null)
			{
				foreach (TileDisplayMenuItem item in e.NewItems)
				{
					item.Changed += MenuItem_Changed;
				}
			}

			RefreshMenuFlyout();
		}

		private void MenuItem_Changed(
			object? sender,
			EventArgs e)
		{
			RefreshMenuFlyout();
		}

		private void RefreshMenuFlyout()
		{
			// The flyout is rebuilt completely each time, so there is no per-item diffing to keep
			// in sync.
			TileMenuFlyout.Items.Clear();

			var enabledItems = 0;
			foreach (var item in Menu)
			{
				// Disabled items are left out entirely instead of being shown greyed.
				if (!item.IsEnabled)
				{
					continue;
				}

				var flyoutItem = new MenuFlyoutItem
				{
					Text = item.Title
				};

				var icon = CreateMenuIcon(item.Icon);
				if (icon != null)
				{
					flyoutItem.Icon = icon;
				}

				// The lambda captures the item and reads DataContext when the entry is clicked,
				// not when the flyout is built.
				flyoutItem.Click += (_, _) =>
				{
					item.InvokeClick(DataContext);
				};

				TileMenuFlyout.Items.Add(flyoutItem);
				enabledItems++;
			}

			if (enabledItems > 0)
			{
				// The dots image is created only once and reused while at least one enabled item
				// exists.
				MenuButton.Content ??= new RenderDemonstrationControl
				{
					Height = 20,
					Image = "menu-dots.svg"
				};

				MenuButton.Visibility = Visibility.Visible;
			}
			else
			{
				// With no enabled items, the button is hidden and its content released; a later
				// rebuild with items creates it again.
				MenuButton.Visibility = Visibility.Collapsed;
				MenuButton.Content = null;
			}
		}

		private static void OnDetailsStateChanged(
			DependencyObject d,
			DependencyPropertyChangedEventArgs e)
		{
			if (d is TileDisplayControl control)
			{
				// SetTheme runs again because the button style and corner radius depend on
				// ShowDetails.
				control.SetTheme();
				// Details may now hold a different element, so the Visibility callback is moved to
				// it.
				control.UpdateDetailsTracking();
				control.RefreshDetailsVisibility();
			}
		}

		private void RefreshDetailsVisibility()
		{
			var hasVisibleDetails = HasVisibleDetails();
			// Both conditions are needed. For example, a collapsed Details element with
			// ShowDetails true still hides the container.
			var showDetails = hasVisibleDetails && ShowDetails;

			DetailsContainer.Visibility =
				showDetails ? Visibility.Visible : Visibility.Collapsed;
			// The chevron depends on ShowDetailsChrevron and on visible details, not on
			// ShowDetails, so it stays available for re-expanding.
			ShowDetailsButton.Visibility =
				ShowDetailsChrevron && hasVisibleDetails
					? Visibility.Visible
					: Visibility.Collapsed;

			// Switches between the two glyphs according to whether the details are shown.
			ShowDetailsIcon.Glyph =
				showDetails ? "\uE70E" : "\uE70D";

			// The help text is set only when this environment variable equals "1"; otherwise it is
			// left untouched.
			var smokeMode = Environment.GetEnvironmentVariable("ELNERA_AUTOMATION_SMOKE") == "1";
			if (smokeMode)
			{
				AutomationProperties.SetHelpText(TileButton, showDetails ? "Expanded" : "Collapsed");
			}

			ApplyWrapGridRowHeights(showDetails);
		}

		private void ApplyWrapGridRowHeights(bool hasDetailsShown)
		{
			// Moves the star row: rows 0 and 1 swap between Auto and star sizing, so WrapGrid
			// needs at least two row definitions.
			WrapGrid.RowDefinitions[0].Height = hasDetailsShown
				? GridLength.Auto
				: new GridLength(1, GridUnitType.Star);

			WrapGrid.RowDefinitions[1].Height = hasDetailsShown
				? new GridLength(1, GridUnitType.Star)
				: GridLength.Auto;
		}

		private bool HasVisibleDetails()
		{
			// A non-null value that is not a UIElement, such as a string, counts as visible; a
			// UIElement counts only when its Visibility is Visible.
			return Details != null &&
				   (Details is not UIElement element ||
				   element.Visibility == Visibility.Visible);
		}

		private void UpdateDetailsTracking()
		{
			// Clearing first removes the callback from any previously tracked element before
			// switching to the current Details.
			ClearDetailsTracking();

			trackedDetailsElement = Details as UIElement;
			trackedDetailsVisibilityToken = 0;

			if (trackedDetailsElement != null)
			{
				trackedDetailsVisibilityToken =
					trackedDetailsElement.RegisterPropertyChangedCallback(
						UIElement.VisibilityProperty,
						(_, _) => RefreshDetailsVisibility());
			}
		}

		private void ClearDetailsTracking()
		{
			// A zero token means nothing was registered, so there is nothing to unregister.
			if (trackedDetailsElement != null && trackedDetailsVisibilityToken != 0)
			{
				trackedDetailsElement.UnregisterPropertyChangedCallback(
					UIElement.VisibilityProperty,
					trackedDetailsVisibilityToken);
			}

			trackedDetailsElement = null;
			trackedDetailsVisibilityToken = 0;
		}

		private static IconElement? CreateMenuIcon(string? icon)
		{
			// Null, empty or whitespace values produce no icon, and the flyout entry stays without
			// one.
			if (string.IsNullOrWhiteSpace(icon))
			{
				return null;
			}

			var trimmedIcon = icon.Trim();
			// Text is treated as an image only if it ends in a known image extension and resolves
			// to an absolute URI.
			if (IsImageIconPath(trimmedIcon) &&
				TryResolveIconUri(trimmedIcon, out var imageUri))
			{
				try
				{
					// SVG files use SvgImageSource and the other extensions use BitmapImage.
					return trimmedIcon.EndsWith(".svg", StringComparison.OrdinalIgnoreCase)
						? new ImageIcon
						{
							Source = new SvgImageSource(imageUri!)
						}
						: new ImageIcon
						{
							Source = new BitmapImage(imageUri!)
						};
				}
				catch
				{
					// If creating the image source throws, the trimmed text is shown as a font
					// glyph instead.
					return new FontIcon
					{
						Glyph = trimmedIcon
					};
				}
			}

			// Non-image text, or an image path that cannot be resolved, is used directly as a font
			// glyph.
			return new FontIcon
			{
				Glyph = trimmedIcon
			};
		}

		private static bool IsImageIconPath(
			string icon)
		{
			return icon.EndsWith(".svg", StringComparison.OrdinalIgnoreCase) ||
				   icon.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase) ||
				   icon.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ||
				   icon.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) ||
				   icon.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase);
		}

		private static bool TryResolveIconUri(
			string icon,
			out Uri? uri)
		{
			// The lookups are tried in order: an absolute URI as given, then a rooted path
			// expanded to a full path, then a file under the install path's Assets folder.
			if (Uri.TryCreate(icon, UriKind.Absolute, out uri))
			{
				return true;
			}

			if (Path.IsPathRooted(icon) &&
				Uri.TryCreate(Path.GetFullPath(icon), UriKind.Absolute, out uri))
			{
				return true;
			}

			// For example, "gear.png" is neither absolute nor rooted, so it becomes the install
			// path combined with Assets and gear.png.
			var installPath = Installation.GetInstallPath();
			if (Uri.TryCreate(
				Path.Combine(installPath, "Assets", icon),
				UriKind.Absolute,
				out uri))
			{
				return true;
			}

			// Reached only when the install-path combination is not an absolute URI either; uri is
			// reset to null before returning false.
			uri = null;
			return false;
		}
	}
}
