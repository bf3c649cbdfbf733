/*
 * Defines byte-backed codes for extra document functions, with an explicit number on every member,
 * so moving a member in the source never changes its value.
 */
namespace Narzedzia
{
    /// <summary>
    /// Because the underlying type is byte, a new member must take a number from 0 to 255. The
    /// highest number used here is 145. The gaps between the blocks, such as 17 to 20, 37 to 39 and
    /// 41 to 49, can take a new member without renumbering anything. Reusing a number that is
    /// already taken would make the new name an alias of the existing member rather than a separate
    /// function.
    /// </summary>
    public enum EnumDodatkoweFunkcje : byte
    {
        /// <summary>
        /// Zero is default(EnumDodatkoweFunkcje), so an unassigned field, or a byte 0 cast to this
        /// type, reads as Brak rather than as any real function.
        /// </summary>
        Brak = 0
        , Zapisz = 1
        , Wczytaj = 2
        , WczytajZInwentaryzatora = 3
        , WystawFaktureZakupu = 4
        , PokazFaktureZakupu = 5
        , PokazPZFakturyZakupu = 6
        , WyslijMailemDokument = 7
        , WskazRezerwacje = 8
        , ZapiszDoInwentaryzatora = 9
        , Rozchoduj = 10
        , CofnijRozchod = 11
        , DodajDoCRM = 12
        , PodpiszDokument = 13
        , ZapiszWCentrali = 14
        , SprawdzKOdamiKreskowymi = 15
        , WystawPrzeceneAutomatyczna = 16

        , WystawFaktureSprzedazy = 21
        , PokazFaktureSprzedazy = 22
        , ZmienNumerDokumentu = 23
        , DodajParagonyDoFaktury = 24
        , DodajZaliczkeDoGrupyZaliczek = 25
        , PrzeksztalcenieWZaliczke = 26
        , WystawFVSprzedazy = 27
        , UtworzKorekte = 28
        , PokazDokumentyZJakichWystawionoFakture = 29
        , ZatwierdzJadlospis = 30
        , ZapiszJadlospisDoSzablonu = 31
        , ZapiszZamowienieDoCenUzgodnionych = 32
        , ZmienOpisFaktury = 33
        , PrzypiszFVDoInnejZmiany = 34
        , PrzeksztalcenieWNormalna = 35
        , ZmienOperatoraDokumentu = 36

        , Prowizje = 40

        , WydrukOferty = 50
        , WydrukEtykiet = 51
        
        , PokazDokumentSN = 61
        , PokazDokumentRI = 62
        
        , PokazFakturyZaliczkowe = 70
        , PokazFaktureKoncowa = 71
        , UtworzDokumentWZ = 72
        , PokazDokumentyKB = 73
        , UtworzDokumentKasowy = 74
        , UtworzDokumentBankowy = 75
        , PokazFakturyKorekty = 76
        , ZmienNumerDokumentuKB = 77

        , PokazDokumentuRozchodu = 80
        , PokazDokumentPowodujacyRozchod = 81
        , PokazRecepturyDynamiczne = 82
        , PonownaWysylka = 83
        , ModulImport = 84
        , WydrukJadlospisu = 90

        , WydrukParagonu = 100

        , GrupujTowaryFaktury = 110
        , ZmienKontrahentaFaktury = 111
        , RozgrupujTowaryFaktury = 112
        , CofnijAnulacjeFaktury = 113
        , ZmienKodyJPKFaktury = 114
    
        , PomnozPrzezIloscLudzi = 120
        , ZalozRozliczenieProdukcji = 121

        , ZapiszProfilGrida = 125
        , UsunProfilGrida = 126

        , UsunPowiazaniePlanowaniaZRachunkiem = 130

        , WycenaNaPodstawiePZ = 131

        , WystawPZNaPodstawieZamowienia = 140
        , WystawNoteKorygujaca = 141
        , PokazNoteKorygujaca = 142

        , OdlaczOdGrupyZaliczek = 143
        , PowiazFVNZRezerwacjaZInnegoLokalu = 144
        , PowiazFVNZUczestnikiemTurnusu = 145
    }
}
