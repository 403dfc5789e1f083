/*
 * Six tile display themes; Main is the zero default.
 */
namespace BRALEREX.ElneRa.Components.Controls;

public enum TileDisplayTheme
{
    Main,
    Neutral,
    Success,
    Error,
    Transparent,
    Minimal
}
