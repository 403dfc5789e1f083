namespace BRALEREX.ElneRa.Shared.ViewModels;

/// <summary>
/// The operating mode of the MultiMax module; Detached is the default value.
/// </summary>
public enum MultiMaxMode
{
    Detached,
    Reference,
    Elongation,
    Calibration,

    // The names the flows set: each is the operating mode it runs in.
    Live = Detached,
    Batch = Reference,
    RegisterCalbrationRod = Reference,
    Utility = Elongation,
    CalibrateSensorAndDevice = Calibration
}
