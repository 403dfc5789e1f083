/*
 * Exposes a view model as an untyped, possibly null object, which callers must cast.
 */
namespace BRALEREX.ElneRa.Communication.Interfaces;

public interface IBaseClass
{
	object? GetViewModel();
}
