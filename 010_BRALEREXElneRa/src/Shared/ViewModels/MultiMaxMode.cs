namespace BRALEREX.ElneRa.Shared.ViewModels;

/// <summary>
/// The operating mode of the MultiMax module; Detached is the default value.
/// </summary>
public enum MultiMaxMode
{
    Detached,
    Reference,
    Elongation,
    Calibration
}
