/*
 * Treats a JWT as expired when it is empty, unreadable, malformed or close to its expiry.
 */
using System.IdentityModel.Tokens.Jwt;

namespace BRALEREX.ElneRa.Http.ClientFactory;

public static class JwtTokenHandler
{
	public static bool IsExpired(string token, IDateTimeProvider dateTime)
	{
		if (string.IsNullOrWhiteSpace(token))
		{
			return true;
		}

		var handler = new JwtSecurityTokenHandler();
		if (!handler.CanReadToken(token))
		{
			return true;
		}

		try
		{
			var jwt = handler.ReadJwtToken(token);
			DateTime expiresAtUtc = jwt.ValidTo;
			// There is a five-minute margin: at 10:00, a token valid to 10:04 already counts as
			// expired.
			return expiresAtUtc <= dateTime.UtcNow.AddMinutes(5);
		}
		catch (ArgumentException)
		{
			return true;
		}
	}
}
