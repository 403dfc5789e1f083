/*
 * Four named image position choices; SelfContained is the zero default.
 */
namespace BRALEREX.ElneRa.Components.Controls;

public enum ImagePosition
{
    SelfContained,
    OverlapsText,
    OverlapsWrap,
    TopLeft
}
