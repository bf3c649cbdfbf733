/*
 * Programs, erases and reads hotel lock cards with a reader driven by functions imported from
 * HTReader.dll over a serial port. Every reader call is wrapped in its own u_ComSet and
 * u_ComClose, so no port stays open between methods. Each public operation first runs CheckPsw,
 * which opens and closes the port itself, and then the operation opens the port again. Writing
 * turns a ZamekKartaInfo into a CardStructData with GetCardStructData, logs it with InsertLogInfo
 * and sends it with u_E555_Write24. Reading fills a 24-byte buffer and hands it to
 * ConvertToCardInfo, and the code treats a native return equal to the character 'S' as success.
 */
using System;
using Narzedzia;
using SQLDostep;
using System.Runtime.InteropServices;
using System.Globalization;

namespace Zamki
{
    public class ZamekElnoroCr01 : ZamekElnoroBazowy
    {
        #region Import funkcji z dll-ki

        /// <summary>
        /// The imported functions return Int16 codes that callers compare with 'S'. COMDATA carries
        /// the port number and, for reads, the return buffer.
        /// </summary>
        [DllImport("HTReader.dll")]
        extern static Int16 u_ComSet(Int16 sComport, Int32 lBaudRate);

        [DllImport("HTReader.dll")]
        extern static Int16 u_CheckReader(COMDATA comData);

        [DllImport("HTReader.dll")]
        extern static Int16 u_ComClose(Int32 sComport);


        [DllImport("HTReader.dll")]
        extern static Int16 u_E555_CheckPsw(COMDATA comData, Byte btMode, [Out] Byte[] btPs);

        [DllImport("HTReader.dll")]
        extern static Int16 u_E555_SetPsw(COMDATA comData, Byte mode, [Out] Byte[] btPsw);

        /// <summary>
        /// [Out, In] asks the marshaller to copy what the native side wrote back into comData, so
        /// ucReturn is read after the call.
        /// </summary>
        [DllImport("HTReader.dll")]
        extern static Int16 u_E555_Read24([Out, In] COMDATA comData);

        [DllImport("HTReader.dll")]
        extern static Int16 u_E555_Write24(COMDATA comData, CardStructData btData);

        #endregion

        /// <summary>
        /// The flag is static, so it is shared by every instance. Once any instance finds the
        /// reader, Inicjalizuj on every instance returns at once.
        /// </summary>
        private static Boolean _isInitialized = false;

        /// <summary>
        /// Keeps the last card returned by CzytajKarte. It is not set when the read fails.
        /// </summary>
        private ZamekKartaInfo zamekKartaInfo;

        /// <summary>
        /// Opens the port, asks the reader to answer and closes the port again. The result is true
        /// only when u_CheckReader returns 'S'; the u_ComSet result does not affect it.
        /// </summary>
        private Boolean CheckIcDev()
        {
            Int16 returnValue = u_ComSet(ComPort, BaudRate);

            COMDATA comdata = new COMDATA();
            comdata.sComport = ComPort;
            returnValue = u_CheckReader(comdata);

            u_ComClose(ComPort);

            return returnValue == 'S';
        }

        /// <summary>
        /// Sprawdzanie hasła na karcie.
        /// Najpierw próbuje kodu będącego ID hotel-u, w którego bazie jest aplikacja.
        /// Gdy to nie zadziała, próbuje kodu 255,255,255 i jeśli ten pasuje, ustawia na karcie kod z ID hotel-u.
        /// </summary>
        /// <returns></returns>
        private Boolean CheckPsw()
        {
            Byte mode = 0;
            COMDATA comdata = new COMDATA();
            comdata.sComport = ComPort;

            // GetHotelId supplies the three bytes used as the card password. The port is opened
            // again for each attempt because every attempt closes it.
            Byte[] btPs = GetHotelId();
            u_ComSet(ComPort, BaudRate);

            Int16 returnValue = u_E555_CheckPsw(comdata, mode, btPs);
            
            u_ComClose(ComPort);

            if (returnValue == 'S')
                return true;


            // Second attempt with all three bytes set to 0xFF. If the card rejects these too, the
            // method returns false without changing the card.
            btPs = new Byte[3];
            btPs[0] = 0xff;
            btPs[1] = 0xff;
            btPs[2] = 0xff;
            
            u_ComSet(ComPort, BaudRate);

            returnValue = u_E555_CheckPsw(comdata, mode, btPs);
            
            u_ComClose(ComPort);

            if (returnValue != 'S')
            {
                return false;
            }

            btPs = GetHotelId();

            u_ComSet(ComPort, BaudRate);

            // The result of u_E555_SetPsw is not checked. Whether the new password took effect is
            // decided only by the final u_E555_CheckPsw with the hotel code.
            u_E555_SetPsw(comdata, mode, btPs);
            u_ComClose(ComPort);

            btPs = GetHotelId();
            
            u_ComSet(ComPort, BaudRate);
            
            returnValue = u_E555_CheckPsw(comdata, mode, btPs);
            
            u_ComClose(ComPort);
            
            return returnValue == 'S';
        }

        internal override void Inicjalizuj()
        {
            if (_isInitialized)
            {
                return;
            }

            // The outcome is stored, so a failed check leaves the flag false and a later call
            // tries again.
            _isInitialized = CheckIcDev();
        }


        /// <summary>
        /// Throws ArgumentException when authorization or the write fails.
        /// </summary>
        public override void ZapiszKarte(ZamekKartaInfo kartaInfo, Int64 RZMID, Int32 OPRID)
        {
            // CheckPsw closes the port before it returns, so the port is opened again below for
            // the write.
            if (!CheckPsw())
            {
                throw new ArgumentException(Napisy.Napis("Brak karty przy czytniku lub jej błędna autoryzacja"));
            }

            // GetCardStructData also overwrites kartaInfo.KodKarty on the caller's object. The
            // structure is logged before the write, so a failed write still leaves a log entry.
            CardStructData data = GetCardStructData(kartaInfo);
            InsertLogInfo(data);

            u_ComSet(ComPort, BaudRate);
            
            COMDATA comdata = new COMDATA();
            comdata.sComport = ComPort;

            Int16 returnValue = u_E555_Write24(comdata, data);

            u_ComClose(ComPort);

            // Any code other than 'S' means the card was not written. The port is already closed
            // at this point.
            if (returnValue != 'S')
            {
                throw new ArgumentException(Napisy.Napis("Błąd programowania karty"));
            }
        }

        /// <summary>
        /// Failures are logged and rethrown. A failed authorization or a failed Write24 throws
        /// ArgumentException.
        /// </summary>
        public override void KasujKarte()
        {
            // Erasing uses the same u_E555_Write24 call as programming, but with the structure
            // from GetEmptyCardStructData.
            CardStructData data = GetEmptyCardStructData();

            COMDATA comdata = new COMDATA();
            comdata.sComport = ComPort;
            // Unlike ZapiszKarte, the port is closed in finally, so it is also released when the
            // write returns an error or throws.
            try
            {
                if (!CheckPsw())
                {
                    throw new ArgumentException(Napisy.Napis("Brak karty przy czytniku lub jej błędna autoryzacja"));
                }

                u_ComSet(ComPort, BaudRate);
                
                Int16 returnValue = u_E555_Write24(comdata, data);

                if (returnValue != 'S')
                {
                    throw new ArgumentException(Napisy.Napis("Błąd programowania karty"));
                }
            }
            catch (Exception ex)
            {
                Logowanie.ZapiszDoLoguBiezacegoExceptionZWewnetrznymi(ex);
                throw;
            }
            finally
            {
                u_ComClose(ComPort);
            }
        }

        /// <summary>
        /// A failed authorization throws, but a failed read returns null, so callers must handle
        /// both outcomes.
        /// </summary>
        public override ZamekKartaInfo CzytajKarte()
        {
            if (!CheckPsw())
            {
                throw new ArgumentException(Napisy.Napis("Brak karty przy czytniku lub jej błędna autoryzacja"));
            }

            u_ComSet(ComPort, BaudRate);

            COMDATA comdata = new COMDATA();
            comdata.sComport = ComPort;
            // The buffer must exist before the call because u_E555_Read24 fills it in place.
            comdata.ucReturn = new Byte[24];

            Int16 returnValue = u_E555_Read24(comdata);

            u_ComClose(ComPort);

            if (returnValue != 'S')
            {
                return null;
            }

            zamekKartaInfo = ConvertToCardInfo(comdata.ucReturn);
            return zamekKartaInfo;
        }

        /// <summary>
        /// Builds the card structure for the card kind in kartaInfo.RodzajKarty, and each kind
        /// stops at a different step. Initialization cards stop after the hotel and address bytes.
        /// Room-address cards stop before any date, time cards after the start date, and all other
        /// kinds after the end date as well. As a side effect it sets kartaInfo.KodKarty to the
        /// configured authorization code.
        /// </summary>
        protected override CardStructData GetCardStructData(ZamekKartaInfo kartaInfo)
        {
            CardStructData cardStructData = GetEmptyCardStructData();

            kartaInfo.KodKarty = Parametry.KodAutoryzacjiZamkow;

            var hotelId = GetHotelId();

            // Copies as many bytes as GetHotelId returns, so HotelID must be at least that long.
            for (Int32 i = 0; i < hotelId.Length; i++)
            {
                cardStructData.HotelID[i] = hotelId[i];
            }

            // CardType stores the enum's numeric value as one byte. CardID is always 0 here.
            cardStructData.CardType = (Byte)kartaInfo.RodzajKarty;
            cardStructData.CardID = 0;

            // Initialization cards do not carry the hotel code as it is. Each HotelID byte is
            // XORed with a fixed constant, and each address byte with 0xFF and another constant.
            // For a first hotel byte of 1, HotelID[0] becomes 1 ^ 19 = 18 and AreaID becomes 1 ^
            // 0xFF ^ 0x45 = 0xBB.
            if (kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaInicjalizacyjna)
            {
                cardStructData.HotelID[0] = (Byte) (hotelId[0] ^ 19);
                cardStructData.HotelID[1] = (Byte) (hotelId[1] ^ 37);
                cardStructData.HotelID[2] = (Byte) (hotelId[2] ^ 55);

                cardStructData.AreaID = (Byte) (hotelId[0] ^ 0xff ^ 0x45);
                cardStructData.FloorID = (Byte) (hotelId[1] ^ 0xff ^ 0x68);
                cardStructData.RoomID = (Byte) (hotelId[2] ^ 0xff ^ 0x73);

                return cardStructData;
            }

            // Address fields are filled only for room-address, floor-access and guest cards. Other
            // kinds keep the values from GetEmptyCardStructData.
            if (kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaAdresuPokoju ||
                kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaDostepuPietra ||
                kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaGoscia)
            {
                cardStructData.AreaID = kartaInfo.Budynek;
                // A floor-access card stores a range. FloorID is the first floor and FloorCot is
                // the number of floors above it, so floors 2 to 5 give FloorID 2 and FloorCot 3,
                // and no RoomID is set.
                cardStructData.FloorID = kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaDostepuPietra
                                             ? kartaInfo.PietroOd
                                             : kartaInfo.Pietro;

                if (kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaAdresuPokoju ||
                    kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaGoscia)
                {
                    cardStructData.RoomID = (Byte)kartaInfo.Pokoj;
                }

                if (kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaDostepuPietra)
                {
                    cardStructData.FloorCot = (Byte)(kartaInfo.PietroDo - kartaInfo.PietroOd);
                }
            }

            // Time cards keep their exact dates, while every other kind is widened by the
            // configured reserves. For example, a start at 14:00 with a 30-minute start reserve is
            // written as 13:30.
            var dataOd = kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaCzasu ? kartaInfo.DataOd : kartaInfo.DataOd.AddMinutes(-Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek);
            var dataDo = kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaCzasu ? kartaInfo.DataDo : kartaInfo.DataDo.AddMinutes(Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaKoniec);

            // Initialization cards have already returned above, so only room-address cards leave
            // here, without any dates.
            if (kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaInicjalizacyjna||
                kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaAdresuPokoju)
            {
                return cardStructData;
            }

            // Date parts are written as BCD: the decimal text of each value is parsed as hex.
            // Substring(1) drops the first digit of the year, so a year ending in 031 gives 31,
            // written as 0x31 (49). Month 12 becomes 0x12 and minute 45 becomes 0x45. The year
            // byte stays valid only while the last three digits of the year are below 100.
            Byte rok = Byte.Parse(dataOd.Date.Year.ToString().Substring(1));

            cardStructData.SDate[0] = Byte.Parse(rok.ToString(), NumberStyles.HexNumber);
            cardStructData.SDate[1] = Byte.Parse(dataOd.Month.ToString(), NumberStyles.HexNumber);
            cardStructData.SDate[2] = Byte.Parse(dataOd.Day.ToString(), NumberStyles.HexNumber);
            cardStructData.SDate[3] = Byte.Parse(dataOd.Hour.ToString(), NumberStyles.HexNumber);
            cardStructData.SDate[4] = Byte.Parse(dataOd.Minute.ToString(), NumberStyles.HexNumber);

            // Guest cards carry their times only inside SDate and EDate, and their STime and ETime
            // stay zero. Other kinds repeat the hour and minute there.
            if (kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaGoscia)
            {
                cardStructData.STime[0] = 0;
                cardStructData.STime[1] = 0;
            }
            else
            {
                cardStructData.STime[0] = Byte.Parse(dataOd.Hour.ToString(), NumberStyles.HexNumber);
                cardStructData.STime[1] = Byte.Parse(dataOd.Minute.ToString(), NumberStyles.HexNumber);
            }

            // Time cards end here, so their EDate and ETime keep the empty values.
            if (kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaCzasu)
            {
                return cardStructData;
            }

            // The end date uses the same BCD encoding as the start date.
            Byte rok2 = Byte.Parse(dataDo.Date.Year.ToString().Substring(1));

            cardStructData.EDate[0] = Byte.Parse(rok2.ToString(), NumberStyles.HexNumber);
            cardStructData.EDate[1] = Byte.Parse(dataDo.Month.ToString(), NumberStyles.HexNumber);
            cardStructData.EDate[2] = Byte.Parse(dataDo.Day.ToString(), NumberStyles.HexNumber);
            cardStructData.EDate[3] = Byte.Parse(dataDo.Hour.ToString(), NumberStyles.HexNumber);
            cardStructData.EDate[4] = Byte.Parse(dataDo.Minute.ToString(), NumberStyles.HexNumber);

            if (kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaGoscia)
            {
                cardStructData.ETime[0] = 0;
                cardStructData.ETime[1] = 0;
            }
            else
            {
                cardStructData.ETime[0] = Byte.Parse(dataDo.Hour.ToString(), NumberStyles.HexNumber);
                cardStructData.ETime[1] = Byte.Parse(dataDo.Minute.ToString(), NumberStyles.HexNumber);
            }

            return cardStructData;
        }
    }
}
