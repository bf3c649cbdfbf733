/*
 * Builds request frames for a card reader selected by a one-byte id, and extracts the data from
 * its replies. Both the request and the reply end in a block check character computed by getBCC.
 * That character is the XOR of the earlier bytes with bit 0x20 set. The frames are carried as
 * strings with one char per byte.
 */
using System;

namespace DrukarkaFiskalna
{
    class Epso
    {
        #region Definicje funkcji Epso
        public static string readCardBuffer(byte epsoId)
        {
            byte[] buffer = new byte[10];
            byte[] epsoIdBuff = new byte[2];

            buffer[0] = 0x01;
            buffer[1] = 0x53;
            // Each nibble of the reader id becomes one character: 0-9 map to '0'-'9', and 10 maps
            // to 'A' (0x41).
            epsoIdBuff[0] = (byte) ((epsoId & 0xF0) >> 4);
            // For example, id 0x3C gives the characters '3' and 'C'.
            epsoIdBuff[1] = (byte) (epsoId & 0x0F);
            for (int i = 0; i < epsoIdBuff.Length; i++)
            {
                if(epsoIdBuff[i]>9) buffer[2+i] = (byte) ((epsoIdBuff[i] - 10 + 0x41));
                else buffer[2+i] = (byte) (epsoIdBuff[i] + 0x30);
            }
            buffer[4] = 0x41;
            buffer[5] = 0x31;
            buffer[6] = 0x02;
            buffer[7] = 0x03;
            // The check covers bytes 0 to 7 only. buffer[9] is never set, so the request ends with
            // a zero character.
            buffer[8] = getBCC(buffer, 8);

            char[] sendBuff = new char[buffer.Length];
            for (int i = 0; i < sendBuff.Length; i++)
            {
                sendBuff[i] = Convert.ToChar(buffer[i]);
            }
            return new string(sendBuff);
        }

        public static string getCardBuffer(string reciveFrame)
        {
            char[] epsoFrame = reciveFrame.ToCharArray();
            byte[] reciveBuffer = new byte[epsoFrame.Length];
            for (int i = 0; i < reciveBuffer.Length; i++)
            {
                // A char above 255 makes Convert.ToByte throw an OverflowException.
                reciveBuffer[i] = Convert.ToByte(epsoFrame[i]);
            }
            // A frame shorter than six characters throws IndexOutOfRangeException here instead of
            // returning empty.
            if ((reciveBuffer[0] == 0x01) &&
                (reciveBuffer[1] == 0x73) &&
                (reciveBuffer[4] == 0x41) &&
                (reciveBuffer[5] == 0x31) &&
                (getBCC(reciveBuffer, reciveBuffer.Length - 1) == reciveBuffer[reciveBuffer.Length - 1]))
            {
                // The first seven characters and the last two are dropped. For a 12-character
                // frame, stop is 10, so characters 7 to 9 are returned.
                int start = 7;
                int stop = reciveBuffer.Length - 2;

                return reciveFrame.Substring(start, stop - start);
            }
            
            return string.Empty;
        }

        private static byte getBCC(byte[] buff, int length)
        {
            // For example, 0x01 ^ 0x53 = 0x52, and setting bit 0x20 gives 0x72. The result is
            // therefore never below 0x20.
            byte bccVal = 0x00;
            for (int i = 0; i < length; i++)
            {
                bccVal = (byte) (bccVal ^ buff[i]);
            }
            bccVal = (byte) (bccVal | 0x20);
            return bccVal;
        }
        #endregion
    }
}
