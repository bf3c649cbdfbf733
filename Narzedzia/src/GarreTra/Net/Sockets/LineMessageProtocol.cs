/*
 * Frames messages as lines ended by CR LF. Before sending, embedded CR and LF bytes are
 * overwritten in the caller's array with 0xFE and 0xFF, and the receiver turns them back; this is
 * why ReservedBytes lists those two values. The receiver keeps a growing buffer across calls, so
 * each stream needs its own instance, obtained from Duplicate.
 */
using System;

namespace GarreTra.Net.Sockets
{
  public class LineMessageProtocol : IMessageProtocol
  {
    byte [] cmd_buf = new byte [256];
    int cmd_size = 256;
    int cmd_cur = 0;

    const int cmd_max = 0x00100000;

    static byte [] endOfMessage = new byte [] { (byte) '\r', (byte) '\n' };

    #region IMessageProtocol Members

    public void Reset ()
    {
      cmd_cur = 0;
    }

    public IMessageProtocol Duplicate ()
    {
      return new LineMessageProtocol ();
    }

    public void Send (IOutputChannel ch, byte [] message, int offset, int length)
    {
      int end = offset + length;
      // This loop changes the caller's array in place, so the message bytes differ after Send
      // returns.
      for (int i = offset; i < end; i++)
        if (message [i] == '\n')
          message [i] = 0xff;
        else if (message [i] == '\r')
          message [i] = 0xfe;

      ch.Send (message, offset, length);
      ch.Send (endOfMessage, 0, endOfMessage.Length);
    }

    static byte [] _reserved = new byte [] { 0xfe, 0xff };

    public byte [] ProcessReceivedData (byte [] buf, ref int pos, int size)
    {
      while (pos < size)
      {
        byte b = buf [pos++];
        switch (b)
        {
          case (byte) '\n':
            // LF ends a message only when the previous buffered byte is CR; a lone LF is dropped.
            // For example, buffered "AB\r" followed by LF returns "AB", while a bare CR LF returns
            // nothing and parsing continues.
            if (cmd_cur > 0 && cmd_buf [cmd_cur - 1] == (byte) '\r')
            {
              if (cmd_cur == 1)
              {
                Reset ();
                continue;
              }

              byte [] res = new byte [cmd_cur - 1];
              Buffer.BlockCopy (cmd_buf, 0, res, 0, cmd_cur - 1);

              Reset ();
              return res;
            }
            continue;
          // Backspace removes the last buffered byte, if there is one, and stores nothing.
          case (byte) '\b':
            if (cmd_cur > 0)
              cmd_cur--;
            continue;
          case 0xfe:
            b = (byte) '\r';
            break;
          case 0xff:
            b = (byte) '\n';
            break;
          // Tab and every byte not handled above fall through and are stored unchanged.
          case (byte) '\t':
            break;
        }

        // After cmd_max (1,048,576) bytes the buffer stops growing, and each further byte
        // overwrites the last slot.
        if (cmd_cur < cmd_max)
        {
          if (cmd_cur >= cmd_size)
          {
            // Capacity doubles from 256, to 512, then 1024, and so on, when the buffer is full.
            cmd_size *= 2;
            byte [] b2 = new byte [cmd_size];
            Buffer.BlockCopy (cmd_buf, 0, b2, 0, cmd_cur);
            cmd_buf = b2;
          }
          cmd_buf [cmd_cur++] = b;
        }
        else
          cmd_buf [cmd_cur - 1] = b;
      }
      return null;
    }

    public byte [] ReservedBytes
    {
      get
      {
        return _reserved;
      }
    }

    #endregion
  }
}
