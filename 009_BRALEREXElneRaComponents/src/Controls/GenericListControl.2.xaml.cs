/*
 * A WinUI user control that wraps the ComboBoxList element and exposes its settings as dependency
 * properties. The Items and Value callbacks keep the ComboBox selection matched to Value, with
 * matching done by Equals. Each real change of Value is also passed to ChangedCommand, which runs
 * later on the dispatcher queue. Setting Items clears the selection, then selects the current
 * Value again if the new collection holds it.
 */
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.Collections;
using System.Linq;
using System.Windows.Input;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class GenericListControl : UserControl
{

    #region Propiedades públicas

    /// <summary>
    /// Título del control.
    /// </summary>
    public string Title { get; set; }

    /// <summary>Elemento seleccionado en el selector.</summary>
    public object Value
    {
        get { return GetValue(ValueProperty); }
        set { SetValue(ValueProperty, value); }
    }

    /// <summary>Orientación del contenido: horizontal o vertical.</summary>
    public Orientation Orientation
    {
        get { return (Orientation)GetValue(OrientationProperty); }
        set { SetValue(OrientationProperty, value); }
    }

    /// <summary>
    /// Ancho de la columna con el título.
    /// Ejemplo: new GridLength(160) para 160px fijos.
    /// </summary>
    public GridLength HorizontalTitleSize
    {
        get { return (GridLength)GetValue(HorizontalTitleSizeProperty); }
        set { SetValue(HorizontalTitleSizeProperty, value); }
    }

    /// <summary>
    /// Indica si el ancho del valor se ajusta automáticamente.
    /// </summary>
    public bool AutoValueSize
    {
        get { return (bool)GetValue(AutoValueSizeProperty); }
        set { SetValue(AutoValueSizeProperty, value); }
    }

    /// <summary>
    /// Colección de objetos que se muestran en el selector.
    /// </summary>
    public IEnumerable Items
    {
        get { return (IEnumerable)GetValue(ItemsProperty); }
        set { SetValue(ItemsProperty, value); }
    }

    /// <summary>
    /// Nombre de la propiedad del objeto que se mostrará en el ComboBox.
    /// Si no se especifica, se mostrará el resultado de ToString().
    /// </summary>
    public string DisplayProperty
    {
        get { return (string)GetValue(DisplayPropertyProperty); }
        set { SetValue(DisplayPropertyProperty, value); }
    }

    public ICommand ChangedCommand
    {
        get { return (ICommand)GetValue(ChangedCommandProperty); }
        set { SetValue(ChangedCommandProperty, value); }
    }

    public string Placeholder
    {
        get
        {
            return (string)GetValue(PlaceholderProperty);
        }
        set
        {
            SetValue(PlaceholderProperty, value);
        }
    }


    /// <summary>
    /// Defaults to null and routes every change through OnValueChanged, which syncs the ComboBox
    /// and fires ChangedCommand.
    /// </summary>
    public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register(
            nameof(Value),
            typeof(object),
            typeof(GenericListControl),
            new PropertyMetadata(null, OnValueChanged));


    public static readonly DependencyProperty OrientationProperty =
        DependencyProperty.Register(
            nameof(Orientation),
            typeof(Orientation),
            typeof(GenericListControl),
            new PropertyMetadata(Orientation.Horizontal));

    /// <summary>
    /// The default of 3 star gives the title column a proportional share of the width rather than a
    /// fixed size.
    /// </summary>
    public static readonly DependencyProperty HorizontalTitleSizeProperty =
        DependencyProperty.Register(
            nameof(HorizontalTitleSize),
            typeof(GridLength),
            typeof(GenericListControl),
            new PropertyMetadata(new GridLength(3, GridUnitType.Star)));

    public static readonly DependencyProperty AutoValueSizeProperty =
        DependencyProperty.Register(
            nameof(AutoValueSize),
            typeof(bool),
            typeof(GenericListControl),
            new PropertyMetadata(false));

    /// <summary>
    /// Replacing the collection runs OnItemsChanged, so the selection is rebuilt from the current
    /// Value.
    /// </summary>
    public static readonly DependencyProperty ItemsProperty =
        DependencyProperty.Register(
            nameof(Items),
            typeof(IEnumerable),
            typeof(GenericListControl),
            new PropertyMetadata(null, OnItemsChanged));

    public static readonly DependencyProperty DisplayPropertyProperty =
        DependencyProperty.Register(
            nameof(DisplayProperty),
            typeof(string),
            typeof(GenericListControl),
            new PropertyMetadata(string.Empty));
    public static readonly DependencyProperty ChangedCommandProperty =
        DependencyProperty.Register(
            nameof(ChangedCommand),
            typeof(ICommand),
            typeof(GenericListControl),
            new PropertyMetadata(null));

    public static readonly DependencyProperty PlaceholderProperty =
        DependencyProperty.Register(
            nameof(Placeholder),
            typeof(string),
            typeof(GenericListControl),
            new PropertyMetadata(string.Empty));

    public GenericListControl()
    {
        // Loads the markup that creates ComboBoxList, which both change callbacks use.
        this.InitializeComponent();
    }
    #endregion

    #region Manejo de eventos de dependencia
    /// <summary>
    /// Re-selects Value inside the new collection: if Items is [A, B] and Value equals B, B becomes
    /// selected; if no item matches, FirstOrDefault returns null and nothing is selected.
    /// </summary>
    private static void OnItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var ctl = (GenericListControl)d;
        var value = ctl.Value;
        // Clears first so an item from the previous collection doesn't stay selected when Items or
        // Value is null.
        ctl.ComboBoxList.SelectedIndex = -1;

        if (ctl.Items == null || value == null)
            return;

        // The static Equals tolerates null items, and when duplicates exist, the first equal item
        // wins.
        var c = ctl.Items.Cast<object>().FirstOrDefault(item => Equals(item, value));
        ctl.ComboBoxList.SelectedItem = c;

    }

    private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var c = (GenericListControl)d;
        // An update that leaves the value equal does nothing, so the command isn't run twice for
        // the same value.
        if (Equals(e.OldValue, e.NewValue))
            return;

        // The null guard covers a change that arrives when the element doesn't exist yet; the
        // comparison skips assigning an item that is already selected.
        if (c.ComboBoxList != null && !Equals(c.ComboBoxList.SelectedItem, e.NewValue))
            c.ComboBoxList.SelectedItem = e.NewValue;

        // The command is read now, so the queued call uses the command that was set when the value
        // changed.
        var cmd = c.ChangedCommand;
        if (cmd == null)
            return;

        // Queuing defers the command until after the current property change finishes; CanExecute
        // is checked at that later moment with the new value.
        c.DispatcherQueue.TryEnqueue(() =>
        {
            if (cmd.CanExecute(e.NewValue)) cmd.Execute(e.NewValue);
        });
    }
    #endregion
}
