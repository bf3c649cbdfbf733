using KasyECR;


namespace KasyECR
{
    /// <summary>
    /// Numbers are explicit and have gaps; a member added without a value takes its predecessor's
    /// number plus one.
    /// </summary>
    public enum EnumPodtypKasyPosnet : byte
    {
        Brak = 0,
        COMBO = 1,
        NEO1_1 = 2,
        COMBO1_2 = 3,
        NEO1_2 = 4,
        BINGO3_2 = 5,
        COMBO1_3 = 6,


        COMBOEJ1_1 = 8,
        NEOEJ1_1 = 9,


        POSNETMOBILEHSEJ = 23,
        NEOXL = 24,

        REVO = 30,
        ERGO = 31,

        REVOONLINE = 53,
    }

    public enum EnumStronaKodowaPosnet : byte
    {
        WIN1250 = 0,
        LATIN2 = 1,
        MAZOVIA = 2,
        /// <summary>
        /// BRAK is 0xFF, not 0, so a default-initialised field reads as WIN1250.
        /// </summary>
        BRAK = 0xFF,
    }

    public enum EnumPodTypSharp : byte
    {
        Brak = 0,
        ERA457PF = 1,
        ERA277PS = 2,
        ERA277 = 3,
        ERA457 = 4,

    }

    public enum  TypDanychBingo : byte
    {
        BRAK = 0,
        //STAŁA tekstowa - maks 20 znaków w standardzie BINGO
        STRING = (byte)'S',
        //2-bajtowa liczba binarna (WORD)
        WORD2 = (byte)'V',
        //4-bajtowa liczba binarna (WORD)
        WORD4 = (byte)'L',
        //Liczba binarna zapisana w kodzie BCD
        //- postać dziesiętna zdefiniowana w maksymalnej liczbie 9 dla bajtu
        BCD = (byte)'N',
        //Liczba 8-bitowa
        BAJT = (byte)'B'

    }
}
