namespace BRALEREX.ElneRa.Communication.Interfaces;

/// <summary>
/// A page's view model that loads what the page shows once the page is loaded.
/// </summary>
public interface IViewModel
{
	Task InitializeAsync();
}
