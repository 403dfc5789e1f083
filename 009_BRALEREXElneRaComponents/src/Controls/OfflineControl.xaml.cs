/*
 * Shows an offline-state panel driven by dependency properties for an offline flag, button text,
 * three commands and a collection of recent activity items. Each property change callback calls
 * Bindings.Update, so the compiled x:Bind bindings re-read every value. This includes the computed
 * HasActivity and HasNoActivity, which raise no change notifications of their own. When
 * LatestActivity is replaced, the control moves its CollectionChanged subscription to the new
 * collection, so adding or removing items also refreshes the view.
 */
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using BRALEREX.ElneRa.Components.Models;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Components.Controls;

public sealed partial class OfflineControl : UserControl
{
    /// <summary>
    /// Holds the collection currently subscribed to, or null when the latest value raises no
    /// collection change events.
    /// </summary>
    private INotifyCollectionChanged trackedActivityCollection;

    public OfflineControl()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Defaults to false. Like the other display properties, a change refreshes all bindings rather
    /// than one target.
    /// </summary>
    public static readonly DependencyProperty IsOfflineProperty =
        DependencyProperty.Register(
            nameof(IsOffline),
            typeof(bool),
            typeof(OfflineControl),
            new PropertyMetadata(false, OnDisplayPropertyChanged));

    public bool IsOffline
    {
        get => (bool)GetValue(IsOfflineProperty);
        set => SetValue(IsOfflineProperty, value);
    }

    /// <summary>
    /// Has its own callback because replacing the collection must also move the change
    /// subscription.
    /// </summary>
    public static readonly DependencyProperty LatestActivityProperty =
        DependencyProperty.Register(
            nameof(LatestActivity),
            typeof(ICollection<ActivityDisplayItem>),
            typeof(OfflineControl),
            new PropertyMetadata(null, OnLatestActivityChanged));

    public ICollection<ActivityDisplayItem> LatestActivity
    {
        get => (ICollection<ActivityDisplayItem>)GetValue(LatestActivityProperty);
        set => SetValue(LatestActivityProperty, value);
    }

    public static readonly DependencyProperty OfflineActionButtonTextProperty =
        DependencyProperty.Register(
            nameof(OfflineActionButtonText),
            typeof(string),
            typeof(OfflineControl),
            new PropertyMetadata(string.Empty, OnDisplayPropertyChanged));

    public string OfflineActionButtonText
    {
        get => (string)GetValue(OfflineActionButtonTextProperty);
        set => SetValue(OfflineActionButtonTextProperty, value);
    }

    public static readonly DependencyProperty GoOfflineCommandProperty =
        DependencyProperty.Register(
            nameof(GoOfflineCommand),
            typeof(ICommand),
            typeof(OfflineControl),
            new PropertyMetadata(null, OnDisplayPropertyChanged));

    public ICommand GoOfflineCommand
    {
        get => (ICommand)GetValue(GoOfflineCommandProperty);
        set => SetValue(GoOfflineCommandProperty, value);
    }

    public static readonly DependencyProperty GoOnlineCommandProperty =
        DependencyProperty.Register(
            nameof(GoOnlineCommand),
            typeof(ICommand),
            typeof(OfflineControl),
            new PropertyMetadata(null, OnDisplayPropertyChanged));

    public ICommand GoOnlineCommand
    {
        get => (ICommand)GetValue(GoOnlineCommandProperty);
        set => SetValue(GoOnlineCommandProperty, value);
    }

    public static readonly DependencyProperty ShowAllActivityCommandProperty =
        DependencyProperty.Register(
            nameof(ShowAllActivityCommand),
            typeof(ICommand),
            typeof(OfflineControl),
            new PropertyMetadata(null, OnDisplayPropertyChanged));

    public ICommand ShowAllActivityCommand
    {
        get => (ICommand)GetValue(ShowAllActivityCommandProperty);
        set => SetValue(ShowAllActivityCommandProperty, value);
    }

    /// <summary>
    /// True for a null collection as well as an empty one. It is computed on each read, so the view
    /// only sees a new value when Bindings.Update runs.
    /// </summary>
    public bool HasNoActivity => LatestActivity is null || LatestActivity.Count == 0;

    public bool HasActivity => !HasNoActivity;

    private static void OnDisplayPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (OfflineControl)d;
        // Re-evaluates every x:Bind binding on the control, not only the one tied to the changed
        // property.
        control.Bindings.Update();
    }

    private static void OnLatestActivityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (OfflineControl)d;
        // A collection without INotifyCollectionChanged, such as a plain List, becomes null here,
        // so its later item changes go unseen until the property is set again.
        control.TrackActivityCollection(e.OldValue as INotifyCollectionChanged, e.NewValue as INotifyCollectionChanged);
        control.Bindings.Update();
    }

    private void TrackActivityCollection(INotifyCollectionChanged oldCollection, INotifyCollectionChanged newCollection)
    {
        // Detaching keeps a replaced collection from refreshing this control afterwards.
        if (oldCollection is not null)
        {
            oldCollection.CollectionChanged -= this.LatestActivity_CollectionChanged;
        }

        this.trackedActivityCollection = newCollection;

        if (this.trackedActivityCollection is not null)
        {
            this.trackedActivityCollection.CollectionChanged += this.LatestActivity_CollectionChanged;
        }
    }

    /// <summary>
    /// Any add, remove or reset refreshes bindings, which is how HasActivity flips when the count
    /// goes from 0 to 1.
    /// </summary>
    private void LatestActivity_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => this.Bindings.Update();
}
