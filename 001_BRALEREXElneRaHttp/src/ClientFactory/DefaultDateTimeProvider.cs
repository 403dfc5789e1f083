/*
 * Supplies the real system clock, in UTC, wherever an IDateTimeProvider is needed.
 */
namespace BRALEREX.ElneRa.Http.ClientFactory;

public class DefaultDateTimeProvider : IDateTimeProvider
{
	public DateTime UtcNow => DateTime.UtcNow;
}
