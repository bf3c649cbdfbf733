using System;
using System.Runtime.InteropServices;

namespace Zamki
{
    /// <summary>
    /// 24 bajty karty koderów Elnoro w kolejności, w jakiej leżą na karcie: rodzaj karty, ID hotelu,
    /// budynek, piętro, pokój, numer karty, blokada, data początku i końca (BCD: rok, miesiąc, dzień,
    /// godzina, minuta), godzina początku i końca (BCD), liczba pięter ponad pierwszym.
    /// Przekazywana do bibliotek koderów przez wskaźnik.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class CardStructData
    {
        public Byte CardType;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Byte[] HotelID;

        public Byte AreaID;

        public Byte FloorID;

        public Byte RoomID;

        public Byte CardID;

        public Byte OffOn;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Byte[] SDate;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Byte[] EDate;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public Byte[] STime;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public Byte[] ETime;

        public Byte FloorCot;
    }

    /// <summary>
    /// Port czytnika HTReader i bufor na 24 bajty odczytanej karty
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class COMDATA
    {
        public Int16 sComport;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public Byte[] ucReturn;
    }
}
