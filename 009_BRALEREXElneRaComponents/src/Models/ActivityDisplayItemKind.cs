/*
 * Four activity item kinds; Basic is the zero default.
 */
namespace BRALEREX.ElneRa.Components.Models;

public enum ActivityDisplayItemKind
{
    Basic,
    Bolt,
    Measurement,
    Calibration
}
