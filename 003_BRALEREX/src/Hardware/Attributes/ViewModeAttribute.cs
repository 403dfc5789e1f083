/*
 * Attaches a MultiMaxMode and an input state to a property. Because multiple uses are allowed, one
 * property can state whether it is hidden, visible or advanced separately for each mode.
 */
using BRALEREX.ElneRa.Shared.ViewModels;

namespace Hardware.Attributes;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
public sealed class ViewModeAttribute(MultiMaxMode mode, MultiMaxInputState state) : Attribute
{
    public MultiMaxMode Mode { get; } = mode;

    public MultiMaxInputState State { get; } = state;
}

public enum MultiMaxInputState
{
    Hidden,
    Visible,
    Advanced,
}
