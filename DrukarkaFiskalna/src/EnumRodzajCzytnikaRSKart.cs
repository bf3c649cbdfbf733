namespace DrukarkaFiskalna
{
    /// <summary>
    /// Rodzaje czytników kart (RCK_ID, Parametry.RodzajCzytnikaKart). Stałe int, bo fabryka w
    /// GlownaPetla wybiera czytnik przez switch na tym parametrze; 1 = brak czytnika, więc wątek
    /// czytnika startuje dla wartości większych od 1.
    /// </summary>
    public static class EnumRodzajCzytnikaRSKart
    {
        public const int Brak = 1;
        public const int Uniwersalny = 2;
        public const int Rogera = 3;
        public const int Elnoro = 4;
        public const int BiBiMicroMade = 5;
        public const int ASP = 6;
        public const int GarretraRFID = 7;
        public const int Vivo = 8;
        public const int USBRoger = 9;
        public const int USBEZWAVE = 10;
        public const int UPASR602HIDRS = 11;
        public const int USBRogerHex = 12;
        public const int Salto = 13;
        public const int USBRogerRUD3 = 14;
        public const int USBCOMMikrokontrolaTRDDESK = 15;
        public const int MikrokontrolaUniqueTRD_PEN = 16;
        public const int Netronix = 17;
        public const int unicardPAS_R702_MRS = 18;
        public const int NetronixPACMUG = 19;
        public const int USBRogerRUD2Ver20 = 20;
        public const int OMNIKEY5021CL = 21;
        public const int OMNIKEY5427CK = 22;
        public const int GarretraSL500 = 23;
        public const int SportSoft16 = 24;
        public const int OMNIKEY5427CKviaCustomReport = 25;
        public const int OMNIKEY5427CKInterfaceHID = 26;
        public const int Olo = 27;
        public const int RFIDR11C = 28;
        public const int USBFitnetM = 29;
    }
}
