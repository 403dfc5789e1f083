/*
 * Abstracts the UTC clock that token expiry checks read from.
 */
namespace BRALEREX.ElneRa.Http.ClientFactory;

public interface IDateTimeProvider
{
	DateTime UtcNow { get; }
}
