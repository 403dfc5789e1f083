/// <summary>
/// Lifecycle states of a MultiMax connection, from stopped through reconnecting and stopping.
/// </summary>
public enum MultiMaxConnectionState
{
    Stopped,
    Connecting,
    Connected,
    Disconnected,
    Reconnecting,
    Stopping
}
