/*
 * Holds the current access token and, while started, polls it in a loop. When the token is within
 * five minutes of expiry, the loop calls RefreshAccessTokenHandler. StartProcess replaces any
 * running loop with one that uses a fresh cancellation source. StopProcess cancels that loop and
 * empties the token.
 */
namespace BRALEREX.ElneRa.Http.ClientFactory;

public class TokenChecker
{
	private readonly IDateTimeProvider _dateTime;
	private Task? _process;
	public string AccessToken { get; private set; } = string.Empty;
	/// <summary>
	/// With the default of 10000 ms, the token is checked about every ten seconds.
	/// </summary>
	public int CheckOffsetMs { get; set; } = 10000;
	private CancellationTokenSource _tokenSource = new();

	public TokenChecker(IDateTimeProvider dateTime)
	{
		_dateTime = dateTime;
	}
	public Func<Task<string>>? RefreshAccessTokenHandler { get; set; }
	public void StartProcess(string accessToken)
	{
		if (_process != null)
		{
			StopProcess();
		}

		AccessToken = accessToken;
		_tokenSource = new CancellationTokenSource();
		CancellationToken cancellationToken = _tokenSource.Token;
		// Process runs synchronously up to its first await, so the first expiry check happens
		// before StartProcess returns.
		_process = Process(cancellationToken);
	}

	public bool TokenIsExpired(string accessToken)
	{
		return JwtTokenHandler.IsExpired(accessToken, _dateTime);
	}

	private async Task Process(CancellationToken cancellationToken)
	{
		while (!cancellationToken.IsCancellationRequested)
		{
			cancellationToken.ThrowIfCancellationRequested();
			if (!string.IsNullOrEmpty(AccessToken) && RefreshAccessTokenHandler != null && JwtTokenHandler.IsExpired(AccessToken, _dateTime))
			{
				// The catch filter lets exceptions thrown after cancellation escape, which ends
				// the loop instead of retrying.
				try
				{
					string refreshedToken = await RefreshAccessTokenHandler.Invoke();
					// Discards a refresh that finishes after StopProcess, so it cannot bring back
					// a cleared token.
					if (!cancellationToken.IsCancellationRequested)
					{
						AccessToken = string.IsNullOrWhiteSpace(refreshedToken) ? string.Empty : refreshedToken;
					}
				}
				catch (Exception) when (!cancellationToken.IsCancellationRequested)
				{
					// A failed refresh keeps the current token and is tried again on the next poll.
				}
			}
			await Task.Delay(CheckOffsetMs, cancellationToken);
		}
	}

	public void StopProcess()
	{
		_tokenSource.Cancel();
		AccessToken = string.Empty;
		_process = null;
	}
}
