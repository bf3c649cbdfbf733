/*
 * Holds a message as either bytes, possibly a slice of a larger array, or text. It converts
 * between the two lazily with the given encoding and caches the result. Binary compacts a slice
 * into its own array. GetBuffer returns the slice bounds without copying, and SubMessage slices
 * further while sharing the same array.
 */
using System;
using System.Text;
using System.Net.Sockets;

namespace GarreTra.Net.Sockets
{
  public class Message
  {
    private byte [] binary;
    private int bin_off, bin_len;

    private string text;
    private Encoding encoding;

    public Message (Encoding encoding, byte [] data)
    {
      if (data == null)
        throw new ArgumentNullException ("data");
      if (encoding == null)
        throw new ArgumentNullException ("encoding");

      binary = data;
      bin_off = 0;
      bin_len = data.Length;
      text = null;

      this.encoding = encoding;
    }

    public Message (Encoding encoding, string data)
    {
      if (data == null)
        throw new ArgumentNullException ("data");
      if (encoding == null)
        throw new ArgumentNullException ("encoding");

      binary = null;
      text = data;

      this.encoding = encoding;
    }

    public Message (Encoding encoding, byte [] data, int offset, int length)
    {
      if (data == null)
        throw new ArgumentNullException ("data");
      if(encoding == null)
        throw new ArgumentNullException ("encoding");

      binary = data;
      bin_off = offset;
      bin_len = length;

      this.encoding = encoding;

      text = null;
    }

    /// <summary>
    /// Read by TcpAsyncEventArgs to report which connection a message belongs to; this class never
    /// sets it.
    /// </summary>
    internal IConnection Connection
    {
      get;
      set;
    }

    #region getter-setter

    /// <summary>
    /// A message built from text is encoded once. After that, binary serves both views.
    /// </summary>
    private void EnsureBinary ()
    {
      if (binary == null)
      {
        binary = encoding.GetBytes (text);
        bin_off = 0;
        bin_len = binary.Length;
      }
    }

    public byte [] Binary
    {
      get
      {
        EnsureBinary ();

        // A slice is copied into an exact-size array that the message then keeps. For example,
        // offset 4 and length 10 of a 20-byte array become a 10-byte array at offset 0.
        if (bin_off != 0 || bin_len != binary.Length)
        {
          byte [] nb = new byte [bin_len];
          Buffer.BlockCopy (binary, bin_off, nb, 0, bin_len);

          binary = nb;
          bin_off = 0;
        }
        return binary;
      }
    }

    /// <summary>
    /// Returns the backing array with the slice bounds and does not copy, so callers must read only
    /// from offset to offset plus length.
    /// </summary>
    internal byte [] GetBuffer (out int offset, out int length)
    {
      EnsureBinary ();

      offset = bin_off;
      length = bin_len;

      return binary;
    }

    public string Text
    {
      get
      {
        // Decoding uses only the slice bounds, and the string is cached after the first call.
        if (text == null)
          text = encoding.GetString (binary, bin_off, bin_len);
        return text;
      }
    }

    /// <summary>
    /// For a message that has only text, the offset counts characters; otherwise it counts bytes.
    /// An offset equal to the length gives an empty message, so "abc" with offset 1 gives "bc".
    /// </summary>
    public Message SubMessage (int offset)
    {
      if (binary == null)
      {
        if (offset > text.Length)
          throw new ArgumentOutOfRangeException ("offset");
        return new Message (encoding, text.Substring (offset));
      }

      if (offset > bin_len)
        throw new ArgumentOutOfRangeException ("offset");
      // The new message shares the backing array. For example, offset 3 on a slice at 10 with
      // length 8 gives offset 13 and length 5.
      return new Message (encoding, binary, bin_off + offset, bin_len - offset);
    }

    #endregion
  }
}
