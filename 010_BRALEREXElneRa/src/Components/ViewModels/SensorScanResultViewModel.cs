using CommunityToolkit.Mvvm.ComponentModel;

namespace BRALEREX.ElneRa.Components.ViewModels;

public partial class SensorScanResultViewModel : ObservableObject
{
    [ObservableProperty]
    private string sensorId;

    [ObservableProperty]
    private string sensorTag;

    [ObservableProperty]
    private string sensorSerialNumber;

    [ObservableProperty]
    private object sensorFrequency;

    [ObservableProperty]
    private object sensorSize;

    [ObservableProperty]
    private string calibrationId;

    [ObservableProperty]
    private double sensorOffsetNs;

    /// <summary>
    /// ValidUntil has no backing field, so a change to MeasuredAt must also raise a change
    /// notification for ValidUntil.
    /// </summary>
    [NotifyPropertyChangedFor(nameof(ValidUntil))]
    [ObservableProperty]
    private DateTime measuredAt;

    // Logic to determine the validity of a sensor
    public DateTime ValidUntil
    {
        get
        {
            // Returns the Date at which the calibration of the sensor is no longer valid to use
            DateTime ret = MeasuredAt;
            // Example: measured 1 March 14:30 gives 29 March; the time of day is dropped, so
            // validity ends at midnight starting that day.
            ret = ret.AddDays(28); // Remains valid for 4 weeks/28 days
            return ret.Date;
        }
    }
}
