/*
 * Shows one calibration rod as a tile and makes a group of such displays act like an accordion,
 * where opening one closes the others. The bound rod is copied into a private view model, which is
 * initialized on Loaded, and the theme is forwarded to the inner tile. Turning ShowDetails on
 * finds siblings in the visual tree, switches them off, then runs DetailsShownCommand and raises
 * DetailsShownClick. Turning it off runs the hidden counterparts.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Animation;
using BRALEREX.ElneRa.Http.TaggedHardware;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace BRALEREX.ElneRa.Components.Controls;
public sealed partial class CalibrationRodDisplay : UserControl
{
    public CalibrationRodDisplay()
    {
        this.InitializeComponent();
        // Loaded can fire again when the control re-enters the visual tree, so Initialize may run
        // more than once.
        this.Loaded += CalibrationRodDisplay_Loaded;
    }

    private void CalibrationRodDisplay_Loaded(object sender, RoutedEventArgs e)
    {
        ViewModel.Initialize();
    }

    /// <summary>
    /// The field initializer runs before the constructor body, so the view model exists before any
    /// property callback reads it.
    /// </summary>
    private readonly CalibrationRodViewModel ViewModel = new();

    private void GetSensorDetails()
    {

    }
    #region Properties
    public static readonly DependencyProperty CalibrationRodProperty =
        DependencyProperty.Register(nameof(CalibrationRod),
        typeof(CalibrationRodReadDto),
        typeof(CalibrationRodDisplay),
        new PropertyMetadata(null, (s, _) =>
        {
            var o = ((CalibrationRodDisplay)s);
            // The comparison must come before the view model is overwritten, because after the
            // assignment both sides would always match.
            var same = o.ViewModel.CalibrationRod == o.CalibrationRod;
            ((CalibrationRodDisplay)s).ViewModel.CalibrationRod = o.CalibrationRod;
            if (!same)
                o.GetSensorDetails();
        }));
    public CalibrationRodReadDto CalibrationRod
    {
        get => (CalibrationRodReadDto)GetValue(CalibrationRodProperty);
        set => SetValue(CalibrationRodProperty, value);
    }

    public static readonly DependencyProperty ShowDetailsProperty
        = DependencyProperty.Register(nameof(ShowDetails),
            typeof(bool),
            typeof(CalibrationRodDisplay),
            new PropertyMetadata(false, OnShowDetailsChanged));
    public bool ShowDetails
    {
        get => (bool)GetValue(ShowDetailsProperty);
        set => SetValue(ShowDetailsProperty, value);
    }
    public static readonly DependencyProperty ThemeProperty
    = DependencyProperty.Register(nameof(Theme),
        typeof(TileDisplayTheme),
        typeof(CalibrationRodDisplay),
        new PropertyMetadata(TileDisplayTheme.Main, (sender, __) =>
        {
            var c = ((CalibrationRodDisplay)sender);
            // Callbacks fire only on a real change, so this callback never pushes the default Main
            // to the tile.
            c.CalibrationRodTile.Theme = c.Theme;
        }));
    public TileDisplayTheme Theme
    {
        get => (TileDisplayTheme)GetValue(ThemeProperty);
        set => SetValue(ThemeProperty, value);
    }
    public static readonly DependencyProperty DetailsPaddingProperty
   = DependencyProperty.Register(nameof(DetailsPadding),
       typeof(Thickness),
       typeof(CalibrationRodDisplay),
       new PropertyMetadata(new Thickness(0)));
    public Thickness DetailsPadding
    {
        get => (Thickness)GetValue(DetailsPaddingProperty);
        set => SetValue(DetailsPaddingProperty, value);
    }
    public event RoutedEventHandler? DetailsShownClick;
    public event RoutedEventHandler? DetailsHiddenClick;

    public static readonly DependencyProperty DetailsShownCommandProperty =
           DependencyProperty.Register(nameof(DetailsShownCommand),
               typeof(ICommand),
               typeof(CalibrationRodDisplay),
               new PropertyMetadata(null));

    public ICommand? DetailsShownCommand
    {
        get => (ICommand)GetValue(DetailsShownCommandProperty);
        set => SetValue(DetailsShownCommandProperty, value);
    }

    public static readonly DependencyProperty DetailsHiddenCommandProperty =
            DependencyProperty.Register(nameof(DetailsHiddenCommand),
                typeof(ICommand),
                typeof(CalibrationRodDisplay),
                new PropertyMetadata(null));

    public ICommand? DetailsHiddenCommand
    {
        get => (ICommand)GetValue(DetailsHiddenCommandProperty);
        set => SetValue(DetailsHiddenCommandProperty, value);
    }

    private static void OnShowDetailsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var s = (CalibrationRodDisplay)d;

        if (s.ShowDetails)
        {
            // Setting a sibling to false fires its callback only if it was true. So only the
            // previously open sibling runs DetailsHiddenCommand and raises DetailsHiddenClick.
            foreach (var sibling in TryGetSiblings(s))
                sibling.ShowDetails = false;

            // The == true test treats a null command as not executable. The rod, which may be
            // null, is the command parameter.
            if (s.DetailsShownCommand?.CanExecute(s.CalibrationRod) == true)
                s.DetailsShownCommand.Execute(s.CalibrationRod);

            // The rod is passed as the sender, with null event args, so handlers read the rod from
            // sender.
            s.DetailsShownClick?.Invoke(s.CalibrationRod, null);
        }
        else
        {
            if (s.DetailsHiddenCommand?.CanExecute(s.CalibrationRod) == true)
                s.DetailsHiddenCommand.Execute(s.CalibrationRod);

            s.DetailsHiddenClick?.Invoke(s.CalibrationRod, null);
        }
    }
    #endregion

    /// <summary>
    /// Returns the other displays that sit beside the given one, or an empty list. On the first
    /// call fromControl is the display itself and becomes the reference for self-exclusion.
    /// Recursive calls pass an ancestor as fromControl and carry the original display in
    /// calibrationRodDisplay.
    /// </summary>
    private static List<CalibrationRodDisplay> TryGetSiblings(DependencyObject fromControl, CalibrationRodDisplay? calibrationRodDisplay = null, bool includeSelf = false)
    {
        if (calibrationRodDisplay == null)
            calibrationRodDisplay = fromControl as CalibrationRodDisplay;

        var siblings = new List<CalibrationRodDisplay>();
        var parent = VisualTreeHelper.GetParent(fromControl);
        if (parent == null)
            return siblings;

        if (parent is ListViewItem item)
        {
            var listView = ItemsControl.ItemsControlFromItemContainer(item);
            if (listView != null)
            {
                // The first realized container decides the layout: either the tiles are the
                // containers themselves or they sit as the template root of a ListViewItem.
                var firstContainer = listView.Items.Select(listView.ContainerFromItem).FirstOrDefault(c => c != null);

                var rodDisplays = new List<CalibrationRodDisplay>();
                if (firstContainer is CalibrationRodDisplay)
                {
                    foreach (var listItem in listView.Items)
                    {
                        // ContainerFromItem yields null for items whose container is not realized,
                        // so virtualized items are left out.
                        if (listView.ContainerFromItem(listItem) is CalibrationRodDisplay display)
                            rodDisplays.Add(display);
                    }
                }
                else if (firstContainer is ListViewItem)
                {
                    foreach (var listItem in listView.Items)
                    {
                        if (listView.ContainerFromItem(listItem) is ListViewItem c
                            && c.ContentTemplateRoot is CalibrationRodDisplay display)
                            rodDisplays.Add(display);
                    }
                }

                if (rodDisplays.Count != 0)
                {
                    foreach (var rodDisplay in rodDisplays)
                    {
                        // Check object equality for self-check
                        if (includeSelf || rodDisplay != calibrationRodDisplay)
                            siblings.Add(rodDisplay);
                    }
                }
            }
        }
        else
        {
            var childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            if (childrenCount > 0)
            {
                // Only the first child decides whether this parent holds a group of displays. For
                // children [A, B, TextBlock], searching from A gives [B]. If a TextBlock comes
                // first, nothing is collected at this level.
                var firstChild = VisualTreeHelper.GetChild(parent, 0);
                if (firstChild is CalibrationRodDisplay)
                {
                    for (var i = 0; i < childrenCount; i++)
                    {
                        var child = VisualTreeHelper.GetChild(parent, i);
                        if (child is CalibrationRodDisplay rodDisplay)
                        {
                            // Check object equality for self-check
                            if (includeSelf || rodDisplay != calibrationRodDisplay)
                                siblings.Add(rodDisplay);
                        }
                    }
                }
            }

            // Displays found at this level end the search; otherwise it climbs one level. A lone
            // display inside a Grid keeps climbing until some ancestor's first child is a display,
            // or until the root returns an empty list.
            if (siblings.Count != 0)
                return siblings;

            // includeSelf is not passed on, so upper levels use its default of false.
            return TryGetSiblings(parent, calibrationRodDisplay);
        }

        // The ListView path returns here without climbing further, even when it found no displays.
        return siblings;
    }
}
