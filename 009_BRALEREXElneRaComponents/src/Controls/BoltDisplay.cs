/*
 * Shows one bolt as a clickable tile whose details can be opened or closed, and keeps that open
 * state in step with an inner tile, a view model and any sibling displays. Dependency properties
 * feed the bolt and its index into the view model and then refresh the compiled bindings, while
 * computed getters build the image, title and label text the markup binds to. A click flips
 * ShowDetails, and the change callback closes other displays found in an enclosing list or the
 * visual tree, then runs the shown or hidden command and raises the matching event.
 * UpdateBoltTileState copies highlight, details visibility and automation identity onto the inner
 * tile after each of these changes.
 */
#nullable enable
namespace BRALEREX.ElneRa.Components.Controls;

using Converters;
using Http.TaggedHardware;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Automation;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Automation.Peers;
using BRALEREX.ElneRa.Shared.Localization;

public sealed partial class BoltDisplay : UserControl
{
    /// <summary>
    /// One converter instance is shared by every display; DisplayLabel uses it to format the view
    /// model's relevant date when no Label is set.
    /// </summary>
    static readonly DateTimeDisplayConverter DateTimeDisplay = new DateTimeDisplayConverter();
    /// <summary>
    /// This event and DetailsHiddenClick are raised from OnShowDetailsChanged with the Bolt as
    /// sender and null arguments, not with this control as sender.
    /// </summary>
    public event RoutedEventHandler DetailsShownClick;
    public event RoutedEventHandler DetailsHiddenClick;
    public event RoutedEventHandler Click;

    /// <summary>
    /// Created with the control and never replaced, so every callback below writes to the same view
    /// model instance.
    /// </summary>
    BoltDisplayViewModel ViewModel { get; } = new();

    public BoltDisplay()
    {
        InitializeComponent();

        Loaded += BoltDisplay_Loaded;
        BoltTile.Click += BoltTile_Click;

        // Runs before Loaded so the inner tile starts with highlight and details matching the
        // default ShowDetails of false; Loaded repeats it after the view model initializes.
        UpdateBoltTileState();
    }

    void BoltDisplay_Loaded(object sender, RoutedEventArgs e)
    {
        ViewModel.Initialize();
        UpdateBoltTileState();
    }

    /// <summary>
    /// Has three cases: selection disabled, no bolt loaded, or a normal toggle. The first two close
    /// the details and raise Click once each. The early return keeps the no-bolt case from raising
    /// Click a second time. UpdateBoltTileState is also called directly because the ShowDetails
    /// callback only runs when the value actually changes.
    /// </summary>
    void BoltTile_Click(object sender, RoutedEventArgs e)
    {
        if (CanSelect == false)
        {
            ShowDetails = false;
            UpdateBoltTileState();
        }
        else
        {
            if (ViewModel.HasBolt == false)
            {
                ShowDetails = false;
                UpdateBoltTileState();
                Click?.Invoke(this, e);
                return;
            }
            else
            {
                // Going from closed to open makes OnShowDetailsChanged close the siblings and run
                // the shown command.
                ShowDetails = !ShowDetails;
                UpdateBoltTileState();
            }
        }
        
        Click?.Invoke(this, e);
    }

    #region Command
    public ICommand DetailsShownCommand
    {
        get => (ICommand)GetValue(DetailsShownCommandProperty);
        set => SetValue(DetailsShownCommandProperty, value);
    }

    public static readonly DependencyProperty DetailsShownCommandProperty = DependencyProperty.Register(
        nameof(DetailsShownCommand), typeof(ICommand), typeof(BoltDisplay), new PropertyMetadata(null));

    public ICommand DetailsHiddenCommand
    {
        get => (ICommand)GetValue(DetailsHiddenCommandProperty);
        set => SetValue(DetailsHiddenCommandProperty, value);
    }

    public static readonly DependencyProperty DetailsHiddenCommandProperty = DependencyProperty.Register(
        nameof(DetailsHiddenCommand), typeof(ICommand), typeof(BoltDisplay), new PropertyMetadata(null));
    #endregion

    #region Index
    public int? Index
    {
        get => (int?)GetValue(IndexProperty);
        set => SetValue(IndexProperty, value);
    }

    /// <summary>
    /// A null Index leaves the view model's BoltIndex as it was rather than resetting it.
    /// Bindings.Update re-evaluates the compiled bindings so TileImage picks up the new number.
    /// </summary>
    public static readonly DependencyProperty IndexProperty = DependencyProperty.Register(
       nameof(Index), typeof(int?), typeof(BoltDisplay), new PropertyMetadata(null, (s, _) => {
           var self = (BoltDisplay)s;
           if (self.Index != null)
               self.ViewModel.BoltIndex = self.Index.Value;
           self.Bindings.Update();
           self.UpdateBoltTileAutomationProperties();
       }));
    #endregion

    #region Image
    public string? ImageOverride
    {
        get => (string?)GetValue(ImageOverrideProperty);
        set => SetValue(ImageOverrideProperty, value);
    }

    public static readonly DependencyProperty ImageOverrideProperty = DependencyProperty.Register(
       nameof(ImageOverride), typeof(string), typeof(BoltDisplay), new PropertyMetadata(null, (s, _) => ((BoltDisplay)s).Bindings.Update()));

    /// <summary>
    /// An override wins when it is not blank. Otherwise the zero-based index is shown one-based, so
    /// BoltIndex 2 gives "3". An index of -1, which the Bolt callback sets when there is no index,
    /// gives 0, which fails the check and falls back to the icon file.
    /// </summary>
    public string TileImage
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(ImageOverride))
                return ImageOverride;
            var number = ViewModel.BoltIndex + 1;
            if (number > 0)
                return number.ToString(CultureInfo.CurrentCulture);
            return "bolt-icon.svg";
        }
    }
    #endregion

    #region Title
    /// <summary>
    /// A non-blank Label is shown as is. Otherwise the relevant date is converted with true as the
    /// parameter, and a null result becomes an empty string.
    /// </summary>
    public string? DisplayLabel => string.IsNullOrWhiteSpace(Label)
        ? (DateTimeDisplay.Convert(ViewModel.RelevantDate, typeof(string), true, null)?.ToString() ?? string.Empty)
        : Label;

    /// <summary>
    /// With prefix "Bolt" and title "Main" the result is "Bolt - Main". A blank title gives just
    /// "Bolt", and a blank prefix gives the title, or an empty string when the view model's title
    /// is null.
    /// </summary>
    public string DisplayTitle
    {
        get
        {
            var title = ViewModel.Title ?? string.Empty;
            if (string.IsNullOrWhiteSpace(TitlePrefix))
                return title;
            if (!string.IsNullOrWhiteSpace(title))
                return $"{TitlePrefix} - {title}";
            return TitlePrefix;
        }
    }

    #endregion

    #region Prefix
    public string? TitlePrefix
    {
        get => (string?)GetValue(TitlePrefixProperty);
        set => SetValue(TitlePrefixProperty, value);
    }

    public static readonly DependencyProperty TitlePrefixProperty = DependencyProperty.Register(
       nameof(TitlePrefix), typeof(string), typeof(BoltDisplay), new PropertyMetadata(null, (s, _) => ((BoltDisplay)s).Bindings.Update()));
    #endregion

    #region Label
    public string? Label
    {
        get => (string?)GetValue(LabelProperty);
        set => SetValue(LabelProperty, value);
    }

    public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
       nameof(Label), typeof(string), typeof(BoltDisplay), new PropertyMetadata(null, (s, _) => ((BoltDisplay)s).Bindings.Update()));
    #endregion

    #region Show Collection
    public bool ShowCollection
    {
        get => (bool)GetValue(ShowCollectionProperty);
        set => SetValue(ShowCollectionProperty, value);
    }

    public static readonly DependencyProperty ShowCollectionProperty = DependencyProperty.Register(
       nameof(ShowCollection), typeof(bool), typeof(BoltDisplay), new PropertyMetadata(true));

    #endregion

    #region Show Description
    public bool ShowDescription
    {
        get => (bool)GetValue(ShowDescriptionProperty);
        set => SetValue(ShowDescriptionProperty, value);
    }

    /// <summary>
    /// The callback fires only when the value changes, so the inner tile's Description is assigned
    /// only on a change away from or back to the default of true.
    /// </summary>
    public static readonly DependencyProperty ShowDescriptionProperty = DependencyProperty.Register(
        nameof(ShowDescription), typeof(bool), typeof(BoltDisplay), new PropertyMetadata(true, OnShowDescriptionChanged));

    static void OnShowDescriptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var self = (BoltDisplay)d;
        self.UpdateDescriptionState();
    }
    #endregion

    #region Bolt
    public BoltReadDto? Bolt
    {
        get => (BoltReadDto?)GetValue(BoltProperty);
        set => SetValue(BoltProperty, value);
    }

    /// <summary>
    /// Index priority is the explicit Index, then the bolt's assignment index, then -1. If the new
    /// bolt equals the one the view model already holds, details are not fetched again, but the
    /// bindings are still refreshed.
    /// </summary>
    public static readonly DependencyProperty BoltProperty = DependencyProperty.Register(
       nameof(Bolt), typeof(BoltReadDto), typeof(BoltDisplay), new PropertyMetadata(null, (s, _) => {
           var self = (BoltDisplay)s;
           var refresh = self.ViewModel.Bolt == self.Bolt;
           self.ViewModel.Bolt = self.Bolt;
           if (self.Bolt is not null)
           {
               if (self.Index is not null)
                   self.ViewModel.BoltIndex = self.Index.Value;
               else if (self.Bolt.Assignment is not null)
                   self.ViewModel.BoltIndex = self.Bolt.Assignment.Index;
               else
                   self.ViewModel.BoltIndex = -1;
           }
           else
               self.ViewModel.BoltIndex = -1;
           if (!refresh)
               self.GetBoltDetails();
           self.Bindings.Update();
       }));

    /// <summary>
    /// Runs as fire-and-forget from the property callback. Once the view model finishes fetching,
    /// the bindings are refreshed so the loaded details appear.
    /// </summary>
    async void GetBoltDetails()
    {
        await ViewModel.GetBoltDetails();
        Bindings.Update();
    }
    #endregion

    #region Header
    public bool HideHeader
    {
        get => (bool)GetValue(HideHeaderProperty);
        set => SetValue(HideHeaderProperty, value);
    }

    public static readonly DependencyProperty HideHeaderProperty = DependencyProperty.Register(
       nameof(HideHeader), typeof(bool), typeof(BoltDisplay), new PropertyMetadata(false));
    #endregion

    #region Min/Max Title Height
    public double MinTitleHeight
    {
        get => (double)GetValue(MinTitleHeightProperty);
        set => SetValue(MinTitleHeightProperty, value);
    }

    /// <summary>
    /// Defaults to 70. MaxTitleHeight defaults to positive infinity, so the title height is
    /// unbounded unless a maximum is set.
    /// </summary>
    public static readonly DependencyProperty MinTitleHeightProperty = DependencyProperty.Register(
       nameof(MinTitleHeight), typeof(double), typeof(BoltDisplay), new PropertyMetadata(70d));

    public double MaxTitleHeight
    {
        get => (double)GetValue(MaxTitleHeightProperty);
        set => SetValue(MaxTitleHeightProperty, value);
    }

    public static readonly DependencyProperty MaxTitleHeightProperty = DependencyProperty.Register(
       nameof(MaxTitleHeight), typeof(double), typeof(BoltDisplay), new PropertyMetadata(double.PositiveInfinity));
    #endregion

    #region Has Details
    public bool ShowDetailsChrevron
    {
        get => (bool)GetValue(ShowDetailsChevronProperty);
        set => SetValue(ShowDetailsChevronProperty, value);
    }

    /// <summary>
    /// Defaults to false. Nothing in this control changes the value itself.
    /// </summary>
    public static readonly DependencyProperty ShowDetailsChevronProperty = DependencyProperty.Register(
       nameof(ShowDetailsChrevron), typeof(bool), typeof(BoltDisplay), new PropertyMetadata(false));
    #endregion

    #region Show Details
    public bool ShowDetails
    {
        get => (bool)GetValue(ShowDetailsProperty);
        set => SetValue(ShowDetailsProperty, value);
    }

    public static readonly DependencyProperty ShowDetailsProperty = DependencyProperty.Register(
        nameof(ShowDetails), typeof(bool), typeof(BoltDisplay), new PropertyMetadata(false, OnShowDetailsChanged));

    /// <summary>
    /// When details open, every sibling found is set to closed first. Each of those siblings then
    /// goes through this callback's hidden branch. Commands receive the Bolt as parameter and run
    /// only when present and CanExecute returns true.
    /// </summary>
    static void OnShowDetailsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var self = (BoltDisplay)d;
        self.UpdateBoltTileState();
        if (self.ShowDetails)
        {
            var siblings = TryGetSiblings(self);
            foreach (var sibling in siblings)
                sibling.ShowDetails = false;
            if (self.DetailsShownCommand?.CanExecute(self.Bolt) == true)
                self.DetailsShownCommand.Execute(self.Bolt);
            self.DetailsShownClick?.Invoke(self.Bolt, null);
        }
        else
        {
            if (self.DetailsHiddenCommand?.CanExecute(self.Bolt) == true)
                self.DetailsHiddenCommand.Execute(self.Bolt);
            self.DetailsHiddenClick?.Invoke(self.Bolt, null);

        }
    }
    #endregion

    #region Force Hide Details
    public bool ForceHideDetails
    {
        get => (bool)GetValue(ForceHideDetailsProperty);
        set => SetValue(ForceHideDetailsProperty, value);
    }

    /// <summary>
    /// Keeps the tile highlighted but hides its details. For example, ShowDetails true with
    /// ForceHideDetails true gives Highlight true and BoltTile.ShowDetails false.
    /// </summary>
    public static readonly DependencyProperty ForceHideDetailsProperty = DependencyProperty.Register(
        nameof(ForceHideDetails), typeof(bool), typeof(BoltDisplay), new PropertyMetadata(false, OnForceHideDetailsChanged));

    static void OnForceHideDetailsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var self = (BoltDisplay)d;
        self.UpdateBoltTileState();
    }
    #endregion

    #region Theme
    public TileDisplayTheme Theme
    {
        get => (TileDisplayTheme)GetValue(ThemeProperty);
        set => SetValue(ThemeProperty, value);
    }

    /// <summary>
    /// Only changes are forwarded to the inner tile, so the default Main is not pushed by this
    /// callback.
    /// </summary>
    public static readonly DependencyProperty ThemeProperty = DependencyProperty.Register(
        nameof(Theme), typeof(TileDisplayTheme), typeof(BoltDisplay), new PropertyMetadata(TileDisplayTheme.Main, (sender, __) => {
            var self = (BoltDisplay)sender;
            self.BoltTile.Theme = self.Theme;
        }));
    #endregion

    #region Padding
    public Thickness DetailsPadding
    {
        get => (Thickness)GetValue(DetailsPaddingProperty);
        set => SetValue(DetailsPaddingProperty, value);
    }

    public static readonly DependencyProperty DetailsPaddingProperty = DependencyProperty.Register(
        nameof(DetailsPadding), typeof(Thickness), typeof(BoltDisplay), new PropertyMetadata(new Thickness(0)));
    #endregion

    #region Min Width
    public double TileMinWidth
    {
        get => (double)GetValue(TileMinWidthProperty);
        set => SetValue(TileMinWidthProperty, value);
    }

    /// <summary>
    /// Defaults to 260, and each change refreshes the bindings so the markup picks up the new
    /// width.
    /// </summary>
    public static readonly DependencyProperty TileMinWidthProperty = DependencyProperty.Register(
        nameof(TileMinWidth), typeof(double), typeof(BoltDisplay), new PropertyMetadata(260d, (s, _) => ((BoltDisplay)s).Bindings.Update()));
    #endregion

    public bool CanSelect
    {
        get => (bool)GetValue(CanSelectProperty);
        set => SetValue(CanSelectProperty, value);
    }

    /// <summary>
    /// Defaults to true. When false, clicks only close the details and raise Click.
    /// </summary>
    public static readonly DependencyProperty CanSelectProperty = DependencyProperty.Register(
        nameof(CanSelect), typeof(bool), typeof(BoltDisplay), new PropertyMetadata(true));

    void UpdateBoltTileState()
    {
        BoltTile.Highlight = ShowDetails;
        BoltTile.ShowDetails = ShowDetails && !ForceHideDetails;

        UpdateBoltTileAutomationProperties();
    }

    /// <summary>
    /// The tag id is preferred over the bolt id for both the automation id and the accessible name.
    /// When neither is set, whatever values the tile already had are left in place.
    /// </summary>
    void UpdateBoltTileAutomationProperties()
    {
        var tagId = Bolt?.CurrentTag?.TagId;
        if (!string.IsNullOrWhiteSpace(tagId))
        {
            AutomationProperties.SetAutomationId(BoltTile, $"BoltDisplayTag_{tagId}");
            AutomationProperties.SetName(BoltTile, string.Format(Strings.queue_activity_bolt_x, tagId));
            return;
        }

        if (!string.IsNullOrWhiteSpace(Bolt?.Id))
        {
            AutomationProperties.SetAutomationId(BoltTile, $"BoltDisplayId_{Bolt.Id}");
            AutomationProperties.SetName(BoltTile, string.Format(Strings.queue_activity_bolt_x, Bolt.Id));
        }
    }

    void UpdateDescriptionState()
    {
        // Setting Description to null removes the description grid from the tile.
        BoltTile.Description = ShowDescription ? BoltDescriptionGrid : null;
    }

    /// <summary>
    /// Finds the other BoltDisplay controls that share a list with fromControl. Inside a
    /// ListViewItem it asks the owning items control for its containers. Otherwise it climbs the
    /// visual tree until it reaches a parent whose first child is a display and which holds more
    /// than one child. boltDisplay stays fixed to the starting control through the recursion, so
    /// that control is left out at every level. The search returns an empty list when the tree root
    /// is reached.
    /// </summary>
    static List<BoltDisplay> TryGetSiblings(DependencyObject fromControl, BoltDisplay? boltDisplay = null, bool includeSelf = false)
    {
        boltDisplay ??= fromControl as BoltDisplay;
        var siblings = new List<BoltDisplay>();
        var parent = VisualTreeHelper.GetParent(fromControl);
        if (parent == null)
            return siblings;

        if (parent is ListViewItem listViewItem)
        {
            var container = ItemsControl.ItemsControlFromItemContainer(listViewItem);
            if (container != null)
            {
                // ContainerFromItem gives null for items without a realized container, so the
                // first non-null container decides the form.
                var firstItemUi = container.Items.Select(container.ContainerFromItem).FirstOrDefault(c => c != null);
                var siblingBoltItems = new List<BoltDisplay?>();
                // Only the first realized container is checked to decide which form the items take:
                // either the containers are BoltDisplay controls themselves, or they are
                // ListViewItems with a BoltDisplay as the template root.
                if (firstItemUi is BoltDisplay)
                {
                    foreach (var item in container.Items)
                    {
                        // A null entry is added for items without a realized container, and these
                        // are dropped by the null check further down.
                        var siblingBoltItem = container.ContainerFromItem(item) as BoltDisplay;
                        siblingBoltItems.Add(siblingBoltItem);
                    }
                }
                else if (firstItemUi is ListViewItem)
                {
                    foreach (var item in container.Items)
                    {
                        // Items are skipped when the container is not realized or its template
                        // root is not a BoltDisplay.
                        if (container.ContainerFromItem(item) is ListViewItem lvi && lvi.ContentTemplateRoot is BoltDisplay display)
                        {
                            siblingBoltItems.Add(display);
                        }
                    }
                }
                if (siblingBoltItems.Count != 0)
                {
                    foreach (var siblingBoltItem in siblingBoltItems)
                    {
                        if (siblingBoltItem != null && (includeSelf || siblingBoltItem != boltDisplay))
                            siblings.Add(siblingBoltItem!);
                    }
                }
            }
        }
        else
        {
            var childrenOfParent = VisualTreeHelper.GetChildrenCount(parent);
            // Only the first child is tested. Later children that are not displays are simply
            // skipped by the loop.
            if (childrenOfParent > 0 && VisualTreeHelper.GetChild(parent, 0) is BoltDisplay)
            {
                for (int i = 0; i < childrenOfParent; i++)
                {
                    BoltDisplay? siblingBolt = VisualTreeHelper.GetChild(parent, i) as BoltDisplay;
                    if (siblingBolt != null && (includeSelf || siblingBolt != boltDisplay))
                        siblings.Add(siblingBolt!);
                }
                // A parent that holds only this tile (a list item's presenter) is not the list, so
                // the search goes on upward.
                if (childrenOfParent > 1)
                    return siblings;
            }
            // includeSelf is not passed on, so higher levels always use its default of false.
            return TryGetSiblings(parent, boltDisplay);
        }

        return siblings;
    }
}
