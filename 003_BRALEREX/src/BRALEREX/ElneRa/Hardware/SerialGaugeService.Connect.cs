using Microsoft.UI.Xaml.Controls;
using BRALEREX.ElneRa.Shared.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Windows.Devices.Enumeration;
using Windows.Devices.SerialCommunication;

namespace BRALEREX.ElneRa.Hardware
{
    public partial class SerialGaugeService
    {
        /// <summary>
        /// Port scan and connect, run under the scan gate: the last used port is tried first, then
        /// every other serial port in the order Windows lists them. A port counts as the gauge when
        /// its device answers MODELID with a model IsSupportedModel accepts. Returns the connected
        /// port id, or null when no port answered so.
        /// </summary>
        async Task<string?> ConnectCoreAsync(string? lastUsedPortId, CancellationToken ct)
        {
            // An open connection is kept: a caller that only wants to be connected gets it back.
            if (IsConnected && !string.IsNullOrWhiteSpace(ConnectedPortId))
                return ConnectedPortId;

            var candidates = new List<string>();
            if (!string.IsNullOrWhiteSpace(lastUsedPortId))
                candidates.Add(lastUsedPortId);

            // After a scan that found no gauge the other ports are left alone for a while, so a
            // caller retrying every few seconds does not open every port each time; the last used
            // port is still tried.
            bool scan = !IsInFailedScanCooldown();
            if (scan)
            {
                foreach (var port in await GetPortListAsync(ct))
                {
                    if (!candidates.Contains(port.Id, StringComparer.OrdinalIgnoreCase))
                        candidates.Add(port.Id);
                }
            }

            foreach (var portId in candidates)
            {
                ct.ThrowIfCancellationRequested();
                if (await TryConnectPortAsync(portId, ct))
                {
                    if (!SuppressConnectionMessages)
                        Toast(ModelName ?? Strings.common_ultrasonic_unit, Strings.multimax_hardware_connected, InfoBarSeverity.Success);
                    return portId;
                }
            }

            if (scan)
            {
                lock (_scanCacheSync)
                {
                    _lastFailedScanAt = DateTimeOffset.UtcNow;
                    // A gauge plugged in meanwhile is found by the next scan.
                    _cachedPortList = null;
                }
            }

            if (!SuppressConnectionMessages)
                Toast(Strings.common_ultrasonic_unit, Strings.multimax_hardware_connect_failed, InfoBarSeverity.Warning);
            return null;
        }

        static bool IsInFailedScanCooldown()
        {
            lock (_scanCacheSync)
            {
                return DateTimeOffset.UtcNow - _lastFailedScanAt < FailedScanCooldown;
            }
        }

        /// <summary>
        /// The serial ports Windows knows, listed again only when the cached list is older than
        /// PortListCacheTtl.
        /// </summary>
        static async Task<DeviceInformationCollection> GetPortListAsync(CancellationToken ct)
        {
            lock (_scanCacheSync)
            {
                if (_cachedPortList is not null && DateTimeOffset.UtcNow - _cachedPortListAt < PortListCacheTtl)
                    return _cachedPortList;
            }

            var ports = await DeviceInformation.FindAllAsync(SerialDevice.GetDeviceSelector()).AsTask(ct);
            lock (_scanCacheSync)
            {
                _cachedPortList = ports;
                _cachedPortListAt = DateTimeOffset.UtcNow;
            }

            return ports;
        }

        async Task<bool> TryConnectPortAsync(string portId, CancellationToken ct)
        {
            SerialDevice? device;
            try
            {
                // Null when another program holds the port or it cannot be opened.
                device = await SerialDevice.FromIdAsync(portId).AsTask(ct);
            }
            catch (OperationCanceledException) when (ct.IsCancellationRequested)
            {
                throw;
            }
            catch
            {
                return false;
            }

            if (device is null)
                return false;

            try
            {
                await ConnectAsync(device);
                // Bytes left from an earlier session would otherwise be read as the MODELID reply.
                await PurgeIncomingBufferAsync();
                ct.ThrowIfCancellationRequested();

                int modelId = await TryGetAsync<int>("MODELID\r\n");
                string modelName = _modelNames.TryGetValue(modelId, out var name)
                    ? name
                    : modelId.ToString(CultureInfo.InvariantCulture);
                if (modelId > 0 && IsSupportedModel(modelId, modelName))
                {
                    ModelName = modelName;
                    ConnectedPortId = portId;
                    return true;
                }
            }
            catch (OperationCanceledException) when (ct.IsCancellationRequested)
            {
                await DisconnectAsync();
                throw;
            }
            catch
            {
            }

            // Another device, or one that did not answer: the port is closed for the next candidate.
            await DisconnectAsync();
            return false;
        }
    }
}
