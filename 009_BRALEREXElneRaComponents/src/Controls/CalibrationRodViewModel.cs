/*
 * Holds an optional calibration rod record and derives whether one is present and what title to
 * show. Assigning the rod runs the generated change hook, and calling Initialize does the same
 * notification by hand, so the two computed properties, which store nothing themselves, are
 * re-announced to bindings.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using BRALEREX.ElneRa.Http.TaggedHardware;
using BRALEREX.ElneRa.Shared.Localization;

namespace BRALEREX.ElneRa.Components.Controls;

public partial class CalibrationRodViewModel : ObservableObject
{
    [ObservableProperty]
    private CalibrationRodReadDto? calibrationRod;

    public bool HasCalibrationRod => CalibrationRod is not null && !string.IsNullOrEmpty(CalibrationRod.Id);

    /// <summary>
    /// A rod with an Id and a blank serial number shows the generic rod label, while a rod without
    /// an Id counts as absent.
    /// </summary>
    public string Title => !HasCalibrationRod
        ? Strings.common_no_calibration_rod_found
        : string.IsNullOrWhiteSpace(CalibrationRod?.SerialNo)
            ? Strings.common_calibration_rod
            : CalibrationRod.SerialNo;

    public void Initialize()
    {
        if (CalibrationRod is not null)
        {
            if (!string.IsNullOrEmpty(CalibrationRod.Id))
            {
                OnPropertyChanged(nameof(CalibrationRod));
            }
        }
        OnCalibrationRodDisplayChanged();
    }

    private void OnCalibrationRodDisplayChanged()
    {
        OnPropertyChanged(nameof(HasCalibrationRod));
        OnPropertyChanged(nameof(Title));
    }

    partial void OnCalibrationRodChanged(CalibrationRodReadDto? value)
    {
        OnCalibrationRodDisplayChanged();
    }
}
