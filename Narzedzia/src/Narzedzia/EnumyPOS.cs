/*
 * Gives numbers to three int-backed sets of POS codes. Most members take implicit values, each one
 * more than the member above. Inserting or reordering a member in the middle therefore renumbers
 * every implicit member after it. Appending just before the explicitly numbered last member keeps
 * existing numbers stable.
 */
namespace Narzedzia
{

    /// <summary>
    /// Values run from Logowanie = 1 to UstawieniaGarmazerki = 47 by implicit increments and then
    /// jump to Pulpit = 255. A new member written after UstawieniaGarmazerki would get 48 and leave
    /// Pulpit untouched.
    /// </summary>
    public enum EnumFormatkiPOS : int
    {
        /// <summary>
        /// BRAK = 0 is the default value of this type, so an uninitialised field holds BRAK.
        /// </summary>
        BRAK = 0
        , Logowanie = 1
        , Menu
        , Rachunki
        , ListaWyboru
        , Rachunek
        , Bonowanie
        , ZamkniecieRachunku
        , Kontrahent
        , FunkcjeLinijki
        , ZmianaFormyPlatnosci
        , PodzialRachunku
        , LaczenieRachunkow
        , BonowanieZListy
        , OperacjeKasowe
        , Dostawy
        , SzczegolyRachunku
        , KtoDzwoni
        , OtwarcieRachunkuZDostawaNowe
        , KDS
        , RozliczenieKelnerow
        , AutoRozliczenieKelnera
        , KDSRachunek
        , ListaPlanowan
        , Rezerwacje
        , KDSFastFood
        , RachunkiOczekujace
        , LaczenieRachunkowInaczej
        , DokumentMagazynowy
        , RaportKontrahentow
        , ListaSlownikow
        , KontrolaZywienieHotelowego
        , RachunkiUkryte
        , KontrolaZywienieHotelowegoKarta
        , KontrolaZywienieHotelowegoZestawienie
        , FakturyLista
        , FakturaZbiorczaKlienta
        , FakturaDoParagonow
        , Faktura
        , LimitHotelDlaROP
        , ZewnetrznySystemBiletowy
        , LinijkiParagonuDoFaktury
        , LogOperacjiKelnerow
        , RachunkiZamkniete
        , LogowanieDialog
        , Inf
        , WyborZaliczki
        , UstawieniaGarmazerki
        , Pulpit = 255
    }
    /// <summary>
    /// No member has the value 0, so default(EnumFunkcjeRachunkuPOS) is an unnamed value and
    /// Enum.IsDefined returns false for it. Numbering runs from WYJSCIE = 1 to WPISZ_TRANID = 37,
    /// skips 38, and then restarts explicitly at LIMITHOTEL = 39, ending at UPSELLING = 58.
    /// </summary>
    public enum EnumFunkcjeRachunkuPOS : int
    {
        /// <summary>
        /// WYJSCIE = 1 anchors the implicit numbering. Changing it shifts every member up to
        /// WPISZ_TRANID. The members from LIMITHOTEL onward stay fixed by their own explicit start.
        /// </summary>
        WYJSCIE = 1
        , BONOWANIE
        , LISTA
        , PODZIAL
        , LACZENIE
        , WSTEPNY
        , STORNO
        , TOTAL
        , PRZEKAZ
        , ZAMOW
        , SZUFLADA
        , SZCZEGOLY
        , KARTA
        , BILET
        , ZMIANA_TOR
        , WYJDZINOWY
        , TOTALFAST
        , PLANOWANIE
        , INNA_SALA
        , PRZEK_AUT
        , ILOSC_GOSC
        , ZMIANA_SSP
        , JAKA_CENA
        , OBRAZKI
        , ZMIANA_DAT
        , ZALICZKA
        , DOLACZANIE
        , WYJDZ_WYLOGUJ
        , WYJDZ_PRACUJ
        , INNA_SALAW
        , CZYTALIMIT
        , SALDOPRZEN
        , ZALICZKA_OCZEKIWANA
        , WYJDZ_BEZ_ZAMOWIENIA
        , WYMUS_ZAMOWIENIE
        , REZERWACJA
        , WPISZ_TRANID
        , LIMITHOTEL = 39
        , ZEWNBILET
        , ZMIEN_CENNIK
        , RACHIWYJDZ
        , ZMIEN_OPIS
        , ZMIEN_STO
        , PRZYWOLAJ
        , USTAW_PAGER
        , LOG
        , NAPIWEK
        , ALERTKDS
        , EDYTUJKON
        , LOYALTYPL
        , LOYALTYPLD
        , PROMOCJE
        , BONETER
        , KOPIAPARAGONU
        , USTAWZALICZKE
        , PRZYPISZZALICZKE
        , UPSELLING
    }
    /// <summary>
    /// Members run from KASA = 1 to STANY = 27 by implicit increments, and PUSTA is set apart at
    /// 100. A member appended after STANY gets 28 without touching PUSTA. As in the bill functions,
    /// 0 has no name here.
    /// </summary>
    public enum EnumFunkcjeListyRachunkow : int
    {
        KASA = 1
        , ROZLICZENIE_KELNEROW
        , DELIVERY
        , REZERWACJA_STOLIKOW
        , WSZYSTKIE_RACHUNKI
        , GRAFIK
        , ZAMKNIETE_RACHUNKI
        , SORTOWANIE
        , ODSWIEZENIE
        , WOLNE_STOLIKI
        , OCZEKUJACE
        , DOKUMENT_TP
        , DOKUMENT_TW
        , FILTROWANIE
        , KONTRAHENCI
        , ZALICZKIO
        , ZALICZKIZ
        , SZ_CECHY_P
        , RACHUNKI_UKRYTE
        , STANGARMAZ
        , SPLATA_KREDYTU
        , WYLOGOWANIE
        , WYJSCIE
        , OPOZNIENIA_DOWOZOW
        , FAKTURY
        , WIADOMOSCI
        , STANY
        , PUSTA = 100
    }
}
