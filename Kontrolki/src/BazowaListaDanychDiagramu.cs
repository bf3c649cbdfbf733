using Kontrolki.ChartGrid.Components;
using Kontrolki.ChartGrid.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Kontrolki
{
   /// <summary>
   /// Holds every planner cell in one flat list, Dane. PomocniczyIndeks maps a row key to the
   /// positions of that row's cells in Dane.
   /// </summary>
   public class BazowaListaDanychDiagramu
    {
        /// <summary>
        /// lista wszystkich rekordów jakie będą obsługiwane przez diagram
        /// </summary>
       public List<KomorkaGrafikaDane> Dane = new List<KomorkaGrafikaDane>();
       public List<KomorkaGrafikaDane> TymczasowaListaZasobow = new List<KomorkaGrafikaDane>();
        /// <summary>
        /// , lista indeksów wierszy w których znajdują się dane o odpowiednim modelu i ewentualnie miejscu na nim
        /// </summary>
       public SortedList<long, List<int>> PomocniczyIndeks = new SortedList<long, List<int>>();

       public int IloscDniGrafika = 45;
       public int LOKID;
       public int GodzinaDo = 1;

       public bool CzyNaMiejsca;
       public EnumRodzajWidokuDiagramu RodzajWidoku;
       /// <summary>
       /// Row key when CzyNaMiejsca is set is ZASID + PrzesuniecieMiejsca * NumerMiejsca. For
       /// example, ZASID 7 at place 2 gives 20000000007. The offset exceeds the whole int range, so
       /// no two (ZASID, place) pairs share a key.
       /// </summary>
       private long PrzesuniecieMiejsca = 10000000000;
       private List<int> ListaIndeksow = new List<int>();
       public int NajmniejszaJednostkaGrafikaCzasu;
       public int GodzinaOd;

       private void WstawKomorkiMinut(KomorkaGrafikaDane ObiektRezerwacji)
       {
           int iloscKomorekCzasuWOkresie = 0;

           if( NajmniejszaJednostkaGrafikaCzasu == 1440 )
           {
               iloscKomorekCzasuWOkresie = 1;
           }
           else
           {
               // Slots per hour are 60 / unit. A unit of 20 gives 3 slots, so clones get Interval
               // 20 and 40 and the source cell stays the first slot. A unit of 1440 gives one slot
               // and no clones. A unit of 0 would divide by zero, which is why UstawDane replaces
               // values <= 0 with 20 before calling this.
               iloscKomorekCzasuWOkresie = 60 / NajmniejszaJednostkaGrafikaCzasu;
           }
           int iMinut = 0;
           for (int i = 1; i < iloscKomorekCzasuWOkresie;i++ )
           {
               iMinut = NajmniejszaJednostkaGrafikaCzasu * i;
               KomorkaGrafikaDane nowyObiektRezerwacji = (KomorkaGrafikaDane)ObiektRezerwacji.Clone();
               nowyObiektRezerwacji.Interval = iMinut;               
               TymczasowaListaZasobow.Add(nowyObiektRezerwacji);
           }
       }
        /// <summary>
        /// tworzy tymczasową listę zasobów i wstawia komórki
        /// pozycja[0 ] =godz startowe, potem kolejno
        /// </summary>
        /// <param name="ObiektRezerwacji"></param>
       private void WstawKomorkiGodzin(KomorkaGrafikaDane ObiektRezerwacji, int GodzinaOd, int GodzinaDo)
       {
           // The range is inclusive. UstawDane passes GodzinaOd + 1 because the source cell
           // already carries hour GodzinaOd. For example, 8 to 10 adds clones for hours 9 and 10.
           for (int i = GodzinaOd; i <= GodzinaDo; i++)
           {
               KomorkaGrafikaDane nowyObiektRezerwacji = (KomorkaGrafikaDane)ObiektRezerwacji.Clone();
               nowyObiektRezerwacji.Hour = i;
               TymczasowaListaZasobow.Add(nowyObiektRezerwacji);
           }
       }
       ///// <summary>
       ///// wstawia komórkę dnia do każdego dnia grafika, wstawia na koniec listy iterując po dni a nie po zasobach jak poprzednie funkcje
       ///// </summary>
       ///// <param name="gridResource"></param>
       private void WstawKomorkiWszystkichDni(KomorkaGrafikaDane gridResource)
       {
           // Starts at 1 because the source cell is day 0. With 45 days this adds 44 clones, each
           // Period shifted by its day number.
           for ( int i = 1 ; i < IloscDniGrafika; i++ )
           {
               KomorkaGrafikaDane newResource = (KomorkaGrafikaDane)gridResource.Clone();
               newResource.Period = gridResource.Period.AddDays(i);
               newResource.NumerDnia = i;
               TymczasowaListaZasobow.Add ( newResource);
           }
       }
       ///// <summary>
       ///// ustawia daty wszystkich komórek na podaną tak aby w poszczególnych wierszach zawarte były kolejne dni poczynająć od daty
       ///// Ustawia daty zaczynając od komórek o numerach 0, następnie 1 aż do IloscDni ( tył od najmniejszego włącznie)
       ///// </summary>
       ///// <param name="Data"></param>
       ///// <returns></returns>
       public bool UstawDatePoczatkowa  (DateTime  Data )
       {
           DateTime temp;
           // Only cells with NumerDnia from 0 to IloscDniGrafika-1 are reset, and the time of day
           // in Data is dropped. Booking flags are cleared and every cell is reopened, so opening
           // hours have to be marked again after this call.
           for (int i = 0; i < IloscDniGrafika; i++)
           {
               temp = Data.Date.AddDays(i);
               foreach (KomorkaGrafikaDane K in this.Dane.Where(K => K.NumerDnia  == i))
               {
                   K.Period = temp;
                   K.IsBooked = false;
                   K.CzyOnline = false;
                   K.RZL_ID = 0;
                   K.RZN_ID = 0;
                   K.RZMID = 0;
                   K.CzyArchiwalna = false;
                   K.PierwszaKomorkaPaska = false;
                   K.OstatniaKomorkaPaska = false;
                   K.CzyModyfikowany = false;
                   K.CzyOtwarty = true;
               }
           }
           return true;

       }
        /// <summary>
        /// zwraca listę wszystkich do namalowania ( w tym tez do zwrócenia komórek) dla danego zasobu ( pokoju, sali, pracownika, aparatu)
        /// </summary>
        /// <param name="ZASID">identyfikator tego co ma być zwrócone ( np. pokój, sala)</param>
        /// <param name="Miejsce">numer miejsca ('NumerKoleiny' lub 0)</param>
        /// <returns>lista komórek do namalowania</returns>
       public List<KomorkaGrafikaDane> ListaKomorekDoNamalowaniaRezerwacji(int ZASID, int Miejsce, DateTime Od, DateTime Do)
       {
           List<KomorkaGrafikaDane> ListaKomorek = new List<KomorkaGrafikaDane>();

           // A missing key gives an empty list, never null. Without CzyNaMiejsca the place number
           // is ignored.
           if (PomocniczyIndeks.TryGetValue((CzyNaMiejsca ? ZASID + PrzesuniecieMiejsca * Miejsce : ZASID), out ListaIndeksow))
           {
               KomorkaGrafikaDane K;
               foreach (int i in ListaIndeksow)
               {
                   K = Dane[i];
                   if (K.CzyPomiedzyDatami(Od, Do))
                   {
                       ListaKomorek.Add(K);
                   }
               }
           }

           return ListaKomorek;
       }
       /// <summary>
       /// zwraca listę wszystkich do namalowania ( w tym tez do zwrócenia komórek) dla danego zasobu ( pokoju, sali, pracownika, aparatu) i miejsca na nim (jeżeli ustawione)
       /// </summary>
       /// <param name="ZASID">identyfikator tego co ma być zwrócone ( np. pokój, sala)</param>
       /// <param name="Miejsce">numer miejsca ('NumerKoleiny' lub 0)</param>
       /// <returns>lista komórek do namalowania</returns>
       public List<KomorkaGrafikaDane> ListaKomorekOpisujacychLinijkeGrafika(int ZASID, int Miejsce)
       {
           // Cells come back in Dane order and are the same objects held in Dane, so changing them
           // changes the planner data.
           List<KomorkaGrafikaDane> ListaKomorek = new List<KomorkaGrafikaDane>();

           if (PomocniczyIndeks.TryGetValue((CzyNaMiejsca ? ZASID + PrzesuniecieMiejsca * Miejsce : ZASID), out ListaIndeksow))
           {
               KomorkaGrafikaDane K;
               foreach (int i in ListaIndeksow)
               {
                   K = Dane[i];
                   ListaKomorek.Add(K);
               }
           }

           return ListaKomorek;
       }
       public bool ZaznaczGodzinyOtwarcia(int ZASID, List<OkresOdDo> Lista)
       {
           KomorkaGrafikaDane K;
           ListaIndeksow = PomocniczyIndeks.Where(P => P.Key == ZASID || (CzyNaMiejsca && (P.Key - ZASID) % PrzesuniecieMiejsca == 0)).SelectMany(P => P.Value).ToList();
           if (ListaIndeksow.Count > 0)
           {
               foreach (int i in ListaIndeksow)
               {
                   K = Dane[i];
                   if (K.WymagaKontroliGodzinOtwarcia)
                   {
                       // Periods are half-open, so a cell at exactly Do is outside. Cells are only
                       // ever closed here, and an empty list closes every controlled cell. In this
                       // class only UstawDatePoczatkowa or a fresh UstawDane opens them again.
                       if (Lista.Where(X => K.BookingDate >= X.Od && K.BookingDate < X.Do).Count() == 0)
                       {
                           K.CzyOtwarty = false;
                       }
                   }
               }

               return true;
           }
           // Returns false when ZASID has no entry in the index.
           return false;
       }
        
        /// <summary>
        /// zwraca listę komórek opisujących linię grafika ( wiersz lub wiersz i kolumnę z podanej komórki)
        /// </summary>
        /// <param name="K"></param>
        /// <returns></returns>
       public List<KomorkaGrafikaDane> ListaKomorekOpisujacychLinijkeGrafika(KomorkaGrafikaDane K)
       {
           return ListaKomorekOpisujacychLinijkeGrafika(K.ZASID, K.NumerMiejsca);
       }
       /// <summary>
       /// wstawia dane do listy danych
       /// </summary>
       /// <param name="DaneWejsciowe"></param>
       public bool UstawDane(DataSet DaneWejsciowe, int PoczatekDoby, int KoniecDoby)
       {
           // Null or table-less input returns false and leaves Dane and the index untouched.
           if(DaneWejsciowe  == null)
           {
               return false;
           }
           if(DaneWejsciowe.Tables.Count == 0)
           {
               return false;
           }
           KomorkaGrafikaDane k = new KomorkaGrafikaDane();


           Dane = new List<KomorkaGrafikaDane>();
           PomocniczyIndeks.Clear();
           // The unboxing casts need the exact column types (int, bool, byte, string) and non-null
           // values. DBNull or a different numeric type throws InvalidCastException.
           foreach (DataRow D in DaneWejsciowe.Tables[0].Rows)
           {
               // Each input row yields the base cell of one planner row, at day 0 and hour
               // GodzinaOd. Every other cell in that row is cloned from it.
               k = new KomorkaGrafikaDane();

               k.Hour = GodzinaOd;
               k.BeginDayHour = PoczatekDoby;
               k.EndDayHour = KoniecDoby;

               k.LOKID = (int)D["LOK_ID"];
               // Placeholder date; UstawDatePoczatkowa assigns the real dates.
               k.Period = DateTime.Today;
               k.IsBooked = false;

               k.ZASID = (int)D["ZAS_ID"];
               k.OPR_ID = (RodzajWidoku == EnumRodzajWidokuDiagramu.Pracownicy ? (int)D["ZAS_ID"] : 0);
               k.ROZID = (int)D["ROZ_ID"];

               k.InterventionId = (RodzajWidoku == EnumRodzajWidokuDiagramu.Zabiegi ? (int)D["ZAS_ID"] : 0);

               k.ZAS_Nazwa = (string)D["NazwaZasobu"];
               k.IsRoom = (bool)D["CzyPokojHotelowy"];
               k.ROZ_Nazwa = (string)D["NazwaRodzajuZasobow"];
               k.InterventionName = (RodzajWidoku == EnumRodzajWidokuDiagramu.Zabiegi ? (string)D["NazwaZasobu"] : string.Empty);
               k.KolorRodzajuZasobow = (int)D["KolorRodzajuZasobow"];
               k.KolorZasobu = (int)D["KolorZasobu"];
               k.KolejnoscZasobu = (int)D["KolejnoscZasobow"];
               if (RodzajWidoku == EnumRodzajWidokuDiagramu.Hotel)
               {
                   k.SortOrder = (int)D["ROZ_KolejnoscNaGrafikuHotel"];
               }
               else
               {
                   k.SortOrder = (int)D["ROZ_KolejnoscNaGrafiku"];
               }
               k.CzyWymagaObslugi = (bool)D["ROZ_CzyWymagaObslugi"];
               k.NumerMiejsca = (byte)D["NumerMiejsca"];
               k.NumerDnia = 0;
               k.CzyOtwarty = true;
               k.WymagaKontroliGodzinOtwarcia = (bool)D["CzyKontrolaGodzin"];
               k.ZAS_NrPietra = (byte)D["ZAS_NumerPietra"];
               Dane.Add(k);
           }
               // Clones go to TymczasowaListaZasobow and are appended after each loop, because
               // adding to Dane while enumerating it would throw. Each pass clones everything
               // built so far, so a row ends with days × hours × slots cells. For example, 45 × 3
               // × 3 = 405.
               TymczasowaListaZasobow = new List<KomorkaGrafikaDane>();
               foreach (KomorkaGrafikaDane K in Dane)
               {
                   WstawKomorkiWszystkichDni(K);
               }
               Dane.AddRange(TymczasowaListaZasobow);
               // Cleared so the next pass does not append these clones a second time.
               TymczasowaListaZasobow.Clear();

               int godz = GodzinaOd + 1;

               foreach (KomorkaGrafikaDane K in Dane)
               {
                   WstawKomorkiGodzin(K, godz, GodzinaDo);
               }
               Dane.AddRange(TymczasowaListaZasobow);
               TymczasowaListaZasobow.Clear();
               // Hotel rows stop at hour granularity and get no minute cells.
               if (RodzajWidoku != EnumRodzajWidokuDiagramu.Hotel)
               {
                   if (NajmniejszaJednostkaGrafikaCzasu <= 0)
                   {
                       NajmniejszaJednostkaGrafikaCzasu = 20;//ze względów bezpieczeństwa ustawiamy 20 min komóreczki dla wszystkich   
                   }
                   foreach (KomorkaGrafikaDane K in Dane)
                   {
                       WstawKomorkiMinut(K);
                   }
                   Dane.AddRange(TymczasowaListaZasobow);
                   TymczasowaListaZasobow.Clear();

               }
               long nr = 0;
               // IDRekordu equals the cell's position in Dane, and the index stores the same
               // positions, so Dane must not be reordered afterwards.
               for (int i = 0; i < Dane.Count; i++)
               {
                   Dane[i].IDRekordu = i;

                   nr = (CzyNaMiejsca ? Dane[i].ZASID + PrzesuniecieMiejsca * Dane[i].NumerMiejsca : Dane[i].ZASID); 

                   if (!PomocniczyIndeks.TryGetValue(nr, out ListaIndeksow))
                   {
                       ListaIndeksow = new List<int>();
                       PomocniczyIndeks.Add(nr, ListaIndeksow);
                   }
                   ListaIndeksow.Add(i);
               }
               return true;
       }
    }
}
