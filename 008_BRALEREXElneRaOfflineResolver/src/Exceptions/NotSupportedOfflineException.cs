/*
 * Signals an operation unavailable offline; the message names the calling member, which
 * CallerMemberName fills in automatically.
 */
using System.Runtime.CompilerServices;

namespace BRALEREX.ElneRa.OfflineResolver.Exceptions;

public class NotSupportedOfflineException : NotImplementedException
{
    public NotSupportedOfflineException([CallerMemberName] string? caller = null)
       : base($"The feature '{caller}' is not supported in offline mode")
    { }
}
