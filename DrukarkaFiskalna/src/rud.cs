/*
 * Exposes a native USB reader library to managed code through P/Invoke, alongside a small holder
 * for USB device identifiers. Every native call returns a uint status, and the RUD3_ constants
 * name those statuses, with RUD3_OK as zero. rud3Open fills a handle through its ref parameter,
 * and rud3Read, rud3Write and rud3Close then take that same handle. The two managed overloads at
 * the end pass ALL_DEVICES as the device-type filter.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Values are set once in the constructor, and the private setters keep them read-only to other
    /// classes.
    /// </summary>
    class USBDeviceInfo
    {
        public USBDeviceInfo(string deviceID, string pnpDeviceID, string description)
        {
            this.DeviceID = deviceID;
            this.PnpDeviceID = pnpDeviceID;
            this.Description = description;
        }
        public string DeviceID { get; private set; }
        public string PnpDeviceID { get; private set; }
        public string Description { get; private set; }
    }

    public class rud
    {
        /// <summary>
        /// Status codes returned by the native calls; no constant is defined for 3.
        /// </summary>
        internal const uint RUD3_OK = 0x0;						    //0)
        internal const uint RUD3_ERROR = 0x1;					    //1)
        internal const uint RUD3_DEVICE_NOT_FOUND = 0x2;			//2)
        internal const uint RUD3_DEVICE_CANNOT_OPEN = 0x4;		    //4)
        internal const uint RUD3_INVALID_BUFFER_SIZE = 0x5;		    //5)
        internal const uint RUD3_EPSO_ERROR = 0x6;				    //6)
        internal const uint RUD3_USB_HID_ERROR = 0x7;				//7)
        internal const uint RUD3_TIMEOUT = 0x8;					    //8)
        internal const uint RUD3_CARD_NOT_FOUND = 0x9;			    //9)
        internal const uint RUD3_DEVICE_CANNOT_CLOSE = 0xA;		    //10)
        internal const uint RUD3_WRITE_ERROR = 0xB;				    //11)
        internal const uint RUD3_READ_ERROR = 0xC;				    //12)

        internal const uint FTD_UNKNOW = 0;
        internal const uint FTD_RUD3 = 3;

        /// <summary>
        /// Device-type filters for the DeviceType parameters; ALL_DEVICES (0) is what the managed
        /// overloads supply.
        /// </summary>
        public const ushort ALL_DEVICES = 0;                        //wszystkie obslugiwane urzadzenia
        public const ushort RUD_3 = 1;                              //urzadzenia typu RUD 3
        public const ushort RUD_2 = 6;                              //urzadzenia typu RUD 2

        /// <summary>
        /// Version is written into the StringBuilder's buffer, so give it a capacity of at least
        /// Length characters.
        /// </summary>
        [DllImport("RogerRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3LibVer(StringBuilder Version, int Length);

        /// <summary>
        /// The count arrives through the ref parameter, and the return value is only the status.
        /// </summary>
        [DllImport("RogerRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetDeviceCount(ref uint DeviceCount, ushort DeviceType);

        /// <summary>
        /// SerialNumber needs enough capacity set in advance, as the native side writes the serial
        /// into its buffer.
        /// </summary>
        [DllImport("RogerRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetSerialNumber(uint DeviceCount, ushort DeviceType, StringBuilder SerialNumber);

        [DllImport("RogerRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetIndex(StringBuilder SerialNumber, uint DeviceCount);

        [DllImport("RogerRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetDescriptionBySerialNumber(StringBuilder SerialNumber, StringBuilder Description);

        [DllImport("RogerRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetDescriptionByIndex(uint DeviceIndex, StringBuilder Description);

        [DllImport("RogerRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetPort(StringBuilder SerialNumber, StringBuilder Port);

        [DllImport("RogerRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3GetDeviceType(StringBuilder SerialNumber, uint DeviceType);

        /// <summary>
        /// On success RudHandle holds the opened device; keep it for read, write and close.
        /// </summary>
        [DllImport("RogerRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3Open(ref IntPtr RudHandle, StringBuilder SerialNumber);

        [DllImport("RogerRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3Close(ref IntPtr RudHandle);

        /// <summary>
        /// Buff is marshaled as an ANSI string since no CharSet is given; NumberOfByteWriten
        /// reports how much was actually sent.
        /// </summary>
        [DllImport("RogerRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3Write(ref IntPtr RudHandle, string Buff, uint BuffLength, out uint NumberOfByteWriten, uint TimeOut);

        /// <summary>
        /// Buff's capacity should be at least BuffLength, since the native code fills that buffer;
        /// NumberOfByteReaden gives the received length.
        /// </summary>
        [DllImport("RogerRud3.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rud3Read(ref IntPtr RudHandle, StringBuilder Buff, uint BuffLength, out uint NumberOfByteReaden, uint TimeOut);

        /// <summary>
        /// Counts devices of every supported type by forwarding ALL_DEVICES.
        /// </summary>
        public static uint rud3GetDeviceCount(ref uint DeviceCount)
        {
            return rud3GetDeviceCount(ref DeviceCount, ALL_DEVICES);
        }
        public static uint rud3GetSerialNumber(uint DeviceCount, StringBuilder SerialNumber)
        {
            return rud3GetSerialNumber(DeviceCount, ALL_DEVICES, SerialNumber);
        }

    };
}
