namespace BRALEREX.ElneRa.WinUI.Helpers;

/// <summary>
/// A step view model that keeps state between visits; a flow step that maps data in hands it the
/// flow's data, so a view model reused by a new flow session clears what the last one left.
/// </summary>
public interface IFlowStateReset
{
    void ResetForNewFlowEntry(object flowSession);
}
