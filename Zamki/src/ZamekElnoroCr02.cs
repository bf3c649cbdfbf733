/*
 * Programs, erases and reads hotel lock cards with a reader driven by functions imported from
 * MWIC_32.dll. The reader is reached over a serial port or, when CzyUsb is set, at port value 100
 * and 9600 baud. Each public operation opens a device handle and authorizes the card with
 * CheckPassword. It then does one 24-byte read or write at offset 48 and closes the handle in
 * finally. CheckPassword may replace the handle through its ref parameter, so finally always
 * closes the current handle, and a negative native result counts as failure.
 */
using System;
using Narzedzia;
using SQLDostep;
using System.Runtime.InteropServices;
using System.Globalization;

namespace Zamki
{
    public class ZamekElnoroCr02 : ZamekElnoroBazowy
    {
        #region Import funkcji z DLLki

        /// <summary>
        /// The code treats a positive auto_init result as a valid device handle. Every other
        /// function takes that handle and reports errors as negative values.
        /// </summary>
        [DllImport("MWIC_32.dll")]
        static extern Int32 auto_init(Int16 port, Int32 baud);

        [DllImport("MWIC_32.dll")]
        static extern Int16 get_status(Int32 icdev, ref Int16 status);

        [DllImport("MWIC_32.dll")]
        static extern void ic_exit(Int32 icdev);

        [DllImport("MWIC_32.dll")]
        static extern Int16 csc_4442(Int32 icdev, Int16 le, [Out] Byte[] btPsw);

        [DllImport("MWIC_32.dll")]
        static extern Int16 wsc_4442(Int32 icdev, Int16 le, [Out] Byte[] btPsw);

        [DllImport("MWIC_32.dll")]
        static extern Int16 swr_4442(Int32 icdev, Int32 offset, Int32 le, CardStructData btData);

        /// <summary>
        /// [Out, In] lets the native read copy the card bytes back into btData.
        /// </summary>
        [DllImport("MWIC_32.dll")]
        static extern Int16 srd_4442(Int32 icdev, Int16 offset, Int16 le, [Out, In] CardStructData btData);

        #endregion



        /// <summary>
        /// Set once in the constructor. OpenIcDev reads it to choose the port and baud rate.
        /// </summary>
        private Boolean _czyUsb = false;

        public Boolean CzyUsb
        {
            get { return _czyUsb; }
            private set { _czyUsb = value; }
        }

        public ZamekElnoroCr02(Boolean czyUsb)
        {
            CzyUsb = czyUsb;
        }


        /// <summary>
        /// Needs the card to accept the hotel code; if it doesn't, the code is set on it. Errors
        /// are logged and rethrown, so the caller learns when the write fails.
        /// </summary>
        public override void ZapiszKarte(ZamekKartaInfo kartaInfo, Int64 RZMID, Int32 OPRID)
        {
            // Zero means no handle yet, so CheckPassword opens one. If authorization fails,
            // CheckPassword closes the handle and resets it to 0, so finally does not close it a
            // second time.
            Int32 icdev = 0;

            try
            {
                if (!CheckPassword(ref icdev))
                {
                    throw new InvalidOperationException("Wystąpił błąd podczas sprawdzania autoryzacji karty");
                }

                CardStructData data = GetCardStructData(kartaInfo);
                InsertLogInfo(data);

                // Offset 48 and length 24 are the same card area used for writing, erasing and
                // reading. A negative result means failure.
                Int32 returnValue = swr_4442(icdev, 48, 24, data);

                if (returnValue < 0)
                {
                    throw new InvalidOperationException("Wystąpił błąd podczas zapisu na kracie");
                }
            }

            catch (Exception ex)
            {
                Logowanie.ZapiszDoLoguBiezacegoExceptionZWewnetrznymi(ex);
                throw;
            }

            finally
            {
                CloseIcDev(icdev);
            }
        }


        /// <summary>
        /// Overwrites the same 24-byte area with an empty structure. As with writing, failures are
        /// logged and rethrown.
        /// </summary>
        public override void KasujKarte()
        {
            Int32 icdev = 0;

            try
            {
                if (!CheckPassword(ref icdev))
                {
                    throw new InvalidOperationException("Wystąpił błąd podczas sprawdzania autoryzacji karty");
                }

                // Erasing writes the structure from GetEmptyCardStructData to the same area.
                // Unlike ZapiszKarte, nothing is passed to InsertLogInfo.
                CardStructData data = GetEmptyCardStructData();
                Int32 returnValue = swr_4442(icdev, 48, 24, data);

                if (returnValue < 0)
                {
                    throw new InvalidOperationException("Wystąpił błąd podczas zapisu na kracie");
                }
            }

            catch (Exception ex)
            {
                Logowanie.ZapiszDoLoguBiezacegoExceptionZWewnetrznymi(ex);
                throw;
            }

            finally
            {
                CloseIcDev(icdev);
            }
        }

        /// <summary>
        /// Returns null when authorization fails and also when any exception is caught, the latter
        /// after logging it. Unlike the write methods, it does not rethrow.
        /// </summary>
        public override ZamekKartaInfo CzytajKarte()
        {
            Int32 icdev = 0;

            try
            {
                if (!CheckPassword(ref icdev))
                {
                    return null;
                }
                // The empty structure serves as the buffer that srd_4442 fills.
                CardStructData data = GetEmptyCardStructData();
                Int16 ret = srd_4442(icdev, 48, 24, data);
                if (ret < 0)
                {
                    throw new InvalidOperationException("Błąd podczas odczytu");
                }

                return ConvertToZamekKartaInfo(data);
            }

            catch (Exception ex)
            {
                Logowanie.ZapiszDoLoguBiezacegoExceptionZWewnetrznymi(ex);
                return null;
            }

            finally
            {
                CloseIcDev(icdev);
            }
        }

        /// <summary>
        /// Copies the structure into a flat 24-byte array in the same field order ZamekElnoroCr01
        /// gets from u_E555_Read24, so ConvertToCardInfo can serve both readers.
        /// </summary>
        private ZamekKartaInfo ConvertToZamekKartaInfo(CardStructData cardStruct)
        {
            Byte[] data = new Byte[24];
            data[0] = cardStruct.CardType;

            data[1] = cardStruct.HotelID[0];
            data[2] = cardStruct.HotelID[1];
            data[3] = cardStruct.HotelID[2];

            data[4] = cardStruct.AreaID;
            data[5] = cardStruct.FloorID;
            data[6] = cardStruct.RoomID;
            data[7] = cardStruct.CardID;
            data[8] = cardStruct.OffOn;
            // Bytes 9–13 hold the start date and bytes 14–18 the end date. Bytes 19–22 hold the
            // start and end times and byte 23 the floor count, matching the fields
            // GetCardStructData fills.
            data[9] = cardStruct.SDate[0];
            data[10] = cardStruct.SDate[1];
            data[11] = cardStruct.SDate[2];
            data[12] = cardStruct.SDate[3];
            data[13] = cardStruct.SDate[4];
            data[14] = cardStruct.EDate[0];
            data[15] = cardStruct.EDate[1];
            data[16] = cardStruct.EDate[2];
            data[17] = cardStruct.EDate[3];
            data[18] = cardStruct.EDate[4];
            data[19] = cardStruct.STime[0];
            data[20] = cardStruct.STime[1];
            data[21] = cardStruct.ETime[0];
            data[22] = cardStruct.ETime[1];
            data[23] = cardStruct.FloorCot;

            return ConvertToCardInfo(data);
        }


        #region Funkcje prywatne

        /// <summary>
        /// Makes sure the card accepts the hotel code. A positive handle passed in is reused;
        /// otherwise a new one is opened. If the hotel code fails, the handle is closed and
        /// reopened before TrySetPassword tries the 0xFF password and writes the hotel code. On
        /// success the open handle stays in icdev for the caller; on failure it is closed and icdev
        /// becomes 0.
        /// </summary>
        private Boolean CheckPassword(ref Int32 icdev)
        {
            icdev = icdev <= 0 ? OpenIcDev() : icdev;
            var check = icdev > 0 && PassIcDev(icdev);

            if (check)
            {
                return true;
            }

            CloseIcDev(icdev);
            icdev = OpenIcDev();

            check = TrySetPassword(icdev);

            if (check)
            {
                return true;
            }

            CloseIcDev(icdev);

            icdev = 0;

            return false;
        }

        /// <summary>
        /// Presents the three hotel-code bytes as the card password. Any non-negative result counts
        /// as accepted.
        /// </summary>
        private Boolean PassIcDev(Int32 icdev)
        {
            Byte[] psw = GetHotelId();
            Int32 returnValue = csc_4442(icdev, 3, psw);
            if (returnValue >= 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The hotel code is written only to a card that accepts 0xFF 0xFF 0xFF. The wsc_4442
        /// result is overwritten, and success is judged by checking the hotel code afterwards.
        /// </summary>
        private Boolean TrySetPassword(Int32 icdev)
        {
            Byte[] psw = new Byte[3];
            psw[0] = 0xff;
            psw[1] = 0xff;
            psw[2] = 0xff;

            Int16 returnValue = csc_4442(icdev, 3, psw);

            if (returnValue < 0)
            {
                return false;
            }

            psw = GetHotelId();
            returnValue = wsc_4442(icdev, 3, psw);
            returnValue = csc_4442(icdev, 3, psw);

            return returnValue >= 0;
        }

        /// <summary>
        /// Returns a handle only when auto_init gives a positive value and get_status does not
        /// return a negative code. Otherwise it closes any opened handle and returns 0, so callers
        /// only need to test for a positive value.
        /// </summary>
        private Int32 OpenIcDev()
        {
            // USB mode ignores ComPort and BaudRate and always uses port value 100 at 9600.
            Int16 port = (Int16) (CzyUsb ? 100 : ComPort);
            Int32 icdev = auto_init(port, CzyUsb ? 9600 : BaudRate);
            
            Int16 check = 0;
            if (icdev > 0)
            {
                check = CheckIcDev(icdev);
                if (check < 0)
                {
                    CloseIcDev(icdev);
                }
            }
            
            icdev = icdev > 0 && check >= 0 ? icdev : 0;

            return icdev;
        }

        /// <summary>
        /// Only the return code is used; the status value filled in by get_status is discarded.
        /// </summary>
        private Int16 CheckIcDev(Int32 icdev)
        {
            Int16 status = 0;
            return get_status(icdev, ref status);
        }

        /// <summary>
        /// Skips non-positive handles. This lets finally blocks call it with a handle that was
        /// never opened or was reset to 0 after closing.
        /// </summary>
        void CloseIcDev(Int32 icdev)
        {
            if (icdev <= 0)
                return;
            ic_exit(icdev);
        }
        #endregion


        /// <summary>
        /// Only opens the device, queries its status and closes it again. Exceptions are logged and
        /// rethrown, unlike reading a card.
        /// </summary>
        internal override void Inicjalizuj()
        {
            Int32 icdev = 0;

            try
            {
                icdev = OpenIcDev();
                // The status result is not acted on here, since a negative status would already
                // have made OpenIcDev return 0.
                if (icdev > 0)
                {
                    CheckIcDev(icdev);
                }
            }

            catch (Exception ex)
            {
                Logowanie.ZapiszDoLoguBiezacegoExceptionZWewnetrznymi(ex);
                throw;
            }

            finally
            {
                CloseIcDev(icdev);
            }
        }


        /// <summary>
        /// Uses the same layout as ZamekElnoroCr01, with two differences. Initialization cards
        /// carry only the unchanged hotel code and card type, and STime and ETime are filled for
        /// guest cards too. It also overwrites kartaInfo.KodKarty on the caller's object.
        /// </summary>
        protected override CardStructData GetCardStructData(ZamekKartaInfo kartaInfo)
        {
            CardStructData cardStructData = GetEmptyCardStructData();

            kartaInfo.KodKarty = Parametry.KodAutoryzacjiZamkow;

            Byte[] hotelId = GetHotelId();
            for (int i = 0; i < hotelId.Length; i++)
            {
                cardStructData.HotelID[i] = hotelId[i];
            }

            cardStructData.CardType = (byte)kartaInfo.RodzajKarty;
            cardStructData.CardID = 0;

            // Returns before any address or date byte is set.
            if (kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaInicjalizacyjna)
            {
                return cardStructData;
            }

            if (kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaAdresuPokoju ||
                kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaDostepuPietra ||
                kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaGoscia)
            {
                cardStructData.AreaID = kartaInfo.Budynek;
                cardStructData.FloorID = kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaDostepuPietra
                                             ? kartaInfo.PietroOd
                                             : kartaInfo.Pietro;

                if (kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaAdresuPokoju ||
                    kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaGoscia)
                {
                    cardStructData.RoomID = (byte)kartaInfo.Pokoj;
                }

                if (kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaDostepuPietra)
                {
                    // FloorCot counts the floors above the first one, so PietroOd 3 and PietroDo 6
                    // give 3.
                    cardStructData.FloorCot = (byte)(kartaInfo.PietroDo - kartaInfo.PietroOd);
                }
            }

            // Time cards keep their exact dates; other kinds are widened by the start and end
            // reserves in minutes.
            var dataOd = kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaCzasu ? kartaInfo.DataOd : kartaInfo.DataOd.AddMinutes(-Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek);
            var dataDo = kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaCzasu ? kartaInfo.DataDo : kartaInfo.DataDo.AddMinutes(Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaKoniec);

            // Only room-address cards can reach this return, because initialization cards left
            // earlier.
            if (kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaInicjalizacyjna ||
                kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaAdresuPokoju)
            {
                return cardStructData;
            }

            // Each date part is stored as BCD by parsing its decimal text as hex, so day 28
            // becomes 0x28 (40). The year keeps only its last three digits and fits in a byte only
            // while these are below 100.
            Byte rok = Byte.Parse(dataOd.Date.Year.ToString().Substring(1));

            cardStructData.SDate[0] = Byte.Parse(rok.ToString(), NumberStyles.HexNumber);
            cardStructData.SDate[1] = Byte.Parse(dataOd.Month.ToString(), NumberStyles.HexNumber);
            cardStructData.SDate[2] = Byte.Parse(dataOd.Day.ToString(), NumberStyles.HexNumber);
            cardStructData.SDate[3] = Byte.Parse(dataOd.Hour.ToString(), NumberStyles.HexNumber);
            cardStructData.SDate[4] = Byte.Parse(dataOd.Minute.ToString(), NumberStyles.HexNumber);

            // Hour and minute are repeated in STime for every kind that reaches this point, guest
            // cards included.
            cardStructData.STime[0] = Byte.Parse(dataOd.Hour.ToString(), NumberStyles.HexNumber);
            cardStructData.STime[1] = Byte.Parse(dataOd.Minute.ToString(), NumberStyles.HexNumber);

            // Time cards leave here without an end date.
            if (kartaInfo.RodzajKarty == EnumRodzajKartyZamka.KartaCzasu)
            {
                return cardStructData;
            }

            Byte rok2 = Byte.Parse(dataDo.Date.Year.ToString().Substring(1));

            cardStructData.EDate[0] = Byte.Parse(rok2.ToString(), NumberStyles.HexNumber);
            cardStructData.EDate[1] = Byte.Parse(dataDo.Month.ToString(), NumberStyles.HexNumber);
            cardStructData.EDate[2] = Byte.Parse(dataDo.Day.ToString(), NumberStyles.HexNumber);
            cardStructData.EDate[3] = Byte.Parse(dataDo.Hour.ToString(), NumberStyles.HexNumber);
            cardStructData.EDate[4] = Byte.Parse(dataDo.Minute.ToString(), NumberStyles.HexNumber);

            cardStructData.ETime[0] = Byte.Parse(dataDo.Hour.ToString(), NumberStyles.HexNumber);
            cardStructData.ETime[1] = Byte.Parse(dataDo.Minute.ToString(), NumberStyles.HexNumber);

            return cardStructData;
        }
    }
}
