/*
 * Bindable view model for a reference measurement: id, calculated length, temperature, time, type,
 * graph and trigger points, plus a history of earlier references of the same shape. Change
 * notifications fire only when a property is assigned a new value. Adding to History or editing
 * array elements raises none.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Maths;

namespace BRALEREX.ElneRa.Shared.ViewModels;

public partial class MultiMaxReferenceViewModel : ObservableObject
{
    [ObservableProperty]
    public partial string? Id { get; set; }

    [ObservableProperty]
    public partial double CalculatedLength { get; set; }

    [ObservableProperty]
    public partial double Temperature { get; set; }

    [ObservableProperty]
    public partial DateTimeOffset MeasuredAt { get; set; }

    [ObservableProperty]
    public partial MeasurementType Type { get; set; }

    [ObservableProperty]
    public partial ElneRaMath.Vector2Point[] Graph { get; set; }

    /// <summary>
    /// Starts as an empty list, so bindings can enumerate it before any history is loaded.
    /// </summary>
    [ObservableProperty]
    public partial List<MultiMaxReferenceViewModel> History { get; set; } = [];

    [ObservableProperty]
    public partial ElneRaMath.Vector2Point[] Trigger { get; set; } = [];
}
