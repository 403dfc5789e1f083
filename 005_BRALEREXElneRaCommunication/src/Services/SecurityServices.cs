/*
 * Provides three static helpers for local secrets: salted PBKDF2-SHA256 PIN hashing, string
 * protection with Windows DPAPI scoped to the current user, and an in-memory lockout counter for
 * failed PIN attempts. Hashed and protected values carry a text prefix, which lets each helper
 * tell processed strings from plain ones and pass plain ones through. The limiter keeps its state
 * in a process-wide concurrent dictionary keyed by caller-chosen strings, and that state is lost
 * when the process ends.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace BRALEREX.ElneRa.Communication.Services
{
    public static class PinCodeHasher
    {
        private const string Prefix = "PBKDF2$";
        private const int Iterations = 100000;
        private const int SaltSizeBytes = 16;
        private const int HashSizeBytes = 32;

        public static string Hash(string pin)
        {
            // Null or empty input is returned unchanged, so no hash is produced for it.
            if (string.IsNullOrEmpty(pin))
                return pin;

            byte[] salt = RandomNumberGenerator.GetBytes(SaltSizeBytes);
            byte[] hash = Rfc2898DeriveBytes.Pbkdf2(pin, salt, Iterations, HashAlgorithmName.SHA256, HashSizeBytes);

            // Produces "PBKDF2$100000$<salt>$<hash>" in Base64, storing the iteration count so
            // Verify reads it back instead of assuming the constant.
            return $"{Prefix}{Iterations}${Convert.ToBase64String(salt)}${Convert.ToBase64String(hash)}";
        }

        public static bool IsHashed(string storedPin) =>
            storedPin?.StartsWith(Prefix, StringComparison.Ordinal) == true;

        public static bool Verify(string pin, string storedPin)
        {
            if (string.IsNullOrEmpty(storedPin) || pin is null)
                return false;

            // A stored value without the prefix is compared as plain text.
            if (!IsHashed(storedPin))
                return storedPin == pin;

            try
            {
                // After the prefix is stripped, "100000$salt$hash" splits into exactly three
                // parts, because Base64 never contains '$'.
                string[] parts = storedPin[Prefix.Length..].Split('$');
                if (parts.Length != 3)
                    return false;

                int iterations = int.Parse(parts[0], CultureInfo.InvariantCulture);
                byte[] salt = Convert.FromBase64String(parts[1]);
                byte[] expected = Convert.FromBase64String(parts[2]);

                // The derived length follows the stored hash, and FixedTimeEquals takes the same
                // time wherever the bytes differ.
                byte[] actual = Rfc2898DeriveBytes.Pbkdf2(pin, salt, iterations, HashAlgorithmName.SHA256, expected.Length);
                return CryptographicOperations.FixedTimeEquals(actual, expected);
            }
            catch (FormatException)
            {
                // Malformed Base64 or a bad count makes verification fail instead of throwing.
                return false;
            }
        }
    }

    public static class SecretProtector
    {
        private const string Prefix = "DPAPI$";
        private static readonly byte[] Entropy = Encoding.UTF8.GetBytes("BRALEREX.ElneRa.UserSecrets.v1");

        public static string Protect(string value)
        {
            // An already-prefixed value is returned as is, so protecting twice does not wrap it
            // twice.
            if (string.IsNullOrEmpty(value) || value.StartsWith(Prefix, StringComparison.Ordinal))
                return value;

            byte[] plaintext = Encoding.UTF8.GetBytes(value);
            byte[] protectedBytes = ProtectedData.Protect(plaintext, Entropy, DataProtectionScope.CurrentUser);
            return Prefix + Convert.ToBase64String(protectedBytes);
        }

        public static string Unprotect(string value)
        {
            if (string.IsNullOrEmpty(value) || !value.StartsWith(Prefix, StringComparison.Ordinal))
                return value;

            try
            {
                byte[] protectedBytes = Convert.FromBase64String(value[Prefix.Length..]);
                byte[] plaintext = ProtectedData.Unprotect(protectedBytes, Entropy, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(plaintext);
            }
            catch (Exception)
            {
                // If decoding or decryption fails, for example for data protected under another
                // Windows user, the method returns null instead of throwing.
                return null;
            }
        }
    }

    public static class PinAttemptLimiter
    {
        private const int MaxAttempts = 5;
        private static readonly TimeSpan InitialLockout = TimeSpan.FromSeconds(30);
        private static readonly TimeSpan MaxLockout = TimeSpan.FromMinutes(5);
        private static readonly ConcurrentDictionary<string, (int Count, DateTimeOffset LockedUntil)> State = new();

        public static bool IsLockedOut(string key, out TimeSpan remaining)
        {
            remaining = TimeSpan.Zero;

            if (key is null)
                return false;

            // An expired lock is not removed, so the count stays and the next failure locks again
            // at once.
            if (State.TryGetValue(key, out (int Count, DateTimeOffset LockedUntil) entry) && entry.LockedUntil > DateTimeOffset.UtcNow)
            {
                remaining = entry.LockedUntil - DateTimeOffset.UtcNow;
                return true;
            }

            return false;
        }

        public static void RegisterFailure(string key)
        {
            if (key is null)
                return;

            State.AddOrUpdate(
                key,
                _ => (1, DateTimeOffset.MinValue),
                (_, state) =>
                {
                    // Failures 1 to 4 only count. The 5th locks for 30s, the 6th for 60s, the 7th
                    // for 120s and the 8th for 240s. The 9th and later would be 480s but are
                    // capped at 300s.
                    int count = state.Count + 1;
                    if (count < MaxAttempts)
                        return (count, DateTimeOffset.MinValue);

                    // Capping the exponent at 4 keeps the shift small however high the count
                    // grows.
                    int exponent = Math.Min(count - MaxAttempts, 4);
                    TimeSpan delay = TimeSpan.FromTicks(Math.Min(InitialLockout.Ticks << exponent, MaxLockout.Ticks));
                    return (count, DateTimeOffset.UtcNow.Add(delay));
                });
        }

        public static void Reset(string key)
        {
            if (key is null)
                return;

            // Removing the entry clears both the count and any active lock for this key.
            State.TryRemove(key, out _);
        }
    }
}
