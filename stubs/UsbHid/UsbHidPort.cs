// Stand-in for the UsbHidPort component (USB HID library for Windows: setupapi/hid.dll and WM_DEVICECHANGE
// notifications). A device is present when a file named VVVV_PPPP (vendor and product id, 4 hex digits)
// lies in the folder the USBHID_KATALOG environment variable names (else the current folder); each line
// of that file (a regular file or a named pipe) is one input report in hex bytes, e.g. "03 00 00 00 10 27",
// raised through OnDataRecieved from a reading thread as the device driver does.
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace OdczytInterfaceHID
{
    public class DataRecievedEventArgs : EventArgs
    {
        public byte[] data;

        public DataRecievedEventArgs(byte[] data)
        {
            this.data = data;
        }
    }

    public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);

    /// <summary>
    /// The opened device: reads its report file on a background thread until disposed.
    /// </summary>
    public class SpecifiedDevice : IDisposable
    {
        private readonly Thread m_Watek;
        private volatile bool m_bKoniec;

        internal SpecifiedDevice(string p_strPlik, Action<byte[]> p_Raport)
        {
            m_Watek = new Thread(() =>
            {
                using (StreamReader sr = new StreamReader(p_strPlik))
                {
                    string linia;
                    while (!m_bKoniec && (linia = sr.ReadLine()) != null)
                    {
                        string[] bajty = linia.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (bajty.Length > 0)
                            p_Raport(bajty.Select(b => Byte.Parse(b, NumberStyles.HexNumber)).ToArray());
                    }
                }
            });
            m_Watek.IsBackground = true;
            m_Watek.Start();
        }

        public void Dispose()
        {
            m_bKoniec = true;
        }
    }

    public class UsbHidPort : Component
    {
        public int VendorId { get; set; }
        public int ProductId { get; set; }
        public SpecifiedDevice SpecifiedDevice { get; private set; }

        public event DataRecievedEventHandler OnDataRecieved;
        public event EventHandler OnSpecifiedDeviceArrived;
        public event EventHandler OnDataSend;

        public UsbHidPort(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Opens the device with this vendor and product id if it is plugged in.
        /// </summary>
        public void CheckDevicePresent()
        {
            if (SpecifiedDevice != null) return;
            string plik = Path.Combine(Environment.GetEnvironmentVariable("USBHID_KATALOG") ?? ".", VendorId.ToString("X4") + "_" + ProductId.ToString("X4"));
            if (!File.Exists(plik)) return;
            SpecifiedDevice = new SpecifiedDevice(plik, raport =>
            {
                DataRecievedEventHandler h = OnDataRecieved;
                if (h != null) h(this, new DataRecievedEventArgs(raport));
            });
            if (OnSpecifiedDeviceArrived != null) OnSpecifiedDeviceArrived(this, EventArgs.Empty);
        }

        // Device-change notifications are a Windows window-message service; there are none to register here.
        public void RegisterHandle(IntPtr handle)
        {
        }

        public void UnregisterHandle()
        {
        }

        public void ParseMessages(ref Message m)
        {
        }
    }
}
