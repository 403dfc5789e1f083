/*
 * Pairs an untyped value with optional display text.
 */
namespace BRALEREX.ElneRa.Shared.Models;

public class ListValueItem
{
    public object? Value { get; set; }
    public string? DisplayName { get; set; }
}
