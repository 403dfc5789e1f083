using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace BRALEREX.ElneRa.Components.Hardware.LanbeTra
{
    public class LanbeTraMiniReader : IDisposable
    {
        private const string DLL_NAME = "iiddrv30_pro.dll";

        private const int InterfaceType = 1356;
        private const byte PortType = 4;  // USB virtual COM port

        // protocol type we will set to "NormalProtocols" = 3
        private const int ProtocolType = 3;

        [DllImport(DLL_NAME, EntryPoint = "c_initialize")]
        private static extern byte c_initialize();

        [DllImport(DLL_NAME, EntryPoint = "c_terminate")]
        private static extern byte c_terminate();

        [DllImport(DLL_NAME, EntryPoint = "c_identify")]
        private static extern byte c_identify(byte[] Data); // Data[0] length count starting index is 1, ID returned from 1 ~ length count.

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


        public string? Id { get; private set; }
        public bool IsConnected { get; private set; }

        /// <summary>
        /// Connects to the LANBETRA device and initializes it.
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            if (IsConnected) return true;

            try
            {
                // Port selection (port name COM3)
                if (c_set_port_type(PortType, "COM3") != PortType)
                {
                    SafeTerminate();
                    return false;
                }

                // set interface type
                if (c_set_interface_type(InterfaceType) != 0)
                {
                    SafeTerminate();
                    return false;
                }

                // set protocol type (3 => normal protocols)
                if (c_set_protocol_type(ProtocolType) != 0)
                {
                    SafeTerminate();
                    return false;
                }

                // set timeout (ms)
                if (c_set_timeout(200) != 0)
                {
                    SafeTerminate();
                    return false;
                }

                // set system mask
                if (c_set_system_mask(4095) != 0)
                {
                    SafeTerminate();
                    return false;
                }

                // Initialization comes after all port, interface, protocol, timeout and mask
                // settings, and each failure terminates the library so the next attempt starts
                // fresh.
                if (c_initialize() != 0)
                {
                    SafeTerminate();
                    return false;
                }

                Thread.Sleep(200); // give a bit of time before reading ID

                // read reader ID
                int readerId = 0;
                byte[] readIdByte = new byte[9];
                if (c_read_reader_id(ref readerId, readIdByte) != 0)
                {
                    SafeTerminate();
                    return false;
                }

                // Connected is set only after the reader ID read has succeeded, so a reader that
                // does not answer counts as not connected.
                IsConnected = true;
                Id = readerId.ToString();
                return true;
            }
            catch
            {
                SafeTerminate();
                IsConnected = false;
                Id = null;
                return false;
            }
        }

        /// <summary>
        /// Disconnects from reader and terminates resources.
        /// </summary>
        public void Disconnect()
        {
            // Terminate is skipped when not connected; the failure paths in Connect and ReadTag
            // terminate the library themselves.
            if (!IsConnected) return;
            try
            {
                c_terminate();
            }
            catch
            {
                // swallow
            }
            finally
            {
                Id = null;
                IsConnected = false;
            }
        }

        /// <summary>
        /// Reads one tag. Returns:
        ///   - The tag as an uppercase hex string (no 0x prefix), or
        ///   - null if no tag was detected or an error occurred.
        /// </summary>
        public string? ReadTag()
        {
            if (!IsConnected) return null;

            try
            {
                // The buffer length byte limits the UID to 255 bytes; the buffer is larger than
                // that.
                byte[] data = new byte[0x8FF]; // 0x8FF = 2303
                byte cmdReturn = c_identify(data);

                // handle known non-fatal codes
                if (cmdReturn == 36) // no ISO14443 A/B tag found in this call
                {
                    return null;
                }

                if (cmdReturn == 48)
                {
                    return null;
                }

                if (cmdReturn != 0)
                {
                    // Other unexpected codes
                    SafeTerminate();
                    IsConnected = false;
                    Id = null;
                    return null;
                }

                // data[0] contains length in bytes of the tag UID; convert to hex string
                var sb = new StringBuilder(data[0] * 5);
                // Each UID byte becomes two hex digits, so bytes 0x04, 0xA1 give "04A1"; a length
                // of 0 gives an empty string, which callers treat like no tag.
                for (int i = 1; i <= data[0]; i++)
                {
                    sb.AppendFormat("{0:x2}", data[i]);
                }

                return sb.ToString().ToUpper();
            }
            catch
            {
                SafeTerminate();
                IsConnected = false;
                Id = null;
                return null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed;
        protected virtual void Dispose(bool disposing)
        {
            if (disposed) return;
            if (disposing)
            {
                // Only on explicit disposal; the finalizer path does not call into the native
                // library.
                try { Disconnect(); } catch { }
            }
            disposed = true;
        }

        private void SafeTerminate()
        {
            try { c_terminate(); } catch { }
        }

        // Finalizer
        ~LanbeTraMiniReader() => Dispose(false);
    }
}
