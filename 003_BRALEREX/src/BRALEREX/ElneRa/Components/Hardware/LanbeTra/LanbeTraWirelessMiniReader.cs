/*
 * Drives a card reader through a native driver library. Connect uses the mode in the options to
 * pick the order of USB and serial Bluetooth attempts, and every attempt runs the same sequence:
 * set the port, push the configured settings, initialize, then read the reader ID as a handshake.
 * A successful handshake sets IsConnected, Id and ConnectedTransport together, and every teardown
 * path terminates the driver and clears all three together. ReadTag polls once and returns the tag
 * bytes as uppercase hex. On an unexpected driver status it drops the connection so the caller can
 * reconnect.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace BRALEREX.ElneRa.Components.Hardware.LanbeTra
{
    /// <summary>
    /// Settings read on every connection attempt; TimeoutMs, SystemMask, InterfaceType and
    /// ProtocolType are passed unchanged to the matching driver setters during each handshake.
    /// </summary>
    public sealed class LanbeTraWirelessMiniReaderOptions
    {
        public int TimeoutMs { get; set; } = 200;
        public int SystemMask { get; set; } = 0xFFF;
        public int InterfaceType { get; set; } = 0x54C;
        public int ProtocolType { get; set; } = 0x3;

        /// <summary>
        /// Connect treats any value other than UsbOnly or BluetoothOnly as Auto.
        /// </summary>
        public LanbeTraConnectionMode ConnectionMode { get; set; }
        /// <summary>
        /// Optional fixed port tried before enumeration in Bluetooth attempts; it is trimmed, and a
        /// blank value means enumerate only.
        /// </summary>
        public string? BluetoothComPort { get; set; }
        /// <summary>
        /// Only consulted in Auto mode: true tries USB first, false tries Bluetooth first.
        /// </summary>
        public bool PreferUsbInAutoMode { get; set; }
    }

    /// <summary>
    /// iiD MiniLab 无线版（读标签）专用读卡器：
    /// - c_set_port_type(4,"COM3") = USB 无线
    /// - c_set_port_type(2,portName) = 蓝牙 SPP 无线
    /// </summary>
    public sealed class LanbeTraWirelessMiniReader : IDisposable
    {
        private const string DLL_NAME = "iiddrv30_pro.dll";

        // 端口类型常量
        private const byte PortTypeBluetoothSpp = 2; // 蓝牙 SPP
        /// <summary>
        /// These codes double as success values, because TryConnectCore counts c_set_port_type as
        /// successful only when the driver echoes back the same code.
        /// </summary>
        private const byte PortTypeUsb = 4;          // 手册：USB wireless = 4

        private readonly LanbeTraWirelessMiniReaderOptions _opt;
        private bool _disposed;

        [DllImport(DLL_NAME, EntryPoint = "c_initialize")]
        private static extern byte c_initialize();

        [DllImport(DLL_NAME, EntryPoint = "c_terminate")]
        private static extern byte c_terminate();

        [DllImport(DLL_NAME, EntryPoint = "c_identify")]
        private static extern byte c_identify(byte[] Data);

        [DllImport(DLL_NAME, EntryPoint = "c_read_reader_id")]
        private static extern byte c_read_reader_id(ref int reader_id, byte[] Data);

        [DllImport(DLL_NAME, EntryPoint = "c_set_port_type")]
        private static extern byte c_set_port_type(byte PortType, string PortName);

        [DllImport(DLL_NAME, EntryPoint = "c_set_protocol_type")]
        private static extern byte c_set_protocol_type(int protocol);

        [DllImport(DLL_NAME, EntryPoint = "c_set_system_mask")]
        private static extern byte c_set_system_mask(int newmask);

        [DllImport(DLL_NAME, EntryPoint = "c_set_timeout")]
        private static extern byte c_set_timeout(int newtimeout);

        [DllImport(DLL_NAME, EntryPoint = "c_set_interface_type")]
        private static extern byte c_set_interface_type(int frequency);

        /// <summary>
        /// A null options argument falls back to a default options instance.
        /// </summary>
        public LanbeTraWirelessMiniReader(LanbeTraWirelessMiniReaderOptions options)
        {
            _opt = options ?? new();
        }
    
        public bool IsConnected { get; private set; }
        public string? Id { get; private set; }

        /// <summary>当前命中的传输方式：USB 或 BT:COMx</summary>
        public string? ConnectedTransport { get; private set; }
        /// <summary>
        /// Returns at once when already connected; otherwise the || chains stop at the first
        /// successful transport. For example, in Auto mode with PreferUsbInAutoMode false, a
        /// Bluetooth scan that fails is followed by one USB attempt. An exception from any native
        /// call lands in the catch, which terminates the driver and clears state so the next call
        /// starts fresh.
        /// </summary>
        public bool Connect()
        {
            if (IsConnected)
                return true;
            try
            {
                switch (_opt.ConnectionMode)
                {
                    case LanbeTraConnectionMode.UsbOnly:
                        return TryConnectUsb();

                    case LanbeTraConnectionMode.BluetoothOnly:
                        return TryConnectBluetooth();

                    case LanbeTraConnectionMode.Auto:
                    default:
                        if (_opt.PreferUsbInAutoMode)
                        {
                            return TryConnectUsb() || TryConnectBluetooth();
                        }
                        else
                        {
                            return TryConnectBluetooth() || TryConnectUsb();
                        }
                }
            }
            catch
            {
                SafeTerminate();
                ResetState();
                return false;
            }
        }
        /// <summary>连接 USB 无线模式，保留原有 COM3 逻辑</summary>
        private bool TryConnectUsb()
        {
            // The USB path always passes the fixed port name COM3 with the USB port type.
            return TryConnectCore(
                portType: PortTypeUsb,
                portName: "COM3",
                transportLabel: "USB");
        }
        /// <summary>
        /// 连接蓝牙：如果用户给了 COMx，先试用户指定；否则枚举所有 COM。
        /// 这个实现目前更适合“蓝牙运行，USB 拔掉”的场景。
        /// </summary>
        private bool TryConnectBluetooth()
        {
            // A configured port is tried first; on failure the driver is terminated and state
            // cleared before enumeration, which may try the same port again.
            if (!string.IsNullOrWhiteSpace(_opt.BluetoothComPort))
            {
                if (TryConnectCore(PortTypeBluetoothSpp, _opt.BluetoothComPort.Trim(), $"BT:{_opt.BluetoothComPort.Trim()}"))
                    return true;
                SafeTerminate();
                ResetState();
            }
            var ports = SerialPort.GetPortNames();
            if (ports == null || ports.Length == 0)
                return false;
            // Sorting by the numeric part puts COM9 before COM10, where plain string order would
            // not. Names without a parsable number sort last, so the reverse loop tries them first
            // and then goes from the highest-numbered port downward.
            Array.Sort(ports, CompareComPorts);
            // 已知现场结论：后添加的那个可用，优先从后往前试
            for (var i = ports.Length - 1; i >= 0; i--)
            {
                var port = ports[i];
                if (TryConnectCore(PortTypeBluetoothSpp, port, $"BT:{port}"))
                    return true;

                // Each failed port leaves the driver terminated before the next port's
                // c_set_port_type call.
                SafeTerminate();
                ResetState();
            }
            return false;
        }
        /// <summary>统一的 SDK 初始化 / 读 ID 流程</summary>
        private bool TryConnectCore(byte portType, string portName, string transportLabel)
        {
            // 1) 设置端口
            var pt = c_set_port_type(portType, portName);
            // Unlike the later setters, c_set_port_type reports success by returning the requested
            // port type rather than zero.
            if (pt != portType)
            {
                SafeTerminate();
                return false;
            }

            // 2) 设置接口/协议/timeout/mask
            var it = c_set_interface_type(_opt.InterfaceType);
            // Each setter must return 0 before c_initialize is reached; any other status aborts
            // the attempt with the driver terminated and no connection state set.
            if (it != 0)
            {
                SafeTerminate();
                return false;
            }

            var pr = c_set_protocol_type(_opt.ProtocolType);
            if (pr != 0)
            {
                SafeTerminate();
                return false;
            }

            var to = c_set_timeout(_opt.TimeoutMs);
            if (to != 0)
            {
                SafeTerminate();
                return false;
            }

            var sm = c_set_system_mask(_opt.SystemMask);
            if (sm != 0)
            {
                SafeTerminate();
                return false;
            }

            // 3) 初始化
            var init = c_initialize();
            if (init != 0)
            {
                SafeTerminate();
                return false;
            }

            // Fixed 200 ms pause between initialization and the first request; it blocks the
            // calling thread, so every port that gets this far adds at least this much to a
            // Bluetooth scan.
            System.Threading.Thread.Sleep(200);

            // 4) 读 reader id 作为握手（手册 c_read_reader_id 是写在 c_initialize 后、c_terminate 前）
            int reader_id = 0;
            // Nine-byte buffer the driver fills alongside the numeric ID; only the status and
            // reader_id are used afterwards.
            byte[] response = new byte[9];
            var rr = c_read_reader_id(ref reader_id, response);
            if (rr != 0)
            {
                SafeTerminate();
                return false;
            }

            // Connection state is set only here, after the handshake succeeds, so IsConnected
            // being true always comes with a non-null Id and ConnectedTransport.
            IsConnected = true;
            Id = reader_id.ToString();
            ConnectedTransport = transportLabel;
            return true;
        }

        /// <summary>
        /// Does nothing when not connected, so a second call never reaches c_terminate; state is
        /// cleared even if terminating throws.
        /// </summary>
        public void Disconnect()
        {
            if (!IsConnected)
                return;

            try
            {
                c_terminate();
            }
            catch
            {
                // ignore
            }
            finally
            {
                ResetState();
            }
        }

        /// <summary>读一次标签（非阻塞）：若无卡，返回 null</summary>
        public string? ReadTag()
        {
            if (!IsConnected) return null;

            try
            {
                // A byte-sized length prefix means the loop reads at most indices 1 to 255, well
                // inside this buffer.
                byte[] response = new byte[2303];
                var ret = c_identify(response);

                // 36('$') 表示未绑定标签
                // 48('0') 表示解析失败
                if (ret == 36 || ret == 48) return null;

                // 0 表示成功，其他错误码视为连接异常，下轮重连
                if (ret != 0)
                {
                    // Any other nonzero status is treated as a lost link: terminating and clearing
                    // IsConnected makes the service's next loop iteration reconnect.
                    SafeTerminate();
                    ResetState();
                    return null;
                }

                // Byte 0 is the payload length and bytes 1 to length are the tag; length 3 with
                // bytes E0 04 1A yields "E0041A", and length 0 yields an empty string rather than
                // null.
                var dataLength = response[0]; // response[0]=数据长度

                var sb = new StringBuilder(dataLength * 2);
                for (var i = 1; i <= dataLength; i++)
                {
                    sb.AppendFormat("{0:x2}", response[i]);
                }

                // 返回大写更稳；你后端 uid 校验通常不区分大小写也可以统一 Upper
                return sb.ToString().ToUpperInvariant();
            }
            catch
            {
                SafeTerminate();
                ResetState();
                return null;
            }
        }

        /// <summary>
        /// The flag makes repeated calls return at once; disposal itself only disconnects.
        /// </summary>
        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;

            try { Disconnect(); } catch { }
        }

        /// <summary>
        /// Calls c_terminate regardless of state and swallows any exception, so the failure paths
        /// can use it before or after initialization.
        /// </summary>
        private void SafeTerminate()
        {
            try { c_terminate(); } catch { }
        }

        private void ResetState()
        {
            IsConnected = false;
            Id = null;
            ConnectedTransport = null;
        }
        /// <summary>
        /// Orders port names by their first run of digits, falling back to case-insensitive ordinal
        /// order when the numbers tie, for example when two names both map to int.MaxValue.
        /// </summary>
        private static int CompareComPorts(string? a, string? b)
        {
            int na = ExtractComNumber(a);
            int nb = ExtractComNumber(b);

            int cmp = na.CompareTo(nb);
            if (cmp == 0)
                return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);

            return cmp;
        }

        /// <summary>
        /// Returns the first run of digits in the name, e.g. 12 for COM12; blank names, names
        /// without digits and digit runs too long for int give int.MaxValue.
        /// </summary>
        private static int ExtractComNumber(string? port)
        {
            if (string.IsNullOrWhiteSpace(port))
                return int.MaxValue;

            int i = 0;
            while (i < port.Length && !char.IsDigit(port[i]))
                i++;

            if (i >= port.Length)
                return int.MaxValue;

            var start = i;
            while (i < port.Length && char.IsDigit(port[i]))
                i++;

            return int.TryParse(port.Substring(start, i - start), out var n)
                ? n
                : int.MaxValue;
        }
    }
}
