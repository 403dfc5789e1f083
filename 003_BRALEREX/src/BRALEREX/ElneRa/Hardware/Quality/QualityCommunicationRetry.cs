/*
 * Runs an asynchronous device operation up to three times, 100 ms apart, returning true on the
 * first attempt that reports success and false once all attempts fail.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRALEREX.ElneRa.Hardware.Quality
{
    internal static class QualityCommunicationRetry
    {
        internal const int MaximumAttempts = 3;
        private static readonly TimeSpan RetryDelay = TimeSpan.FromMilliseconds(100);

        internal static async Task<bool> ExecuteAsync(
            Func<Task<bool>> operation,
            CancellationToken token)
        {
            for (var attempt = 1; attempt <= MaximumAttempts; attempt++)
            {
                try
                {
                    // An exception counts as a failed attempt unless cancellation was requested,
                    // in which case the cancellation is rethrown.
                    if (await operation())
                        return true;
                }
                catch (OperationCanceledException) when (token.IsCancellationRequested)
                {
                    throw;
                }
                catch
                {
                }

                // There is no wait after the last attempt, and the wait throws if the token is
                // cancelled.
                if (attempt < MaximumAttempts)
                    await Task.Delay(RetryDelay, token);
            }

            return false;
        }
    }
}
