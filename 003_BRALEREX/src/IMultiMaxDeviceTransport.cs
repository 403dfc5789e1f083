/*
 * Abstracts the link to a MultiMax device. Connecting returns a port id, and commands are sent as
 * MultiMaxCommand values with arguments. Replies come back typed, as strings or as raw bytes.
 * Batches of CommandArgument entries can be read or written together.
 */
using BRALEREX.ElneRa.Components.Hardware.MultiMax;

internal interface IMultiMaxDeviceTransport
{
    bool IsConnected { get; }
    string? ConnectedPortId { get; }

    Task<string> ConnectAsync(string? preferredPortId, CancellationToken ct);
    Task DisconnectAsync();

    void StopContinuous();

    Task<T> GetAsync<T>(MultiMaxCommand command, params object[] attributes);
    Task<T> GetAsync<T>(MultiMaxCommand command, object attribute, params KeyValuePair<string, T>[] replacementValues);
    Task<string[]> GetMultipleAsync(params CommandArgument[] commands);

    Task<string> SetAsync(MultiMaxCommand command, params object[] attributes);
    Task SetMultipleAsync(params CommandArgument[] commands);

    Task<byte[]> GetBytesAsync(MultiMaxCommand command, params object[] attributes);

    Task<int> TryGetModelIdAsync();
}
