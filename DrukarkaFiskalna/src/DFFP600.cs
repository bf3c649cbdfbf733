/*
 * Adapts the inherited Elzab/Mera receipt logic by overriding a few hooks: the display name, a
 * fixed 300 ms pause, the raw byte commands for the receipt header and total, a status poll over
 * PortRS, and item-name formatting. The status poll opens the port itself when it finds it closed
 * and closes it afterwards, but leaves alone a port it did not open. Item names always leave
 * SprawdzBazeTowarowa exactly 28 characters long.
 */
using System;

namespace DrukarkaFiskalna
{
    public class DFFP600 : DFElzabMera
    {
        public override string NazwaDrukarki() { return "Elzab FP600"; }
        protected override void Poczekaj()
        {
            System.Threading.Thread.Sleep(300);
        }
        protected override bool WydrukujNaglowekParagonu()
        {
            byte[] Komenda = { 0x1b, 0x21 };
            return KomendaElzab(Komenda, 6, true);
        }
        protected override byte[] KomendaPodsumowania()
        {
            // The total is scaled to hundredths before conversion, so a total of 12.34 becomes
            // 1234, and only the first four bytes of the array follow the two command bytes.
            byte[] WartoscDoWaluty = BajtyZDecimal(SumaDokumentu() * 100);
            byte[] KomendaElzab = { 0x1b, 0x7, WartoscDoWaluty[0], WartoscDoWaluty[1], WartoscDoWaluty[2], WartoscDoWaluty[3] };
            return KomendaElzab;
        }
        public override bool OdczytajStatusSzybko()
        {
            if (PortRS == null)
                return false;
            // WTrakcie marks that this call opened the port, and only then is the port closed
            // again on the way out.
            bool WTrakcie = false;

            byte[] KomendaZP = { 0x1b, 0x54 };
            if (!PortRS.IsOpen)
            {
                WTrakcie = true;
                try
                {
                    PortRS.Open();
                }
                catch (Exception exe)
                {
                    KomunikatBledu += exe.Message;
                    WyslijKomunikatBledu(KomunikatBledu);
                    return false;
                }
            }
            byte[] Odpowiedz = new byte[0];
            int IleDozwolonychBlednychKomend = 5;
            // Sends the status request up to five times and stops once a non-empty reply arrives;
            // a failed send ends the whole poll at once rather than using up a retry.
            while (IleDozwolonychBlednychKomend-- > 0)
            {
                if (Odpowiedz.Length > 0)
                    break;
                if (!WyslijRS(KomendaZP))           // wyślij sygnał statusu
                {
                    if (PortRS.IsOpen)
                    {
                        if (WTrakcie)
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(200);
                                PortRS.Close();
                            }
                            catch (Exception exa)
                            {
                                KomunikatBledu += exa.Message;
                                WyslijKomunikatBledu(exa.Message);
                            }
                        }
                    }
                    return false;
                }
                Odpowiedz = OdbierzRS(0);
            }            

            // Both close paths wait 200 ms first and report a close failure without changing the
            // result.
            if (PortRS.IsOpen)
            {
                if (WTrakcie)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(200);
                        PortRS.Close();
                    }
                    catch (Exception exa)
                    {
                        KomunikatBledu += exa.Message;
                        WyslijKomunikatBledu(exa.Message);
                    }
                }
            }

            if (Odpowiedz.Length == 0)
            {
                KomunikatBledu = "Błąd odebrania statusu drukarki";
                System.Threading.Thread.Sleep(250);
                WyslijKomunikatBledu(KomunikatBledu);
                return false;
            }

            // The second reply byte carries the status: zero means success, and any other value
            // sets the error text without sending it through WyslijKomunikatBledu.
            byte StatusDrukarki = Odpowiedz[1];
            if (StatusDrukarki == 0)
            {
                System.Threading.Thread.Sleep(250);
                return true;
            }

            KomunikatBledu = "Drukarka sygnalizuje błąd";
            System.Threading.Thread.Sleep(250);
            return false;
        }
        protected override string SprawdzBazeTowarowa(string Nazwa, byte Stawka)
        {
            // A 31-character name ending in three spaces trims to 28 and is kept, and one ending
            // in four spaces trims to 27 and gets one dot; names of 28 or fewer characters are
            // dot-padded without trimming.
            if (Nazwa.Length > 28)
            {
                Nazwa = Nazwa.Trim();
                if (Nazwa.Length > 28)
                    Nazwa = Nazwa.Substring(0, 28);
                else
                    Nazwa = Nazwa.PadRight(28, '.');
            }
            else
                Nazwa = Nazwa.PadRight(28, '.');
            return Nazwa;
        }
    }
}
