/*
 * Three view modes, Hidden, Visible and Advanced, numbered 0 to 2.
 */
namespace BRALEREX.ElneRa.Components.Controls;

public enum MultiMaxInputViewMode
{
    Hidden,
    Visible,
    Advanced
}
