/*
 * Holds a sensor's identity, frequency and size together with its calibration's id, measurement
 * time and rod identity. CommunityToolkit generates a public property from each
 * [ObservableProperty] field, and that property raises change notification when its value changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using BRALEREX.ElneRa.Http.TaggedHardware;

namespace BRALEREX.ElneRa.Components.ViewModels;

public partial class CalibrationViewModel : ObservableObject
{
    [ObservableProperty]
    private string sensorId;

    [ObservableProperty]
    private string sensorTag;

    [ObservableProperty]
    private object sensorFrequency;

    [ObservableProperty]
    private object sensorSize;

    [ObservableProperty]
    private string calibrationId;

    [ObservableProperty]
    private DateTime calibrationMeasuredAt;

    [ObservableProperty]
    private string calibrationRodId;

    [ObservableProperty]
    private string calibrationRodTag;
}
