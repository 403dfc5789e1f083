/*
 * Holds an index, an optional bolt and a display flag as one observable item; the toolkit
 * generates each partial property so that setting it raises change notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using BRALEREX.ElneRa.Http.TaggedHardware;

namespace BRALEREX.ElneRa.Components.Controls;

public partial class BoltAndIndex : ObservableObject
{
    public BoltAndIndex(
        int index,
        BoltReadDto? bolt,
        bool showBoltCollection)
    {
        Index = index;
        Bolt = bolt;
        ShowBoltCollection = showBoltCollection;
    }

    [ObservableProperty] public partial int Index { get; set; }

    /// <summary>
    /// May be null, as the constructor accepts a null bolt.
    /// </summary>
    [ObservableProperty] public partial BoltReadDto? Bolt { get; set; }

    [ObservableProperty] public partial bool ShowBoltCollection { get; set; }
}
