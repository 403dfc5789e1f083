/*
 * A WinUI user control that shows one SensorReadDto through its own view model and an inner tile,
 * and keeps its details panel open on at most one control among its siblings. Setting Sensor
 * copies the value into the view model and starts a details fetch when the value changed. The view
 * model is initialized on Loaded. Turning ShowDetails on searches the visual tree for other
 * SensorDisplay instances and switches theirs off, then raises the shown command and event.
 * Turning it off raises the hidden pair.
 */
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using BRALEREX.ElneRa.Http.TaggedHardware;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class SensorDisplay : UserControl
{
    /// <summary>
    /// Created at construction because the Sensor callback writes into it, and that callback can
    /// run as soon as a binding sets the property.
    /// </summary>
    private SensorDisplayViewModel ViewModel = new();

    public SensorDisplay()
    {
        InitializeComponent();

        // InitializeAsync runs on every Loaded event rather than in the constructor, so it can run
        // again if the control is removed from the tree and added back.
        Loaded += SensorDisplay_Loaded;
    }

    private async void SensorDisplay_Loaded(object sender, RoutedEventArgs e)
    {
        await ViewModel.InitializeAsync();
    }

    /// <summary>
    /// An async void wrapper lets the synchronous property callback start the fetch without
    /// awaiting it, so the callback returns before the details arrive.
    /// </summary>
    private async void GetSensorDetails()
    {
        await ViewModel.GetSensorDetails();
    }

    public SensorReadDto? Sensor
    {
        get => (SensorReadDto?)GetValue(SensorProperty);
        set => SetValue(SensorProperty, value);
    }

    public static readonly DependencyProperty SensorProperty = DependencyProperty.Register(
        "Sensor",
        typeof(SensorReadDto),
        typeof(SensorDisplay),
        new PropertyMetadata(null, (s, _) =>
        {
            var @this = (SensorDisplay)s;
            // The comparison runs before the view model is overwritten, so it still sees the
            // previous sensor; if the values are equal, no new fetch starts.
            var isSameSensor = @this.ViewModel.Sensor == @this.Sensor;

            @this.ViewModel.Sensor = @this.Sensor;

            if (!isSameSensor) @this.GetSensorDetails();
        }));

    public bool ShowDetails
    {
        get => (bool)GetValue(ShowDetailsProperty);
        set => SetValue(ShowDetailsProperty, value);
    }

    public static readonly DependencyProperty ShowDetailsProperty = DependencyProperty.Register(
        "ShowDetails",
        typeof(bool),
        typeof(SensorDisplay),
        new PropertyMetadata(false, OnShowDetailsChanged));

    public TileDisplayTheme Theme
    {
        get => (TileDisplayTheme)GetValue(ThemeProperty);
        set => SetValue(ThemeProperty, value);
    }

    /// <summary>
    /// The registered name and type match the Theme CLR property, so bindings can resolve it by
    /// name.
    /// </summary>
    public static readonly DependencyProperty ThemeProperty = DependencyProperty.Register(
        nameof(Theme),
        typeof(TileDisplayTheme),
        typeof(SensorDisplay),
        new PropertyMetadata(TileDisplayTheme.Main, (sender, __) =>
        {
            var @this = (SensorDisplay)sender;
            // The default Main is never pushed here, because a property callback runs only on a
            // change and not for the registered default.
            @this.SensorTile.Theme = @this.Theme;
        }));

    public Thickness DetailsPadding
    {
        get => (Thickness)GetValue(DetailsPaddingProperty);
        set => SetValue(DetailsPaddingProperty, value);
    }

    /// <summary>
    /// DetailsPadding has no change callback and only stores the value for readers and bindings.
    /// </summary>
    public static readonly DependencyProperty DetailsPaddingProperty = DependencyProperty.Register(
        "DetailsPadding",
        typeof(Thickness),
        typeof(SensorDisplay),
        new PropertyMetadata(new Thickness(0)));

    private static void OnShowDetailsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var @this = (SensorDisplay)d;

        // Setting a sibling's ShowDetails to false runs that sibling's own callback, so each
        // sibling that was open raises its hidden command and event. Siblings that were already
        // closed raise nothing, since the value does not change.
        if (@this.ShowDetails)
        {
            foreach (var sensorDisplay in TryGetSiblings(@this))
            {
                sensorDisplay.ShowDetails = false;
            }
            
            // The command receives the current Sensor and runs only when CanExecute returns true.
            // The event below fires either way, with the Sensor as sender and null arguments.
            if (@this.DetailsShownCommand?.CanExecute(@this.Sensor) == true)
            {
                @this.DetailsShownCommand.Execute(@this.Sensor);
            }
            
            @this.DetailsShownClick?.Invoke(@this.Sensor, null);
        }
        else
        {
            if (@this.DetailsHiddenCommand?.CanExecute(@this.Sensor) == true)
            {
                @this.DetailsHiddenCommand.Execute(@this.Sensor);
            }
            
            @this.DetailsHiddenClick?.Invoke(@this.Sensor, null);
        }
    }

    public event RoutedEventHandler? DetailsShownClick;
    public event RoutedEventHandler? DetailsHiddenClick;
    
    public ICommand? DetailsShownCommand
    {
        get => (ICommand?)GetValue(DetailsShownCommandProperty);
        set => SetValue(DetailsShownCommandProperty, value);
    }
    
    public ICommand? DetailsHiddenCommand
    {
        get => (ICommand?)GetValue(DetailsHiddenCommandProperty);
        set => SetValue(DetailsHiddenCommandProperty, value);
    }

    public static readonly DependencyProperty DetailsShownCommandProperty = DependencyProperty.Register(
        nameof(DetailsShownCommand),
        typeof(ICommand),
        typeof(SensorDisplay),
        new PropertyMetadata(null));
        
    public static readonly DependencyProperty DetailsHiddenCommandProperty = DependencyProperty.Register(
        nameof(DetailsHiddenCommand),
        typeof(ICommand),
        typeof(SensorDisplay),
        new PropertyMetadata(null));

    /// <summary>
    /// Siblings are looked up from the parent of fromControl: the owning ItemsControl when that
    /// parent is a ListViewItem, otherwise the parent's direct children. When neither yields any,
    /// the search repeats one level higher. It ends with an empty list at the root.
    /// </summary>
    private static List<SensorDisplay> TryGetSiblings(
        DependencyObject? fromControl,
        SensorDisplay? sensorDisplay = null,
        bool includeSelf = false)
    {
        if (sensorDisplay == null)
        {
            // The first call excludes fromControl itself, and the recursive calls pass this
            // control along so that the exclusion still refers to the original one.
            sensorDisplay = fromControl as SensorDisplay;
        }
        
        var sensorDisplays = new List<SensorDisplay>();
        
        var parent = VisualTreeHelper.GetParent(fromControl);
        
        if (parent is null) return sensorDisplays;
        
        switch (parent)
        {
            case ListViewItem listViewItem:
            {
                var itemsControl = ItemsControl.ItemsControlFromItemContainer(listViewItem);

                if (itemsControl != null)
                {
                    // The first item's container decides how every item is read: either as a
                    // SensorDisplay container or as a ListViewItem whose template root is a
                    // SensorDisplay.
                    var item = itemsControl.Items.FirstOrDefault();
                    var container = itemsControl.ContainerFromItem(item);

                    var validSensorDisplays = new List<SensorDisplay>();

                    if (container is SensorDisplay)
                    {
                        foreach (var listItem in itemsControl.Items)
                        {
                            var possibleContainer = itemsControl.ContainerFromItem(listItem);
                            var possibleSensorDisplay = possibleContainer as SensorDisplay;
                            
                            validSensorDisplays.Add(possibleSensorDisplay!);
                        }
                    }
                    else if (container is ListViewItem)
                    {
                        foreach (var listItem in itemsControl.Items)
                        {
                            var possibleContainer = itemsControl.ContainerFromItem(listItem);
                            
                            if (possibleContainer is ListViewItem possibleListViewItem)
                            {
                                // ContainerFromItem returns null for virtualized items that are
                                // not realized, so only the controls that currently exist are
                                // closed.
                                if (possibleListViewItem.ContentTemplateRoot is SensorDisplay possibleSensorDisplay)
                                {
                                    validSensorDisplays.Add((SensorDisplay)possibleListViewItem.ContentTemplateRoot);
                                }
                            }
                        }
                    }

                    if (validSensorDisplays.Count != 0)
                    {
                        foreach (var validSensorDisplay in validSensorDisplays)
                        {
                            // The exclusion is by reference, so only the calling control itself is
                            // skipped.
                            if (includeSelf || validSensorDisplay != sensorDisplay)
                            {
                                sensorDisplays.Add(validSensorDisplay);
                            }
                        }
                    }
                }

                break;
            }
            default:
            {
                var count = VisualTreeHelper.GetChildrenCount(parent);

                // Only index 0 is tested. For example, a StackPanel holding a TextBlock followed
                // by three SensorDisplays yields nothing here, and the search moves up. If all
                // three are SensorDisplays, the second one's call returns the first and the third.
                if (count > 0 && VisualTreeHelper.GetChild(parent, 0) is SensorDisplay)
                {
                    for (var i = 0; i < count; i++)
                    {
                        var child = VisualTreeHelper.GetChild(parent, i) as SensorDisplay;
                        
                        if (child != null && (includeSelf || child != sensorDisplay))
                        {
                            sensorDisplays.Add(child);
                        }
                    }
                }

                if (sensorDisplays.Count != 0) return sensorDisplays;

                // The recursive call leaves out includeSelf, so at higher levels it is always
                // false.
                return TryGetSiblings(parent, sensorDisplay);
            }
        }

        return sensorDisplays;
    }
}
