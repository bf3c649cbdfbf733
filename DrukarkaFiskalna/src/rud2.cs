/*
 * Wraps a native USB card-reader library behind instance methods that list devices, open and close
 * a device by serial number, and read or write strings. Connection state, the device handle and
 * the last library return code are static, so every instance shares one connection, and creating
 * an instance resets them. Each method stores the library result in returnLibrary and, in its
 * finally block, calls message, which shows a Windows message box for known non-zero codes and
 * then resets the code to zero. RUD2Reader builds on this to list devices of one type and run a
 * write-then-read exchange that fetches card data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;

/// <summary>
/// Klasa obsługująca czytnik ROGER RUD2/4/5
/// </summary>
namespace DrukarkaFiskalna
{
    public class UsbReader
    {
        //timeout values for read and write, if timeout hits occured
        //rud2 is error and must be disconnect()
        private static uint readTimeOut = 1000;
        /// <summary>
        /// Passed to rud3Write, as readTimeOut is passed to rud3Read.
        /// </summary>
        private static uint writeTimeOut = 100;
        private static bool Connect;
        private static IntPtr Handle;
        /// <summary>
        /// Result of the most recent library call, shared by all instances; 0 means success, and
        /// message resets it to 0 after reporting.
        /// </summary>
        private static uint returnLibrary = 0x00;
        rud ter = new rud();
        /// <summary>
        /// Resets the shared static state, so constructing another instance drops the handle of a
        /// connection opened through an earlier one.
        /// </summary>
        public UsbReader()
        {
            Connect = false;
            Handle = IntPtr.Zero;
            returnLibrary = 0x00;
        }
        public bool IsConnect
        {
            get
            {
                Connect = true;
                if (Connect == true && Handle != IntPtr.Zero)
                {
                    return true;
                }
                return false;
            }
        }
        public static string getLibraryVersion()
        {
            // The library writes the version into this 64-character buffer; any non-zero return
            // gives an empty string, and message in finally reports the code.
            StringBuilder version = new StringBuilder(64);
            try
            {
                returnLibrary = rud.rud3LibVer(version, version.Capacity);
                if (returnLibrary != 0x00)
                    return string.Empty;
                return version.ToString();
            }
            catch (Exception r)
            {
                message(r.Message);
                return string.Empty;
            }
            finally
            {
                message();
            }
        }
        /// <summary>
        /// Returns one array per device as [serial number, description, port]. A device is added
        /// only when all three lookups succeed for its index; a failing index is skipped and the
        /// loop goes on.
        /// </summary>
        public List<string[]> getDevices(ushort deviceTypeId)
        {
            uint deviceCount = 0x00;
            List<string[]> res = new List<string[]>();
            StringBuilder strSerNum = new StringBuilder(126);
            StringBuilder deviceName = new StringBuilder(126);
            StringBuilder port = new StringBuilder(126);
            try
            {
                returnLibrary = rud.rud3GetDeviceCount(ref deviceCount, deviceTypeId);
                if (returnLibrary == 0x00)
                {
                    for (uint i = 0x00; i < deviceCount; i++)
                    {
                        // The builders are reused across devices and cleared so that one device's
                        // text does not carry into the next.
                        strSerNum.Clear();
                        deviceName.Clear();
                        port.Clear();

                        returnLibrary = rud.rud3GetSerialNumber((uint)i, deviceTypeId, strSerNum);
                        if (returnLibrary == 0x00)
                        {
                            returnLibrary = rud.rud3GetDescriptionBySerialNumber(strSerNum, deviceName);
                            if (returnLibrary == 0x00)
                            {
                                returnLibrary = rud.rud3GetPort(strSerNum, port);
                            }
                        }
                        // returnLibrary is overwritten at each index, so the finally block reports
                        // only the code left by the last device examined; an earlier failure
                        // followed by a success shows no box.
                        if (returnLibrary == 0x00)
                        {
                            string[] dev = {
												strSerNum.ToString(),
												deviceName.ToString(),
												port.ToString()
											};
                            res.Add(dev);
                        }
                    }
                }
            }
            catch (Exception r) { message(r.Message); }
            finally { message(); }
            return res;
        }
        public bool connect(string serialNumber)
        {
            StringBuilder strSerNum = new StringBuilder(serialNumber);
            try
            {
                // The library fills Handle when the open succeeds; Connect records whether it
                // returned 0.
                returnLibrary = rud.rud3Open(ref Handle, strSerNum);
                if (returnLibrary == 0x00)
                    Connect = true;
                else
                    Connect = false;
            }
            catch (Exception r)
            {
                Connect = false;
                message(r.Message);
            }
            finally 
            { 
                message(); 
            }
            return Connect;
        }
        /// <summary>
        /// Clears Handle and Connect only when the close returns 0 and returns the negation of
        /// Connect, so a failed close on an open connection yields false.
        /// </summary>
        public bool disconnect()
        {
            try
            {
                returnLibrary = rud.rud3Close(ref Handle);
                if (returnLibrary == 0x00)
                {
                    Connect = false;
                    Handle = IntPtr.Zero;
                }
            }
            catch (Exception r)
            {
                Connect = false;
                message(r.Message);
            }
            finally 
            { 
                message(); 
            }
            return !Connect;
        }
        public string read()
        {
            StringBuilder data = new StringBuilder(64);
            uint nop = 0x00;
            try
            {
                // At most 64 characters are requested and nop receives the count read; on success
                // the builder is cut to that length, so the string returned has exactly nop
                // characters.
                returnLibrary = rud.rud3Read(ref Handle, data, 64, out nop, readTimeOut);
                if (returnLibrary == 0x00) //read correctly
                {
                    data.Length = (int) nop;
                }
            }
            catch (Exception r)
            {
                Connect = false;
                message(r.Message);
            }
            finally 
            { 
                message(); 
            }
            return data.ToString();
        }
        public bool write(string data)
        {
            bool ret = false;
            try
            {
                uint nop;
                // The string length in characters is passed as the count to send; the result is
                // true only when the library returns 0, and an exception also marks the reader as
                // disconnected.
                returnLibrary = rud.rud3Write(ref Handle, data, (uint)data.Length, out nop, writeTimeOut);
                if (returnLibrary == 0x00) //data correctly send
                {
                    ret = true;
                }
                else
                    ret = false;
            }
            catch (Exception r)
            {
                Connect = false;
                message(r.Message);
            }
            finally
            {
                message();
            }
            return ret;
        }

        /// <summary>
        /// Shows an error box for library codes 1, 2 and 4 to 12; code 3, 0 and unknown codes show
        /// nothing. Resetting to 0 afterwards keeps the next call from reporting the same code
        /// again.
        /// </summary>
        private static void message()
        {
            switch (returnLibrary)
            {
                case 1:
                    System.Windows.Forms.MessageBox.Show("Roger RUD library - error", "error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
                case 2:
                    System.Windows.Forms.MessageBox.Show("Roger RUD library  - devices not found", "error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
                case 4:
                    System.Windows.Forms.MessageBox.Show("Roger RUD library - cannot open communication channel", "error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
                case 5:
                    System.Windows.Forms.MessageBox.Show("Roger RUD library - invalid buffer size", "error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
                case 6:
                    System.Windows.Forms.MessageBox.Show("Roger RUD library - epso error", "error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
                case 7:
                    System.Windows.Forms.MessageBox.Show("Roger RUD library - usb hid error", "error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
                case 8:
                    System.Windows.Forms.MessageBox.Show("Roger RUD library - timeout", "error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
                case 9:
                    System.Windows.Forms.MessageBox.Show("Roger RUD library - new card not found", "error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
                case 10:
                    System.Windows.Forms.MessageBox.Show("Roger RUD library - cannot close communication channel", "error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
                case 11:
                    System.Windows.Forms.MessageBox.Show("Roger RUD library - write error", "error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
                case 12:
                    System.Windows.Forms.MessageBox.Show("Roger RUD library - read error", "error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    break;
                default:
                    break;
            }
            returnLibrary = 0x00;
        }
        /// <summary>
        /// Shows the exception text and clears the code, so the message() call that follows in each
        /// finally block shows nothing more.
        /// </summary>
        private static void message(string msg)
        {
                System.Windows.Forms.MessageBox.Show(msg, "error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            returnLibrary = 0x00;
        }
    }
    public class RUD2Reader : UsbReader
    {
        /// <summary>
        /// should use instead getDevices(ushort dt) - found all RUD2/4/5 devices 
        /// </summary>
        /// <returns></returns>
        public List<string[]> FindAll()
        {
            // Passes device type 6 to getDevices unchanged.
            return getDevices(6);
        }
        /// <returns>string data</returns>
        public string readProxy()
        {
            // The request text comes from Epso.readCardBuffer(0x00) and is sent only when
            // IsConnect holds; if the write fails, the result stays empty.
            string message = Epso.readCardBuffer(0x00);
            string data = string.Empty;
            if (IsConnect && write(message))
            {
                string res = read();
                // The raw reply goes through Epso.getCardBuffer and every leading 'R' is then
                // trimmed, so "RR12" becomes "12".
                data = Epso.getCardBuffer(res);
                data = data.TrimStart(new char[] { 'R' });
            }
            return data;
        }
    }
}
