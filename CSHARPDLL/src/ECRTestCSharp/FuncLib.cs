/*
 * Byte-buffer helpers for a terminal message format. They move, fill, compare and measure byte
 * ranges by explicit offsets, convert between packed BCD or hex bytes and ASCII hex digits, add
 * packed amounts, derive short base-36 identifiers from numeric serial numbers, and format amount,
 * count and timestamp strings. Most methods write into arrays the caller supplies and do no bounds
 * checks, so offsets and lengths must fit or an IndexOutOfRangeException follows. AddAmt and
 * MovAmt build on BfAscii, StrLn and AscHex, and the base-36 routines build on Get2DigitBase36No
 * and MoveIt.
 */
using System;
using System.Text;

namespace ECRTestCSharp
{
    public class FuncLib
    {

        public FuncLib()
        {
        }

        /// <summary>
        /// Copies len bytes forward, one at a time, from src[pos2] to dest[pos1]; len 0 copies
        /// nothing.
        /// </summary>
        public void MoveIt(byte[] dest, byte[] src, int pos1, int pos2, int len)
        {
            int i = 0;

            for (i = 0; i < len; i++)
            {
                dest[pos1++] = src[pos2++];
            }
        }

        /// <summary>
        /// Packs len ASCII hex characters from pAscii[pos2] into (len+1)/2 bytes at hex[pos1], two
        /// characters per byte, high nibble first. The first pass checks all len characters and
        /// returns with nothing written if any is not 0-9, A-F or a-f.
        /// </summary>
        public void AscHex(byte[] hex, byte[] pAscii, int pos1, int pos2, int len)
        {
            int i = 0, pos3 = 0;
            byte char1 = 0, char2 = 0;

            pos3 = pos2;
            for (i = 0; i < len; i++)
            {
                if (pAscii[pos3] < '0' || pAscii[pos3] > '9')
                {
                    if (pAscii[pos3] < 'A' || pAscii[pos3] > 'F')
                    {
                        if (pAscii[pos3] < 'a' || pAscii[pos3] > 'f')
                        {
                            return;
                        }
                    }
                }
                pos3++;
            }

            pos3 = pos2;
            for (i = 0; i < len; i += 2)
            {

                // Adding 9 to a letter puts its value in the low nibble: 'A' (0x41) + 9 = 0x4A and
                // 'a' (0x61) + 9 = 0x6A both give 0xA, while a digit such as '5' (0x35) already
                // carries its value there.
                if (pAscii[pos3] >= '0' && pAscii[pos3] <= '9')
                    char1 = (byte)((((pAscii[pos3]) << 4) & 0xf0));
                else if ((pAscii[pos3] >= 'A' && pAscii[pos3] <= 'F') || (pAscii[pos3] >= 'a' && pAscii[pos3] <= 'f'))
                    char1 = (byte)((((pAscii[pos3] + 9) << 4) & 0xf0));

                if (pAscii[pos3 + 1] >= '0' && pAscii[pos3 + 1] <= '9')
                    char2 = (byte)(pAscii[pos3 + 1] & 0x0f);
                else if ((pAscii[pos3 + 1] >= 'A' && pAscii[pos3 + 1] <= 'F') || (pAscii[pos3 + 1] >= 'a' && pAscii[pos3 + 1] <= 'f'))
                    char2 = (byte)(((pAscii[pos3 + 1]) + 9) & 0x0f);

                hex[pos1++] = (byte)(char1 | char2);

                pos3 += 2;
            }

            // With an odd len the loop still reads the character after the last one, so pAscii
            // must reach one byte further; that nibble is then overwritten by 0xF, so "123" packs
            // to 0x12 0x3F.
            if ((len % 2) > 0)
                hex[pos1 - 1] |= 0x0F;
        }

        public void ChrIt(byte[] buf, byte pbyte, int pos, int len)
        {
            int i = 0;

            for (i = 0; i < len; i++)
            {
                buf[pos++] = pbyte;
            }
        }

        /// <summary>
        /// Unpacks len bytes from bufHex[pos2] into 2*len uppercase hex characters at
        /// bufAscii[pos1], high nibble first, so 0x3F becomes '3','F'. Adding 48 maps 0-9 to
        /// '0'-'9' and adding 55 maps 10-15 to 'A'-'F'.
        /// </summary>
        public void BfAscii(byte[] bufAscii, byte[] bufHex, int pos1, int pos2, int len)
        {
            int i = 0, pos3 = 0;
            byte char1 = 0, char2 = 0;

            pos3 = pos2;
            for (i = 0; i < len; i++)
            {
                char1 = (byte)((bufHex[pos3] & 0xF0) >> 4);
                char2 = (byte)(bufHex[pos3] & 0x0F);

                if (char1 >= 0 && char1 <= 9)
                    char1 += 48;
                else if (char1 >= 10 && char1 <= 15)
                    char1 += 55;

                if (char2 >= 0 && char2 <= 9)
                    char2 += 48;
                else if (char2 >= 10 && char2 <= 15)
                    char2 += 55;

                bufAscii[pos1++] = char1;
                bufAscii[pos1++] = char2;

                pos3++;
            }
        }

        /// <summary>
        /// XORs len bytes starting at buf[pos]; len 0 returns 0. Example: 0x02, 0x31, 0x03 gives
        /// 0x33 after two bytes and 0x30 in the end.
        /// </summary>
        public byte CalcLRC(byte[] buf, int pos, int len)
        {
            int i = 0;
            byte Data = 0;
            for (i = 0; i < len; i++)
            {
                Data = (byte)(Data ^ buf[pos++]);
            }
            return Data;
        }

        public void ClrIt(byte[] buf, int pos, int len)
        {
            int i = 0;

            for (i = 0; i < len; i++)
            {
                buf[pos++] = 0X00;
            }
        }

        /// <summary>
        /// Returns the offset of the first zero byte within maxlen bytes from pos, or maxlen when
        /// there is none; "AB" followed by 0 with maxlen 5 gives 2.
        /// </summary>
        public int StrLn(byte[] buf, int pos, int maxlen)
        {
            int retcnt = 0, i = 0;
            retcnt = maxlen;

            for (i = 0; i < maxlen; i++)
            {
                if (buf[pos] == 0X00)
                {
                    retcnt = i;
                    break;
                }

                pos++;
            }

            return retcnt;

        }

        /// <summary>
        /// Adds two packed BCD amounts digit by digit, writes the packed sum at result[pos3] and
        /// returns the final carry. BfAscii output holds no zero bytes, so each StrLn length is
        /// 2*len, and digits line up from index 0 of both amounts. Example with 3-byte amounts 00
        /// 00 15 and 00 00 27: from the right, 5+7=12 leaves 2 with carry 1, then 1+2+1=4, the rest
        /// are 0, so 00 00 42 is written and 0 returned.
        /// </summary>
        public int AddAmt(byte[] amt1, byte[] amt2, int pos1, int pos2, int len1, int len2, byte[] result, int pos3)
        {
            byte[] asc1 = new byte[len1 * 2], asc2 = new byte[len2 * 2], retbuf = new byte[20];
            int carry = 0;

            BfAscii(asc1, amt1, 0, pos1, len1);
            BfAscii(asc2, amt2, 0, pos2, len2);

            int length1 = StrLn(asc1, 0, len1 * 2);
            int length2 = StrLn(asc2, 0, len2 * 2);

            int LARGER = (length1 >= length2) ? length1 : length2;
            for (int i = (LARGER - 1); i > -1; i--)
            {

                // A digit sum is at most 9+9+1=19; above 9, ten is taken off and carry 1 moves to
                // the digit on the left.
                retbuf[i] = (byte)(asc1[i] - '0' + (asc2[i] - '0') + carry);
                if (retbuf[i] > 9)
                {
                    carry = 1;
                    retbuf[i] = (byte)(retbuf[i] - 9 - 1);
                }
                else
                    carry = 0;

                retbuf[i] = (byte)(retbuf[i] + '0');
            }


            // retbuf holds zeros past the sum's digits, so StrLn gives the digit count capped at
            // 12, and at most 6 packed bytes are written; a carry out of the leftmost digit is
            // only returned.
            AscHex(result, retbuf, pos3, 0, StrLn(retbuf, 0, 12));

            return carry;
        }

        /// <summary>
        /// Compares len bytes as unsigned values and returns 1 or -1 at the first difference, or 0
        /// if all match or len is 0.
        /// </summary>
        public int CmpBuf(byte[] buf1, byte[] buf2, int pos1, int pos2, int len)
        {
            int result = 0, i = 0;
            for (i = 0; i < len; i++)
            {
                if (buf1[pos1] != buf2[pos2])
                {
                    if (buf1[pos1] > buf2[pos2])
                        result = 1;
                    else
                        result = -1;
                    break;
                }

                pos1++; pos2++;
            }
            return result;
        }

        /// <summary>
        /// Single-byte form of CmpBuf; MoveTillChar uses it as an equality test.
        /// </summary>
        public int Compar(byte buf1, byte buf2)
        {
            int retval = 0;

            if (buf1 != buf2)
            {
                if (buf1 > buf2)
                    retval = 1;
                else
                    retval = -1;
            }

            return retval;
        }

        /// <summary>
        /// Turns leading '0' characters into spaces until a byte other than '0' or maxlen is
        /// reached: "000120" becomes "   120", and an all-'0' field becomes all spaces.
        /// </summary>
        public void LeadSpace(byte[] buf, int pos, int maxlen)
        {
            int i = 0;

            for (i = 0; i < maxlen; i++)
            {
                if (buf[pos] != '0')
                    break;
                buf[pos] = 0X20;
                pos++;
            }

        }

        /// <summary>
        /// Copies from index 0 until StopChar, which is not copied, or maxlen bytes; dest past the
        /// stop keeps its old contents.
        /// </summary>
        public void MoveTillChar(byte[] dest, byte[] src, int maxlen, byte StopChar)
        {
            int i = 0;

            for (i = 0; i < maxlen; i++)
            {
                if (Compar(src[i], StopChar) == 0)
                    break;
                dest[i] = src[i];
            }

        }

        /// <summary>
        /// Copies each byte that is neither 0x00 nor a space to the same index in dest. Skipped
        /// positions keep dest's previous bytes, so nothing is compacted, unlike trim, which packs
        /// kept bytes to the front.
        /// </summary>
        public void MovTrim(byte[] dest, byte[] src, int maxlen)
        {
            int i = 0;

            for (i = 0; i < maxlen; i++)
            {
                if (src[i] != 0X00 && src[i] != 0X20)
                    dest[i] = src[i];
            }
        }

        /// <summary>
        /// Copies up to the first zero byte of src, then zero-fills dest through maxlen, so bytes
        /// after the terminator in src never reach dest.
        /// </summary>
        public void MoveAscZFill(byte[] dest, byte[] src, int maxlen)
        {
            int i = 0;

            for (i = 0; i < maxlen; i++)
            {
                if (src[i] == 0X00)
                {
                    while (i < maxlen)
                        dest[i++] = 0X00;

                    return;
                }

                dest[i] = src[i];
            }
        }

        /// <summary>
        /// Unpacks len BCD bytes into buf as ASCII and returns 1 when the digit count is below
        /// minDigits, else 0. BfAscii writes no zero bytes, so StrLn returns len*2, and the result
        /// is 1 exactly when len*2 &lt; minDigits.
        /// </summary>
        public int MovAmt(byte[] buf, byte[] bcd, int len, int minDigits, int decPtPos)
        {
            BfAscii(buf, bcd, 0, 0, len);

            if (StrLn(buf, 0, (len * 2)) < minDigits)
                return (1);

            return (0);
        }

        /// <summary>
        /// Same scan as StrLn, but it stops at endbyte instead of zero.
        /// </summary>
        public int StrLnChr(byte[] buf, byte endbyte, int pos, int maxlen)
        {
            int retcnt = 0, i = 0;

            retcnt = maxlen;
            for (i = 0; i < maxlen; i++)
            {
                if (buf[pos] == endbyte)
                {
                    retcnt = i;
                    break;
                }

                pos++;
            }
            return retcnt;
        }

        /// <summary>
        /// Returns the first offset where endbyte1 is directly followed by endbyte2, such as CR
        /// then LF, or maxlen. It reads buf[pos+1], so buf must hold one byte past the scanned
        /// range.
        /// </summary>
        public int StrLnChr2(byte[] buf, byte endbyte1, byte endbyte2, int pos, int maxlen)
        {

            int retcnt = 0, i;

            retcnt = maxlen;
            for (i = 0; i < maxlen; i++)
            {
                if ((buf[pos] == endbyte1) && (i < maxlen) && (buf[pos + 1] == endbyte2))
                {
                    retcnt = i;
                    break;
                }

                pos++;
            }
            return retcnt;
        }

        public void SpcIt(byte[] buf, int pos, int maxlen)
        {
            int i = 0;

            for (i = 0; i < maxlen; i++)
            {
                buf[pos] = 32;
                pos++;
            }
        }

        public void FFIt(byte[] buf, int pos, int maxlen)
        {
            int i = 0;

            for (i = 0; i < maxlen; i++)
            {
                buf[pos] = 0XFF;
                pos++;
            }
        }

        /// <summary>
        /// Unlike SpcIt and FFIt, it always starts at index 0.
        /// </summary>
        public void FillIt(byte[] buf, int maxlen, byte pattern)
        {
            for (int i = 0; i < maxlen; i++)
            {
                buf[i] = pattern;
            }
        }

        /// <summary>
        /// Unpacks a packed-BCD PAN of len digits, (len+1)/2 bytes from bufHex[pos2], into ASCII
        /// digits at bufAscii[pos1], and returns 19 minus the digits written. Example: len 5 with
        /// 12 34 5F writes "12345" and returns 14, and the F pad is skipped because only low
        /// nibbles of 9 or less are written.
        /// </summary>
        public int MovPanAsc(byte[] bufAscii, byte[] bufHex, int pos1, int pos2, int len)
        {

            int limit, fcnt = 0, i, pos;
            int retcnt;
            if ((len % 2) > 0)
                limit = ((len + 1) / 2);
            else
                limit = (len / 2);

            // The count of bytes to read is the packed length of the PAN, read from pos2.
            retcnt = limit;
            pos = pos2;
            for (i = 0; i < retcnt; i++)
            {
                if (((bufHex[pos] & 0XF0) >> 4) >= 10)
                {
                    // Any high nibble of 10 or more, or low nibble of 10 or more other than the pad
                    // in the last byte of an odd-length PAN, makes the method return 0 with nothing
                    // written.
                    return (0);
                }
                if ((bufHex[pos] & 0X0F) >= 10 && !((len % 2) > 0 && i == retcnt - 1))
                {
                    return (0);
                }

                pos++;
            }

            pos = pos2;
            for (i = 0; i < retcnt; i++)
            {
                bufAscii[pos1++] = (byte)(((bufHex[pos] & 0XF0) >> 4) | 0X30);
                fcnt++;

                if (((bufHex[pos]) & 0X0F) <= 9)
                {
                    bufAscii[pos1++] = (byte)((bufHex[pos] & 0X0F) | 0X30);
                    fcnt++;
                }

                pos++;
            }

            return (19 - (fcnt));
        }

        /// <summary>
        /// Returns a new cnt-byte array with the non-space bytes from num[pos] packed to the front
        /// and zeros after: "1 2 3" with cnt 5 gives "123" then two zero bytes.
        /// </summary>
        public byte[] trim(byte[] num, int pos, int cnt)
        {
            int j = 0, i = 0;
            byte[] ret = new byte[cnt];

            for (i = 0; i < cnt; i++)
            {
                if (num[pos] != ' ')
                {
                    ret[j++] = num[pos];
                }
                pos++;

            }

            return ret;
        }

        /// <summary>
        /// True when every byte in the checked span is '0'-'9'. With var set, the span ends at the
        /// first space (32) or byte 28, whichever comes first; otherwise all cnt bytes are checked.
        /// An empty span gives true.
        /// </summary>
        public bool IsNumber(byte[] num, int pos, int cnt, bool var)
        {
            bool ismaskinteger = true;

            int i = 0, mask_num = cnt;
            int mask_num_2 = cnt;

            if (var)
            {
                mask_num = StrLnChr(num, 32, pos, cnt);
                mask_num_2 = StrLnChr(num, 28, pos, cnt);

                if (mask_num_2 < mask_num)
                    mask_num = mask_num_2;

            }

            for (i = 0; i < mask_num; i++)
            {
                if (num[pos] < '0' || num[pos] > '9')
                {
                    ismaskinteger = false;
                    break;
                }

                pos++;
            }

            return ismaskinteger;
        }

        /// <summary>
        /// Maps each byte to the char with the same code, so 0x80-0xFF become U+0080-U+00FF; len 0
        /// means the whole array.
        /// </summary>
        public string ByteArrToString(byte[] Input, int len)
        {
            string s = "";

            if (len == 0)
                len = Input.Length;

            for (int i = 0; i < len; i++)
            {
                s = s + Convert.ToChar(Input[i]).ToString();
            }

            return s;
        }

        /// <summary>
        /// Keeps only the low 8 bits of each char, so characters above U+00FF lose their high byte.
        /// </summary>
        public byte[] StringToByteArr(string str)
        {
            byte[] StrToBytes = new byte[str.Length];

            for (int j = 0; j < str.Length; j++)
                StrToBytes[j] = (byte)str[j];

            return StrToBytes;
        }

        /// <summary>
        /// Same characters as BfAscii, written into a new 2*inputLen array from index 0.
        /// </summary>
        public byte[] HexToAscString(byte[] arr, int inputLen)
        {
            byte[] STR = new byte[(inputLen * 2)];

            int i = 0, j = 0;

            for (i = 0; i < inputLen; i++)
            {
                if ((arr[i] >> 4) >= 0 && (arr[i] >> 4) <= 9)
                    STR[j++] = (byte)((arr[i] >> 4) + 48);
                else if ((arr[i] >> 4) >= 10 && (arr[i] >> 4) <= 15)
                    STR[j++] = (byte)((arr[i] >> 4) + 55);
                if (((arr[i]) & 0X0F) >= 0 && ((arr[i]) & 0X0F) <= 9)
                    STR[j++] = (byte)(((arr[i]) & 0X0F) + 48);
                else if (((arr[i]) & 0X0F) >= 10 && ((arr[i]) & 0X0F) <= 15)
                    STR[j++] = (byte)(((arr[i]) & 0X0F) + 55);

            }

            return STR;
        }

        /// <summary>
        /// Same digits as HexToAscString, returned as a string: 0x1A 0x2B gives "1A2B".
        /// </summary>
        public string HexToAscString2(byte[] arr, int inputLen)
        {
            byte[] STR = new byte[(inputLen * 2)];

            int i = 0, j = 0;

            for (i = 0; i < inputLen; i++)
            {
                if ((arr[i] >> 4) >= 0 && (arr[i] >> 4) <= 9)
                    STR[j++] = (byte)((arr[i] >> 4) + 48);
                else if ((arr[i] >> 4) >= 10 && (arr[i] >> 4) <= 15)
                    STR[j++] = (byte)((arr[i] >> 4) + 55);
                if (((arr[i]) & 0X0F) >= 0 && ((arr[i]) & 0X0F) <= 9)
                    STR[j++] = (byte)(((arr[i]) & 0X0F) + 48);
                else if (((arr[i]) & 0X0F) >= 10 && ((arr[i]) & 0X0F) <= 15)
                    STR[j++] = (byte)(((arr[i]) & 0X0F) + 55);
            }

            return System.Text.Encoding.ASCII.GetString(STR);
        }

        /// <summary>
        /// True if all inputLen bytes are hex digits in either case. The loop does not stop early,
        /// and inputLen 0 gives true.
        /// </summary>
        public bool checkHex(byte[] arr, int inputLen)
        {
            bool yes = true;
            int i = 0;
            for (i = 0; i < inputLen; i++)
            {

                if (arr[i] < '0' || arr[i] > '9')
                {
                    if (arr[i] < 'A' || arr[i] > 'F')
                    {
                        if (arr[i] < 'a' || arr[i] > 'f')
                        {
                            yes = false;
                        }
                    }
                }
            }

            return yes;
        }

        public bool checkNum(byte[] arr, int inputLen)
        {
            bool yes = true;
            int i = 0;
            for (i = 0; i < inputLen; i++)
            {

                if (arr[i] < '0' || arr[i] > '9')
                {
                    yes = false;
                }
            }

            return yes;
        }

        /// <summary>
        /// Only uppercase letters and digits pass; inputLen 0 gives true.
        /// </summary>
        public bool checkAlphaNum(byte[] arr, int inputLen)
        {
            bool yes = true;
            int i = 0;
            for (i = 0; i < inputLen; i++)
            {

                if (arr[i] < '0' || arr[i] > '9')
                {
                    if (arr[i] < 'A' || arr[i] > 'Z')
                    {
                        yes = false;
                    }
                }
            }

            return yes;
        }

        /// <summary>
        /// Reads three characters and takes the low nibble of each as a decimal digit, so '1' gives
        /// 1. It forms a number from 0 to 999 and writes it as two base-36 characters. Example
        /// "123": 123/36 = 3 and 123%36 = 15, giving "3F"; 999 gives "RR", the largest result.
        /// </summary>
        public byte[] Get2DigitBase36No(byte[] arr)
        {
            byte[] base36 =
                     {
                    (byte)'0',(byte)'1',(byte)'2',(byte)'3',(byte)'4',(byte)'5',(byte)'6',(byte)'7',(byte)'8',(byte)'9',
                    (byte)'A',(byte)'B',(byte)'C',(byte)'D',(byte)'E',(byte)'F',(byte)'G',(byte)'H',(byte)'I',(byte)'J',
                    (byte)'K',(byte)'L',(byte)'M',(byte)'N',(byte)'O',(byte)'P',(byte)'Q',(byte)'R',(byte)'S',(byte)'T',
                    (byte)'U',(byte)'V',(byte)'W',(byte)'X',(byte)'Y',(byte)'Z'
                        };

            int j = 0;
            byte[] tbp = { 100, 10, 1 };
            byte[] ret = { 0, 0 };

            for (int i = 0; i < 3; i++)
                j += tbp[i] * (arr[i] & 0XF);


            ret[0] = base36[j / 36];
            ret[1] = base36[j % 36];


            return ret;
        }

        /// <summary>
        /// Reads each of the two characters as a base-36 digit, '0' to '9' then 'A' to 'Z', which
        /// maps back what Get2DigitBase36No produced.
        /// </summary>
        public byte[] GetActNoFromBase36No(byte[] arr)
        {
            // Example "3F": 3*36 + 15 = 123, which is split into the digit values {1, 2, 3}. These
            // are plain numbers, not the ASCII characters Get2DigitBase36No reads.
            int res = 0;
            int[] factors = { 36, 1 };
            byte[] tbp = { 0, 0, 0 };

            for (int i = 0; i < 2; i++)
                res += factors[i] * (arr[i] <= '9' ? arr[i] - '0' : arr[i] - 'A' + 10);

            tbp[0] = (byte)(res / 100);
            tbp[1] = (byte)((res % 100) / 10);
            tbp[2] = (byte)(res % 10);


            return tbp;
        }

        /// <summary>
        /// Rotates a copy of the first arrLen bytes by ShiftPos places, one place per pass. Rght 1
        /// rotates right and any other value rotates left, so {1,2,3,4} becomes {4,1,2,3} right
        /// once or {2,3,4,1} left once. The input array is not changed.
        /// </summary>
        public byte[] ShiftByteArr(byte[] arr, byte arrLen, byte ShiftPos, byte Rght)
        {
            byte[] arrtemp = new byte[arrLen];
            byte[] arr2 = new byte[arrLen];

            MoveIt(arr2, arr, 0, 0, arrLen);
            for (byte bCtr = 0; bCtr < ShiftPos; bCtr++)
            {
                MoveIt(arrtemp, arr2, 0, 0, arrLen);
                ChrIt(arr2, 0, 0, arrLen);

                if (Rght == 1)
                {
                    MoveIt(arr2, arrtemp, 1, 0, (byte)(arrLen - 1));
                    arr2[0] = arrtemp[arrLen - 1];
                }
                else
                {
                    MoveIt(arr2, arrtemp, 0, 1, (byte)(arrLen - 1));
                    arr2[arrLen - 1] = arrtemp[0];
                }
            }
            return arr2;
        }

        /// <summary>
        /// Builds an 8-byte id from the first 12 characters of SerialNo, with each group of three
        /// digits becoming two base-36 characters, so "000123456789" gives "003FCOLX". Unlike
        /// GetBase36TidFromSerNo, it checks neither length nor digits.
        /// </summary>
        public byte[] GetGarvetecTid(byte[] SerialNo)
        {
            byte[] temp = new byte[3];
            byte[] tempBaseNo = new byte[2];
            byte[] Aucid = new byte[8];


            for (int ctr = 0; ctr < 4; ctr++)
            {
                MoveIt(temp, SerialNo, 0, ctr * 3, 3);
                tempBaseNo = Get2DigitBase36No(temp);

                MoveIt(Aucid, tempBaseNo, ctr * 2, 0, 2);
            }

            tempBaseNo = null;
            temp = null;


            return Aucid;
        }

        /// <summary>
        /// Converts 0-9999 to packed BCD, one decimal digit per nibble, so 1234 gives 0x1234. From
        /// 8000 up the thousands nibble sets the sign bit, and the Int16 is negative while its bits
        /// still hold the BCD digits. Above 9999 the plain binary value 9999 is returned.
        /// </summary>
        public Int16 BinBcdW(Int16 uwBIN)
        {
            Int16 uwBCD = 0x0000;
            byte temp8 = 0x00;
            byte temp8_1 = 0x00;

            if (uwBIN <= 999u)
            {
                //extract 100's digit in temp
                temp8 = (byte)(uwBIN / 100);

                //extract 10's and 1's digit in temp_1
                temp8_1 = (byte)(uwBIN % 100);

                //add 100's digit in uwBCD
                uwBCD = temp8;
                uwBCD = (Int16)(uwBCD << 8);

                //extract 10's digit in temp
                temp8 = (byte)(temp8_1 / 10);

                //extract 1's in temp_1
                temp8_1 = (byte)(temp8_1 % 10);

                //add 10's digit in uwBCD
                uwBCD = (Int16)(uwBCD | (temp8 << 4));

                //add 1's digit in uwBCD
                uwBCD = (Int16)(uwBCD | temp8_1);
            }
            else if (uwBIN <= 9999)
            {
                //extract 1000's digit in temp
                temp8 = (byte)(uwBIN / 1000);

                //extract 100's and 10's and 1's digit in remainder
                Int16 remainder = (Int16)(uwBIN % 1000);

                //add 1000's digit in uwBCD
                uwBCD = temp8;
                uwBCD = (Int16)(uwBCD << 12);


                //extract 100's digit in temp
                temp8 = (byte)(remainder / 100);

                //extract 10's and 1's digit in temp_1
                temp8_1 = (byte)(remainder % 100);

                //add 100's digit in uwBCD
                uwBCD = (Int16)(uwBCD | (Int16)(temp8 << 8));

                //extract 10's digit in temp
                temp8 = (byte)(temp8_1 / 10);

                //extract 1's in temp_1
                temp8_1 = (byte)(temp8_1 % 10);

                //add 10's digit in uwBCD
                uwBCD = (Int16)(uwBCD | (Int16)(temp8 << 4));

                //add 1's digit in uwBCD
                uwBCD = (Int16)(uwBCD | temp8_1);
            }
            else
                uwBCD = 9999;

            return (uwBCD);
        }

        /// <summary>
        /// Takes the last 12 characters of serialno and, if all are digits, turns each group of
        /// three into two base-36 characters, so "000123456789" gives "003FCOLX". Shorter or
        /// non-numeric input returns an empty string.
        /// </summary>
        public string GetBase36TidFromSerNo(string serialno)
        {
            string retStr = "";
            if (serialno.Length < 12)
                return retStr;

            string strAlpha = "";
            if (serialno.Length >= 12)
            {
                strAlpha = serialno.Substring(serialno.Length - 12);
            }

            byte[] arr = System.Text.Encoding.ASCII.GetBytes(strAlpha);
            if (!checkNum(arr, arr.Length))
            {
                return retStr;
            }

            byte[] temp;
            temp = new byte[3];
            byte[] tempBaseNo;
            tempBaseNo = new byte[2];


            for (int ctr = 0; ctr < 12; ctr += 3)
            {
                MoveIt(temp, arr, 0, ctr, 3);
                tempBaseNo = Get2DigitBase36No(temp);
                retStr += System.Text.Encoding.ASCII.GetString(tempBaseNo);
            }

            tempBaseNo = null;
            temp = null;
            arr = null;

            return retStr;
        }

        /// <summary>
        /// Packs a two-character hex string into one byte, so "3F" gives 0x3F. If either character
        /// is not hex, AscHex writes nothing and 0 is returned; fewer than two characters throws.
        /// </summary>
        public byte GetByteFrom2CharString(string inp)
        {
            byte[] inpBytearr = System.Text.Encoding.ASCII.GetBytes(inp);
            byte[] outputArr = new byte[1];
            AscHex(outputArr, inpBytearr, 0, 0, 2);
            inpBytearr = null;

            return outputArr[0];
        }

        /// <summary>
        /// Builds a 16-byte block in a fixed order from bytes 2-7 of ser and bytes 0-3 of rnd, some
        /// copied and some XORed in pairs. ser needs at least 8 bytes and rnd at least 4.
        /// </summary>
        public byte[] GetKey(byte[] ser, byte[] rnd)
        {
            byte[] data = new byte[16];
            data[0] = ser[6];
            data[1] = ser[4];
            data[2] = ser[2];
            data[3] = rnd[3];
            data[4] = (byte)(ser[2] ^ (rnd[3]));
            data[5] = (byte)(ser[3] ^ (rnd[3]));
            data[6] = (byte)(ser[6] ^ (rnd[1]));
            data[7] = rnd[1];
            data[8] = rnd[0];
            data[9] = (byte)(ser[4] ^ (rnd[2]));
            data[10] = (byte)(ser[5] ^ (rnd[2]));
            data[11] = (byte)(ser[7] ^ (rnd[0]));
            data[12] = rnd[2];
            data[13] = ser[7];
            data[14] = ser[3];
            data[15] = ser[5];

            return data;
        }

        /// <summary>
        /// Packs 0-99 into one BCD byte, so 42 gives 0x42; 100 or more gives 0.
        /// </summary>
        public byte BinBcdB(byte ubBIN)
        {
            byte ubBCD;

            if (ubBIN < 100u)
            {
                ubBCD = (byte)(ubBIN / 10);
                ubBCD <<= 4;
                ubBCD |= (byte)(ubBIN % 10);
            }
            else
            {
                ubBCD = 0;
            }

            return (ubBCD);
        }

        /// <summary>
        /// Big-endian split: 0x01020304 gives {1,2,3,4}, and -1 gives four 0xFF bytes.
        /// </summary>
        public byte[] Int2ByteArr(int ii)
        {
            int len = 0;

            len = 4;

            byte[] data = new byte[len];

            for (int i = 0; i < len; i++)
                data[i] = (byte)((ii >> ((len - 1 - i) * 8)) & (0xFF));

            return data;
        }

        /// <summary>
        /// Returns a copy with ASCII a-z changed to A-Z; all other bytes are kept.
        /// </summary>
        public byte[] ToUpperCase(byte[] b)
        {
            byte[] outputBytes = new byte[b.Length];

            for (int i = 0; i < b.Length; i++)
            {
                outputBytes[i] = b[i];
                if (b[i] >= 'a' && b[i] <= 'z')
                {
                    outputBytes[i] -= 32;
                }
            }

            return outputBytes;
        }

        /// <summary>
        /// Returns a new array in reverse order and leaves the input unchanged.
        /// </summary>
        public byte[] ReverseBuf(byte[] b)
        {
            byte[] outputBytes = new byte[b.Length];
            int i = 0;
            for (int j = b.Length - 1; j >= 0; j--)
            {
                outputBytes[i] = b[j];
                i++;
            }

            return outputBytes;
        }

        /// <summary>
        /// Treats the trimmed digits as minor units with two decimals. Leading zeros are dropped
        /// and a point goes before the last two digits, so "0000125" gives "1.25", "5" gives
        /// "0.05", and "" or "000" gives "0.00". Any character other than a digit, including a sign
        /// or point, gives "NOT NUMBER".
        /// </summary>
        public string FormatAmount(string amtStr)
        {
            byte[] b = Encoding.ASCII.GetBytes(amtStr.Trim());
            if (!checkNum(b, b.Length))
            {
                return "NOT NUMBER";
            }

            int i = 0;
            for (i = 0; i < b.Length; i++)
                if (b[i] != '0')
                    break;

            string ret = Encoding.ASCII.GetString(b, i, (b.Length - i));

            int countOfDigits = ret.Length;

            if (countOfDigits > 0)
            {
                if (countOfDigits == 1)
                    return "0.0" + ret.Substring(0, 1);
                else if (countOfDigits == 2)
                    return "0." + ret.Substring(0, 2);
                else
                {
                    return ret.Substring(0, (countOfDigits - 2)) + "." + ret.Substring((countOfDigits - 2), 2);
                }

            }

            return "0.00";
        }

        /// <summary>
        /// Replaces each digit with U+0660 to U+0669 by decoding the UTF-8 pair 0xD9, 0xA0 + value,
        /// so '7' becomes 0xD9 0xA7, which is U+0667. char.IsDigit also accepts decimal digits from
        /// other scripts, and those are mapped by their numeric value too.
        /// </summary>
        public string ConvertToEasternArabicNumerals(string input)
        {
            var decoder = new UTF8Encoding().GetDecoder();
            var result = new StringBuilder();
            char[] chars = new char[1];
            var utf8Bytes = new byte[2] { 0xD9, 160 };

            foreach (var c in input.ToCharArray())
            {
                if (char.IsDigit(c))
                {

                    utf8Bytes[1] = Convert.ToByte(160 + char.GetNumericValue(c));

                    decoder.GetChars(utf8Bytes, 0, 2, chars, 0);

                    result.Append(chars[0]);
                }
                else
                {
                    result.Append(c);
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Same leading-zero stripping as FormatAmount, without a decimal point: "00042" gives
        /// "42", and an all-zero or empty count gives "0".
        /// </summary>
        public string FormatCount(string cntStr)
        {
            byte[] b = Encoding.ASCII.GetBytes(cntStr.Trim());
            if (!checkNum(b, b.Length))
            {
                return "NOT NUMBER";
            }

            int i = 0;
            for (i = 0; i < b.Length; i++)
                if (b[i] != '0')
                    break;

            string ret = Encoding.ASCII.GetString(b, i, (b.Length - i));

            if (ret == "")
                ret = "0";

            return ret;
        }

        /// <summary>
        /// Expects at least 14 characters laid out as yyyyMMddhhmmss and returns yyyy-MM-dd
        /// hh:mm:ss, with two spaces between date and time; a shorter string throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string ToYYYY_MM_DD_hh_mm_ss(string dttm)
        {
            return (dttm.Substring(0, 4) + "-" + dttm.Substring(4, 2) + "-" + dttm.Substring(6, 2) + "  " + dttm.Substring(8, 2) + ":" + dttm.Substring(10, 2) + ":" + dttm.Substring(12, 2));
        }

    } //class
}
