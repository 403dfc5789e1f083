/*
 * Holds the data for registering a calibration rod: sensor id and tag, serial number, user id, a
 * steel grade, the captured measurement, and MultiMax settings, reference and calibration objects.
 */
using BRALEREX.ElneRa.Components.ViewModels;
using BRALEREX.ElneRa.Http.Structure;
using BRALEREX.ElneRa.Shared.Localization;
using BRALEREX.ElneRa.Shared.Models;
using BRALEREX.ElneRa.Shared.ViewModels;
using BRALEREX.ElneRa.WinUI.Helpers;

namespace ElneRa.WinUI.Flows;

public class RegisterCalbrationRodFlowModel
{
    public string? SensorId { get; set; }
    public string? SensorTag { get; set; }
    public string? SerialNumber { get; set; }    //manufacture serial number
    public string? UserId { get; set; }  //operator login

    /// <summary>
    /// The grade is Gr12_9 unless another is assigned.
    /// </summary>
    public Material SteelGrade { get; set; } = Material.Gr12_9;

    public CaptureMeasurement? Measurement { get; set; }
    public MultiMaxSettingsViewModel Settings { get; set; } = new();
    public MultiMaxReferenceViewModel Reference { get; set; } = new();

    public CalibrationViewModel Calibration { get; set; } = new();
}
