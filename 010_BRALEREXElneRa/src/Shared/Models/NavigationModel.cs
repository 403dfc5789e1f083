/*
 * One navigation entry: page name, target type and flags marking its place in the current flow.
 */
namespace BRALEREX.ElneRa.Shared.Models;

public class NavigationModel
{
    public string? PageName;
    public Type? Type { get; set; }
    public bool IsCurrentFlow { get; set; } = false;
    public bool IsCurrentStep { get; set; } = false;
    public bool IsPreviousStep { get; set; } = false;
    public bool IsNextStep { get; set; } = false;
}
