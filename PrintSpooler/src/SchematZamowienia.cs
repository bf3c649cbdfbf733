/*
 * Builds the printed text of one order from a definition row of T_PrintScheduleOrder, using the
 * line-type machinery inherited from SchematWydruku. The constructor fills the inherited
 * collections and registers every allowed line-type name. It also takes an empty row with the
 * print-line table's schema and reads the character encoding from the definition row.
 * PodajTrescWydruku then walks the rows of the inherited m_dsDaneDoWydruku table: it writes a
 * header taken from the first row, then for each row an optional KOLEJNOSC line and one block per
 * schema name that PodajNazweArgumentuSchematuDlaLinijki picks for it, and finally a footer, again
 * taken from the first row. The remaining properties read further settings straight from the
 * stored definition row or hold the report file bytes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SQLDostep;
using Narzedzia;

namespace PrintSpooler
{
    /// <summary>
    /// Klasa ta reprezentuje schemat zamówienia pobrany przez Print Schedule Order.<br/>
    /// Zasadniczo powinien to być przestarzały obiekt zastąpiony przez SchematWydruku.
    /// </summary>
    class SchematZamowienia : SchematWydruku
    {
        /// <summary>
        /// Zmienna logiczna określająca czy definicja została włączona.<br/>
        /// Możliwe wartości:<br/>
        /// true - definicja jest włączona<br/>
        /// false - definicja jest wyłączona
        /// </summary>
        private bool m_bWlaczony;
        /// <summary>
        /// Obiekt typu <see cref="DataRow"/> zawierający dane definicji pobrane z tabeli T_PrintScheduleOrder.<br/>
        /// Poza właściwościami wspólnymi przechowuje informacje odnośnie pliku raportu jak i typu drukarki do wydruku.
        /// </summary>
        private DataRow m_drPSZ;
        /// <summary>
        /// Tablica bajtów przechowująca zawartość pliku raportu.
        /// </summary>
        private byte[] m_tab_byPlikMELLELIA;

        /// <summary>
        /// Właściwość <br/>
        /// Służy do odczytywania i ustawiania wartości pola <see cref="m_bWlaczony"/>.
        /// </summary>
        public bool Wlaczony
        {
            get { return m_bWlaczony; }
            set { m_bWlaczony = value; }
        }
        /// <summary>
        /// Właściwość <br/>
        /// Służy do odczytywania typu wyniku spoolera dla danej definicji.
        /// </summary>
        internal EnumTypWynikuSpoolera TypWyniku
        {
            // The value is read from the stored row on every access rather than cached, so it
            // always reflects the current content of column PSZ_PSTID; the byte is cast directly
            // to the enum without any range check.
            get { return (EnumTypWynikuSpoolera)WalkaZNullami.Byte2Byte(m_drPSZ["PSZ_PSTID"]); }
        }
        /// <summary>
        /// Właściwość <br/>
        /// Służy do odczytywania identyfikatora T_PrintLog z definicji.
        /// </summary>
        public int PLKID
        {
            // Like the other row-backed properties, this has no setter: changing it means changing
            // the PSZ_PLKID column of the row passed to the constructor.
            get { return WalkaZNullami.Int2Int(m_drPSZ["PSZ_PLKID"]); }
        }
        /// <summary>
        /// Właściwość <br/>
        /// Służy do odczytywania konfiguracji zasobu z definicji.
        /// </summary>
        public string Zasob
        {
            // Read from PSZ_Zasob on each access, so it follows later edits made to the same
            // DataRow instance.
            get { return WalkaZNullami.String2String(m_drPSZ["PSZ_Zasob"]); }
        }
        /// <summary>
        /// Właściwość <br/>
        /// Służy do odczytywania zawartości pliku definicji.
        /// </summary>
        public byte[] PlikMELLELIA
        {
            // The getter and setter hand over the array reference itself, so the caller and this
            // object share one buffer and changes made through either one are visible to the
            // other.
            get { return m_tab_byPlikMELLELIA; }
            set { m_tab_byPlikMELLELIA = value; }
        }

        /// <summary>
        /// Konstruktor klasy.<br/>
        /// np. <br/>
        /// SchematZamowienia sz=new SchematZamowienia(drRow);
        /// </summary>
        /// <param name="p_drRow">Wiersz tabeli T_PrintScheduleOrder zawierający definicje drukarki.</param>
        public SchematZamowienia(DataRow p_drRow)
        {
            //Obiekt trzymający wartości kolejnych zmiennych dla rozkazów (takich jak %order% itd.)
            m_listRozkazy = new SortedList<string, string>();
            
            //Obiekt trzymający definicje linii dla danego zamówienia
            m_listTypyLiniiZdefiniowane = new SortedList<string, List<string>>();

            //Obiekt definujący rodzaje linii
            m_listTypyLiniiMozliwe = new List<string>();
                #region Typy linii
            // The names registered here are the vocabulary of line types a definition may contain;
            // they come in groups of base names, with mirrored _STORNO and _ZMIANA variants
            // further down. The order of registration is the order of the list.
            m_listTypyLiniiMozliwe.Add("NAGLOWEK");
            m_listTypyLiniiMozliwe.Add("STOPKA");
            m_listTypyLiniiMozliwe.Add("KOLEJNOSC");
            m_listTypyLiniiMozliwe.Add("LINIA_ZWYKLA");

            // Set-item names: the set line itself, the generic component name, the specific
            // component kinds, and the set footer.
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK_GLOWNY");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK_DOMYSLNY");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK_USUNIETY");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK_DODANY");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_STOPKA");
            
            // Pizza names mirror the set group one to one, so
            // PodajNazweArgumentuSchematuDlaLinijki can build either family the same way.
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK_GLOWNY");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK_DOMYSLNY");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK_USUNIETY");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK_DODANY");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_STOPKA");
            
            // Names for the header and footer lines of a connection block, chosen in
            // PodajNazweArgumentuSchematuDlaLinijki before any pizza or set flag is checked.
            m_listTypyLiniiMozliwe.Add("LINIA_POLACZENIA_NAGLOWEK");
            m_listTypyLiniiMozliwe.Add("LINIA_POLACZENIA_STOPKA");
            
            // Each storno name is a base name plus "_STORNO", which is exactly the suffix
            // PodajNazweArgumentuSchematuDlaLinijki appends, so renaming a base entry means
            // renaming its suffixed variants as well; the bare "STORNO" is looked up on its own.
            m_listTypyLiniiMozliwe.Add("STORNO");
            m_listTypyLiniiMozliwe.Add("LINIA_ZWYKLA_STORNO");

            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_STORNO");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK_STORNO");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK_GLOWNY_STORNO");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK_DOMYSLNY_STORNO");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK_USUNIETY_STORNO");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK_DODANY_STORNO");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_STOPKA_STORNO");

            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_STORNO");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK_STORNO");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK_GLOWNY_STORNO");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK_DOMYSLNY_STORNO");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK_USUNIETY_STORNO");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK_DODANY_STORNO");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_STOPKA_STORNO");

            m_listTypyLiniiMozliwe.Add("LINIA_POLACZENIA_NAGLOWEK_STORNO");
            m_listTypyLiniiMozliwe.Add("LINIA_POLACZENIA_STOPKA_STORNO");
            
            // The change group follows the same rule with the "_ZMIANA" suffix; a line that is
            // both storno and changed only ever receives the storno suffix.
            m_listTypyLiniiMozliwe.Add("ZMIANA");
            m_listTypyLiniiMozliwe.Add("LINIA_ZWYKLA_ZMIANA");

            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_ZMIANA");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK_ZMIANA");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK_GLOWNY_ZMIANA");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK_DOMYSLNY_ZMIANA");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK_USUNIETY_ZMIANA");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_SKLADNIK_DODANY_ZMIANA");
            m_listTypyLiniiMozliwe.Add("LINIA_ZESTAW_STOPKA_ZMIANA");
            
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_ZMIANA");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK_ZMIANA");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK_GLOWNY_ZMIANA");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK_DOMYSLNY_ZMIANA");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK_USUNIETY_ZMIANA");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_SKLADNIK_DODANY_ZMIANA");
            m_listTypyLiniiMozliwe.Add("LINIA_PIZZA_STOPKA_ZMIANA");
            
            m_listTypyLiniiMozliwe.Add("LINIA_POLACZENIA_NAGLOWEK_ZMIANA");
            m_listTypyLiniiMozliwe.Add("LINIA_POLACZENIA_STOPKA_ZMIANA");
                #endregion

            //Tabela w której przechowujemy linie zamówienia do wydruku
            //pobierzmy jej strukturę
            DataSet dsPSL = PrintSpoolerOperacjeSQL.PobierzPSL(0L, 0, false);
            // NewRow only creates a detached row carrying the table's columns; it is kept as a
            // schema template and is never added to the table.
            m_drStruktura = dsPSL.Tables[0].NewRow();
            m_drPSZ = p_drRow;

            // The encoding is read once, here; later edits to PSZ_PSKID in the row do not change
            // StandardKodowaniaZnakow.
            StandardKodowaniaZnakow = (EnumKodowanieZnakow)WalkaZNullami.Byte2Byte(m_drPSZ["PSZ_PSKID"]);
        }

        /// <summary>
        /// Metoda zwraca tekst wydruku rozpoczynając od nagłówka a kończąc na stopce.
        /// </summary>
        public string PodajTrescWydruku(bool bPokazujKolejnosc1)
        {
            //0-daj wszystkie linie
            //1-daj numer 1-wszego przygotowania
            int iWyswietlaj1=bPokazujKolejnosc1?0:1;


            // m_dsDaneDoWydruku is not assigned in this class and must already contain at least
            // one table; an empty table yields "" with no header and no footer.
            if (m_dsDaneDoWydruku.Tables[0].Rows.Count==0)
                return "";

            //poszczególne linijki dokumentu piszemy w tym stringu
            string strWydruk="";

            //Wstawiamy nagłówek
            try {
                // The header has no row of its own, so the first data row supplies its values.
                strWydruk += PodajTrescDlaTypu(m_dsDaneDoWydruku.Tables[0].Rows[0], "NAGLOWEK");
            }//try
            catch(Exception ex){
                // Only the message of the caught exception is copied into the new one, so its type
                // and stack trace are not carried along.
                throw new Exception(Napisy.Napis("Błąd przy przygotowywaniu nagłówka")+"\n"+Napisy.Napis("Szczegóły")+": "+ex.Message);
            }//catch

            // iWyswietlaj1 holds the highest DSL_KolejnoscPodawania already announced. With
            // bPokazujKolejnosc1 false and rows numbered 1,1,2,2,3, the threshold starts at 1, so
            // rows numbered 1 print nothing, the first 2 and the first 3 each print a KOLEJNOSC
            // line. With the flag true, the first 1 prints one too. A number lower than the last
            // announced one prints nothing, and rows with DBNull never change the threshold.
            foreach (DataRow dr in m_dsDaneDoWydruku.Tables[0].Rows)
            {
                //jeśli mamy do przeszukania kolejne przygotowanie to wstawiamy linię
                if (dr["DSL_KolejnoscPodawania"] != DBNull.Value && iWyswietlaj1 < Convert.ToInt32(dr["DSL_KolejnoscPodawania"]))
                {
                    // This line is written before the row's own lines, so the separator appears
                    // above the first row of its group.
                    strWydruk += PodajTrescDlaTypu(dr, "KOLEJNOSC");
                    //to co jest napisane użyte ostatnim będzie w pamięci
                    iWyswietlaj1 = Convert.ToInt32(dr["DSL_KolejnoscPodawania"]);
                }//if

                //pobierzmy linijkę obiektu
                string[] strNazwyTypowLinii=PodajNazweArgumentuSchematuDlaLinijki(dr);

                #region Tworzenie linijek
                // The array always has four slots, and unused trailing slots stay null; the blocks
                // are appended in slot order: generic line, storno/change, specific type, generic
                // component.
                for (int iIndeks = 0; iIndeks < strNazwyTypowLinii.Length; iIndeks++)
                {
                    // Null slots are the unused places of the fixed-size array and are simply
                    // skipped.
                    if (strNazwyTypowLinii[iIndeks] != null)
                    {
                        try
                        {
                            //Wstawiamy linię
                            strWydruk += PodajTrescDlaTypu(dr, strNazwyTypowLinii[iIndeks]);
                        }//try
                        catch (Exception ex)
                        {
                            // The wrapped message names the failing schema type, which tells which
                            // entry of the definition has to be corrected.
                            throw new Exception(Napisy.Napis("Błąd przy przygotowywaniu linijki typu")+strNazwyTypowLinii[iIndeks]+"\n" + Napisy.Napis("Szczegóły") + ": " + ex.Message);
                        }//catch
                    }//if
                }//for
                #endregion
            }//foreach

            #region Dostawianie stopki
            try {
                // Like the header, the footer is filled from the first row's values, not the last.
                strWydruk += PodajTrescDlaTypu(m_dsDaneDoWydruku.Tables[0].Rows[0], "STOPKA");
            }//try
            catch(Exception ex){
                throw new Exception(Napisy.Napis("Błąd przy przygotowywaniu stopki")+"\n"+Napisy.Napis("Szczegóły")+": "+ex.Message);
            }//catch
            #endregion

            // Each block is added with the string += operator, so every step allocates a new
            // string, and its cost grows with the size of the printout.
            return strWydruk;
        }//PodajTrescWydruku

        /// <summary>
        /// Pobierz schematy dla linijki danych.
        /// </summary>
        /// <param name="drLinijka"></param>
        /// <returns></returns>
        private string[] PodajNazweArgumentuSchematuDlaLinijki(DataRow drLinijka)
        {
            // iI is the next free slot of the result. At most four slots are filled, and the last
            // one is written without advancing iI.
            int iI = 0;
            string strNazwaTypu="";

            //Tablica zawierająca nazwy typów użytych dla danych zmiennych
            string[] tabNazwyTypowLinii = new string[4];

            #region LINIAWSPOLNA
                // Every line, whatever its kind, first receives the common "LINIA" block.
                tabNazwyTypowLinii[iI] = "LINIA";
                iI++;
            #endregion

            // Convert.ToBoolean throws on DBNull, so every flag column tested here must be
            // non-null. A storno row whose definition has no "STORNO" entry gets no extra block
            // here, and because of the else the change flag is not examined for it.
            if(Convert.ToBoolean(drLinijka["PSL_CzyStorno"])){
                strNazwaTypu = "STORNO";
                if (m_listTypyLiniiZdefiniowane.ContainsKey(strNazwaTypu))
                {
                    tabNazwyTypowLinii[iI] = strNazwaTypu;
                    iI++;
                }//if
            }//if
            else
                if (Convert.ToBoolean(drLinijka["PSL_CzyZmianaPozycji"]))
            {
                strNazwaTypu = "ZMIANA";
                if (m_listTypyLiniiZdefiniowane.ContainsKey(strNazwaTypu))
                {
                    tabNazwyTypowLinii[iI] = strNazwaTypu;
                    iI++;
                }//if
            }//if

            #region linia połączenia
                // The flags form one priority chain in which the first true flag wins. For
                // example, a row marked both as a set line and as a plain line gets LINIA_ZESTAW,
                // because LINIA_ZWYKLA is tested last.
                if (Convert.ToBoolean(drLinijka["PSL_LiniaPolaczeniaNaglowek"]))
                {
                    strNazwaTypu = "LINIA_POLACZENIA_NAGLOWEK";
                }//if
                else
                    if (Convert.ToBoolean(drLinijka["PSL_LiniaPolaczeniaStopka"]))
                    {
                        strNazwaTypu = "LINIA_POLACZENIA_STOPKA";
                    }//if
                    else
            #endregion
            #region if linia pizza
                if (Convert.ToBoolean(drLinijka["PSL_LiniaPizza"]))
                {
                    strNazwaTypu = "LINIA_PIZZA";
                }//if
                else
                    if (Convert.ToBoolean(drLinijka["PSL_LiniaPizzaStopka"]))
                    {
                        strNazwaTypu = "LINIA_PIZZA_STOPKA";
                    }//if
                    else
                        if (Convert.ToBoolean(drLinijka["PSL_LiniaPizzaSkladnikGlowny"]))
                        {
                            strNazwaTypu = "LINIA_PIZZA_SKLADNIK_GLOWNY";
                        }//if
                        else
                            if (Convert.ToBoolean(drLinijka["PSL_LiniaPizzaSkladnikDomyslny"]))
                            {
                                strNazwaTypu = "LINIA_PIZZA_SKLADNIK_DOMYSLNY";
                            }//if
                            else
                                if (Convert.ToBoolean(drLinijka["PSL_LiniaPizzaSkladnikUsuniety"]))
                                {
                                    strNazwaTypu = "LINIA_PIZZA_SKLADNIK_USUNIETY";
                                }//if
                                else
                                    if (Convert.ToBoolean(drLinijka["PSL_LiniaPizzaSkladnikDodany"]))
                                    {
                                        strNazwaTypu = "LINIA_PIZZA_SKLADNIK_DODANY";
                                    }//if
            #endregion
            #region WSPÓLNE
                else
                    if (Convert.ToBoolean(drLinijka["PSL_LiniaZestaw"]))
                    {
                        strNazwaTypu = "LINIA_ZESTAW";
                    }//if
                    else
                        if (Convert.ToBoolean(drLinijka["PSL_LiniaZestawStopka"]))
                        {
                            strNazwaTypu = "LINIA_ZESTAW_STOPKA";
                        }//if
                        else
                            if (Convert.ToBoolean(drLinijka["PSL_LiniaZestawSkladnikGlowny"]))
                            {
                                strNazwaTypu = "LINIA_ZESTAW_SKLADNIK_GLOWNY";
                            }//if
                            else
                                if (Convert.ToBoolean(drLinijka["PSL_LiniaZestawSkladnikDomyslny"]))
                                {
                                    strNazwaTypu = "LINIA_ZESTAW_SKLADNIK_DOMYSLNY";
                                }//if
                                else
                                    if (Convert.ToBoolean(drLinijka["PSL_LiniaZestawSkladnikUsuniety"]))
                                    {
                                        strNazwaTypu = "LINIA_ZESTAW_SKLADNIK_USUNIETY";
                                    }//if
                                    else
                                        if (Convert.ToBoolean(drLinijka["PSL_LiniaZestawSkladnikDodany"]))
                                        {
                                            strNazwaTypu = "LINIA_ZESTAW_SKLADNIK_DODANY";
                                        }//if
                                        else
                                            if (Convert.ToBoolean(drLinijka["PSL_LiniaZwykla"]))
                                            {
                                                strNazwaTypu = "LINIA_ZWYKLA";
                                            }//if
                                            else
                                            {
                                                // The chain always assigns strNazwaTypu, so a
                                                // "STORNO" or "ZMIANA" value left over from above
                                                // never reaches the suffix step.
                                                strNazwaTypu = "";
                                            }//else
                #endregion

            // Unlike "STORNO" and "ZMIANA", the specific name is stored without checking
            // m_listTypyLiniiZdefiniowane. A storno pizza main-ingredient row becomes
            // LINIA_PIZZA_SKLADNIK_GLOWNY_STORNO.
            if (strNazwaTypu.Length > 0)
            {
                //odpowiednio sprawdz
                if (Convert.ToBoolean(drLinijka["PSL_CzyStorno"]))
                {
                    strNazwaTypu += "_STORNO";
                }//if
                else
                    if (Convert.ToBoolean(drLinijka["PSL_CzyZmianaPozycji"]))
                {
                    strNazwaTypu += "_ZMIANA";
                }
                tabNazwyTypowLinii[iI] = strNazwaTypu;
                iI++;
                // The reset lets the component section below decide its own name from scratch.
                strNazwaTypu = "";
            }//if

            #region SKŁADNIKI
                // Main, default and added components also receive the generic component block,
                // while removed components (the Usuniety flags) do not. The set flags are checked
                // before the pizza flags.
                if (Convert.ToBoolean(drLinijka["PSL_LiniaZestawSkladnikGlowny"]) ||
                Convert.ToBoolean(drLinijka["PSL_LiniaZestawSkladnikDomyslny"]) ||
                Convert.ToBoolean(drLinijka["PSL_LiniaZestawSkladnikDodany"]))
                {
                    strNazwaTypu = "LINIA_ZESTAW_SKLADNIK";
                }//if
                else
                    if (Convert.ToBoolean(drLinijka["PSL_LiniaPizzaSkladnikGlowny"]) ||
                Convert.ToBoolean(drLinijka["PSL_LiniaPizzaSkladnikDomyslny"]) ||
                Convert.ToBoolean(drLinijka["PSL_LiniaPizzaSkladnikDodany"]))
                    {
                        strNazwaTypu = "LINIA_PIZZA_SKLADNIK";
                    }//if
                    else
                    {
                        strNazwaTypu = "";
                    }//else
                #endregion

            // Continuing the example, the storno pizza main-ingredient row yields {"LINIA",
            // "STORNO" if defined, "LINIA_PIZZA_SKLADNIK_GLOWNY_STORNO",
            // "LINIA_PIZZA_SKLADNIK_STORNO"}, which fills all four slots.
            if (strNazwaTypu.Length > 0)
            {
                //odpowiednio sprawdz
                if (Convert.ToBoolean(drLinijka["PSL_CzyStorno"]))
                {
                    strNazwaTypu += "_STORNO";
                }//if
                else
                    if (Convert.ToBoolean(drLinijka["PSL_CzyZmianaPozycji"]))
                {
                    strNazwaTypu += "_ZMIANA";
                }
                tabNazwyTypowLinii[iI] = strNazwaTypu;
            }//if

            // Slots that were never filled are null; the caller skips them.
            return tabNazwyTypowLinii;
        }//PodajNazweArgumentuSchematuDlaLinijki
    }//SchematZamowienia
}//PrintSpooler
