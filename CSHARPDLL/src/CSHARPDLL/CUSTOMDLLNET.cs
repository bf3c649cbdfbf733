/*
 * Wraps the native CUSTOMDLL.dll for an ECR link. Each public static method turns a string that is
 * either a dotted IPv4 address or a plain port number into one int, then passes it to a native
 * entry point along with byte buffers. Results come back in buffers the native side fills or, for
 * mirrorMessage, through a returned ANSI string pointer. StartAUCECRTran and checkDevice2 catch
 * every exception and return a zero-filled buffer or false, while checkDevice lets a bad address
 * string throw before its try block.
 */
using ECRTestCSharp;
using System;
using System.Runtime.InteropServices;

namespace CSHARPDLL
{
    public class CUSTOMDLLNET
    {

        private bool CommPortBusy = false;

        FuncLib fn = new FuncLib();

        /// <summary>
        /// Native transaction call: the nine message buffers and the packed port or address go in,
        /// and the response is written into arr, which StartAUCECRTran allocates as 3000 bytes.
        /// </summary>
        [DllImport(@"CUSTOMDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int Start_Send(byte[] Txn, byte[] Msg, byte[] Rcpt, byte[] S1, byte[] A1, byte[] A2, byte[] A3, byte[] A4, byte[] A5, int COMMportno1, int log, byte[] arr);

        [DllImport(@"CUSTOMDLL.dll", CharSet = CharSet.Ansi)]
        private static extern bool checkDevice(int portno);

        [DllImport(@"CUSTOMDLL.dll", CharSet = CharSet.Ansi)]
        private static extern bool checkDevice2(int portno, byte[] tid, int ecrConst);

        [DllImport(@"CUSTOMDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern System.IntPtr fnMirrorMsg();

        [DllImport(@"CUSTOMDLL.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern string fnEnglish2ArabicNum(char[] inbyte, int ctr);

        [DllImport(@"CUSTOMDLL.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern int RecvMsgThrd2();

        [DllImport(@"CUSTOMDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int fnCOMPORT(int portno);

        [DllImport(@"CUSTOMDLL.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern int Start_SendHB(int COMMportno1, int log, byte[] arr);

        public static byte[] StartAUCECRTran(byte[] MSGID, byte[] ECRNO, byte[] ECR_RCPT, byte[] AMOUNT,
            byte[] A1, byte[] A2, byte[] A3, byte[] A4, byte[] A5, string ipaddressOrPort, int log)
        {
            // Response buffer handed to Start_Send; if parsing throws, it is returned still all
            // zeros.
            byte[] tranresp = new byte[3000];
            try
            {
                int portno = 0;

                if (ipaddressOrPort.Contains("."))
                {
                    //it is an IP address
                    string[] nos = ipaddressOrPort.Split('.');
                    portno = ((int.Parse(nos[3]) & 0xFF));
                    portno <<= 8;
                    portno |= ((int.Parse(nos[2]) & 0xFF));
                    portno <<= 8;
                    portno |= ((int.Parse(nos[1]) & 0xFF));
                    portno <<= 8;
                    portno |= ((int.Parse(nos[0]) & 0xFF));

                }
                else
                    portno = int.Parse(ipaddressOrPort);

                Start_Send(MSGID, ECRNO, ECR_RCPT, AMOUNT, A1, A2, A3, A4, A5, portno, log, tranresp);
            }
            catch (Exception ex)
            {

            }

            return tranresp;
        }

        public static bool checkDevice2(string valueIPOrPort)
        {
            int portno = 0;

            try
            {
                if (valueIPOrPort.Contains("."))
                {
                    //it is an IP address
                    string[] nos = valueIPOrPort.Split('.');
                    portno = ((int.Parse(nos[3]) & 0xFF));
                    portno <<= 8;
                    portno |= ((int.Parse(nos[2]) & 0xFF));
                    portno <<= 8;
                    portno |= ((int.Parse(nos[1]) & 0xFF));
                    portno <<= 8;
                    portno |= ((int.Parse(nos[0]) & 0xFF));

                }
                else
                    portno = int.Parse(valueIPOrPort);

                // Resolves to the native bool checkDevice(int), not the string overload, because
                // portno is an int.
                return checkDevice(portno);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public static byte[] checkDevice(string valueIPOrPort)
        {

            int portno = 0;

            // Same address packing as StartAUCECRTran, but outside any try, so an unparsable
            // string throws to the caller; only the native call is guarded.
            if (valueIPOrPort.Contains("."))
            {
                //it is an IP address
                string[] nos = valueIPOrPort.Split('.');
                portno = ((int.Parse(nos[3]) & 0xFF));
                portno <<= 8;
                portno |= ((int.Parse(nos[2]) & 0xFF));
                portno <<= 8;
                portno |= ((int.Parse(nos[1]) & 0xFF));
                portno <<= 8;
                portno |= ((int.Parse(nos[0]) & 0xFF));

            }
            else
                portno = int.Parse(valueIPOrPort);


            // 16-byte buffer the native checkDevice2 fills through its tid parameter; it is
            // returned as is, with zeros where nothing was written.
            byte[] tidlocalbyte = new byte[16];
            try
            {
                checkDevice2(portno, tidlocalbyte, 32817);
            }
            catch (Exception ex)
            {
            }

            return tidlocalbyte;
        }

        public static string mirrorMessage()
        {
            byte[] retByte = new byte[30];
            IntPtr retStrPtr = Marshal.AllocHGlobal(retByte.Length);
            Marshal.Copy(retByte, 0, retStrPtr, retByte.Length);
            // The result is read as ANSI from the pointer fnMirrorMsg returns, up to its first
            // zero byte, and copied into a managed string.
            string retStr = Marshal.PtrToStringAnsi(fnMirrorMsg());
            Marshal.FreeHGlobal(retStrPtr);
            return retStr;
        }

    }
}
