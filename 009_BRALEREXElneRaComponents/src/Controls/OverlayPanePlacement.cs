/*
 * Two pane placements; Top is the zero default value.
 */
namespace BRALEREX.ElneRa.Components.Controls;

public enum OverlayPanePlacement
{
    Top,
    Bottom
}
