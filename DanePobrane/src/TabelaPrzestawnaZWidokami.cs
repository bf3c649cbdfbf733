/*
 * Pivot grid that opens a drill-down dialog when a cell is double-clicked, keeps its filter-area
 * fields sorted by caption, and applies named views. PodlaczWidoki merges view definitions into an
 * internal data set. UstawWidok reads those definitions for one ID: it picks the drill-down
 * columns that the double-click handler later shows, and it moves fields into rows, columns, data
 * or filter. It can also cache a baseline layout per view ID and restore it. Visibility, enabled
 * and field-area events re-run the caption sort. Drukuj builds an A4 print preview of the grid
 * with company header and user footer.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Narzedzia;

namespace DanePobrane
{   
    /// <summary>
    /// Specjalna kontrolka służąca do tworzenia widoków OLAP
    /// </summary>
    public class TabelaPrzestawnaZWidokami : DevExpress.XtraPivotGrid.PivotGridControl
    {
        /// <summary>
        /// Parallel arrays of drill-down field names and their captions; null means double-click
        /// does nothing.
        /// </summary>
        String[] ListaKolumn;
        String[] ListaNazwKolumn;
        /// <summary>
        /// Maps a view ID to the serialized layout text captured the first time UstawWidok ran for
        /// that ID.
        /// </summary>
        private Dictionary<Int32, String> m_dicLayouts = new Dictionary<Int32,String>(); 

        /// <summary>
        /// Holds every merged view definition; its Kolumny and KolumnyDrillDown rows are matched by
        /// ID in UstawWidok.
        /// </summary>
        Zestawienia.DoZestawien.DSUstawienieOLAP Widoki = new Zestawienia.DoZestawien.DSUstawienieOLAP();

        public TabelaPrzestawnaZWidokami()
        {
            CellDoubleClick += new DevExpress.XtraPivotGrid.PivotCellEventHandler(TabelaPrzestawnaZWidokami_CellDoubleClick);
            CellClick += new DevExpress.XtraPivotGrid.PivotCellEventHandler(TabelaPrzestawnaZWidokami_CellClick);
            FieldAreaChanged += new DevExpress.XtraPivotGrid.PivotFieldEventHandler(TabelaPrzestawnaZWidokami_FieldAreaChanged);
            VisibleChanged += TabelaPrzestawnaZWidokami_VisibleChanged;
            EnabledChanged += TabelaPrzestawnaZWidokami_EnabledChanged;

            // Filter fields not in use are left off printouts.
            OptionsPrint.PrintUnusedFilterFields = false;

            // Jeżeli ustawione jest takie parametrem w programach to ustawiamy drukowanie bez kolorowania
            if (Parametry.PAR_CzyWydrukOlapBezKolorow)
            {
                // Print appearance must be switched on, or the transparent backgrounds set next
                // would not be used for printing.
                OptionsPrint.UsePrintAppearance   = true;
                AppearancePrint.FieldHeader.BackColor = Color.Transparent;
                AppearancePrint.FieldValue.BackColor  = Color.Transparent;
            }
            
        }

        void TabelaPrzestawnaZWidokami_EnabledChanged(object sender, EventArgs e)
        {
            // Sorting runs only when the grid can be seen and used, so disabling or hiding it does
            // not trigger a sort.
            if (Visible && Enabled)
            {
                PosortujKolumnyFiltrowania();
            }
        }

        void TabelaPrzestawnaZWidokami_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                PosortujKolumnyFiltrowania();
            }
        }

        void TabelaPrzestawnaZWidokami_FieldAreaChanged(object sender, DevExpress.XtraPivotGrid.PivotFieldEventArgs e)
        {
            // Moving a field between areas can change the filter-area set, so the captions are
            // re-sorted, but only while shown.
            if (Visible)
            {
                PosortujKolumnyFiltrowania();
            }
        }

        public void TabelaPrzestawnaZWidokami_CellClick(object sender, DevExpress.XtraPivotGrid.PivotCellEventArgs e)
        {
        }

        /// <summary>
        /// Metoda sortuje wszystkie kolumny filtrów po ich nagłówkach
        /// </summary>
        public void PosortujKolumnyFiltrowania()
        {
            // Collects the visible fields currently in the filter area; fields in other areas keep
            // their positions.
            List<DevExpress.XtraPivotGrid.PivotGridField> ListaPol = new List<DevExpress.XtraPivotGrid.PivotGridField>();

            if (Fields == null) return;

            foreach (DevExpress.XtraPivotGrid.PivotGridField pgf in Fields)
            {
                if (pgf.Area == DevExpress.XtraPivotGrid.PivotArea.FilterArea && pgf.Visible)
                {
                    ListaPol.Add(pgf);
                }
            }

            // With zero or one filter field there is nothing to order.
            if (ListaPol.Count < 2) return;

            DevExpress.XtraPivotGrid.PivotGridField pgfZam;

            Boolean CzyDalejPorownywac = true;

            // Bubble sort: each pass swaps neighbours whose captions are out of order, and passes
            // repeat until one pass makes no swap. For example, C, A, B becomes A, C, B and then
            // A, B, C in the first pass; a second pass finds no swap and stops.
            while (CzyDalejPorownywac)
            {
                CzyDalejPorownywac = false;

                for (int i = 0; i < ListaPol.Count - 1; i++)
                {
                    // String.CompareTo is culture-sensitive, so caption order follows the current
                    // culture's rules, not raw character codes.
                    if (ListaPol[i].Caption.CompareTo(ListaPol[i + 1].Caption) == 1)
                    {
                        pgfZam         = ListaPol[i];
                        ListaPol[i]    = ListaPol[i + 1];
                        ListaPol[i + 1] = pgfZam;

                        CzyDalejPorownywac = true;
                    }
                }
            }

            this.SuspendLayout();
            
            // Części kodu nie chcemy by zmieniał się Layout
            this.FieldAreaChanged -= new DevExpress.XtraPivotGrid.PivotFieldEventHandler(this.TabelaPrzestawnaZWidokami_FieldAreaChanged);
            // The handlers are detached so that repositioning the fields below does not fire them
            // and re-enter this sort.
            this.VisibleChanged   -= new System.EventHandler(this.TabelaPrzestawnaZWidokami_VisibleChanged);
            this.EnabledChanged   -= new System.EventHandler(this.TabelaPrzestawnaZWidokami_EnabledChanged);

            for (int i = 0; i < ListaPol.Count; i++)
            {
                // Both Index and AreaIndex are set to the sorted position, so the first filter
                // field by caption gets position 0.
                ListaPol[i].Index     = i;
                ListaPol[i].AreaIndex = i;
            }

            // The handlers are reattached right after the reindexing, so later area changes are
            // sorted again.
            this.FieldAreaChanged += new DevExpress.XtraPivotGrid.PivotFieldEventHandler(this.TabelaPrzestawnaZWidokami_FieldAreaChanged);
            this.VisibleChanged   += new System.EventHandler(this.TabelaPrzestawnaZWidokami_VisibleChanged);
            this.EnabledChanged   += new System.EventHandler(this.TabelaPrzestawnaZWidokami_EnabledChanged);

            this.ResumeLayout(); // -----------------------------------------------
        }

        /// <summary>
        /// Metoda ustawia dodatkowe listy kolumn, które trzeba uwzględnić
        /// </summary>
        /// <param name="sListaKolumn">Lista kolumn</param>
        /// <param name="sListaNazwaKolumn">Lista nazw kolumn</param>
        public void UstawKolumny(String sListaKolumn, String sListaNazwaKolumn)
        {
            // Only the caption string is checked; a blank caption string clears both lists even if
            // field names were given.
            if(sListaNazwaKolumn.Trim().Length == 0)
            {
                ListaKolumn    = null;
                ListaNazwKolumn = null;

                return;
            }

            // Both strings are split on '|', so "A|B" and "Kol A|Kol B" give two fields with
            // matching captions by position.
            ListaKolumn     = sListaKolumn.Split('|');
            ListaNazwKolumn = sListaNazwaKolumn.Split('|');
        }

        private void TabelaPrzestawnaZWidokami_CellDoubleClick(object sender, DevExpress.XtraPivotGrid.PivotCellEventArgs e)
        {           
            // Without drill-down columns, set by UstawKolumny or UstawWidok, double-click does
            // nothing.
            if (ListaKolumn == null) return;
            
            FrmDaneZaglebione fdg = new FrmDaneZaglebione();
            // CreateDrillDownDataSource gives the source records behind the clicked cell; Pokaz
            // shows them modally and returns only after the dialog closes, so disposing right
            // after is in order.
            fdg.Pokaz(e.CreateDrillDownDataSource(),ListaKolumn,ListaNazwKolumn);
            fdg.Dispose();
        }

        /// <summary>
        /// Metoda umożliwia dołączanie widoków do tabeli przestawnej dzięki temu można mieć listę widoków
        /// </summary>
        /// <param name="pWidoki"></param>
        public void PodlaczWidoki(Zestawienia.DoZestawien.DSUstawienieOLAP pWidoki)
        {
            // Merging adds the given rows to the internal set, so several calls can build up a
            // list of views.
            Widoki.Merge(pWidoki);            
        }

        
        /// <summary>
        /// Metoda zwraca nazwę pola danego oraz nazwę pola wiersza i likony
        /// </summary>
        public Kontrolki.DaneOpisOLAP NazwaPolDanych()
        {
            // Each target stays at its DaneOpisOLAP default when no field occupies that area
            // position.
            Kontrolki.DaneOpisOLAP Odpowiedz = new Kontrolki.DaneOpisOLAP();

            foreach (DevExpress.XtraPivotGrid.PivotGridField pgf in this.Fields )
            {
                // Position 0 of the data area is reported, plus row position 0 and column
                // positions 0 and 1; if several fields share a matching position, the last one
                // looped over wins.
                if(pgf.Area == DevExpress.XtraPivotGrid.PivotArea.DataArea && pgf.AreaIndex == 0)
                {
                    Odpowiedz.NazwaDanych = pgf.FieldName;                    
                }

                if (pgf.Area == DevExpress.XtraPivotGrid.PivotArea.RowArea && pgf.AreaIndex == 0)
                {
                    Odpowiedz.NazwaWiersza = pgf.FieldName;                    
                }

                if (pgf.Area == DevExpress.XtraPivotGrid.PivotArea.ColumnArea && pgf.AreaIndex == 0)
                {
                    Odpowiedz.NazwaKolumny1 = pgf.FieldName;                    
                }

                if (pgf.Area == DevExpress.XtraPivotGrid.PivotArea.ColumnArea && pgf.AreaIndex == 1)
                {
                    Odpowiedz.NazwaKolumny2 = pgf.FieldName;
                }

            }        

            return Odpowiedz;
        }


        /// <summary>
        /// Metoda ustawia zadany widok z poziomu danego
        /// </summary>
        /// <param name="IDWidoku"></param>
        public void UstawWidok(Int32 IDWidoku)
        {
            // Layout caching is skipped entirely while the "NieUzupelniajProfili" semaphore has a
            // non-empty value.
            if (Semafory._WartoscSemafora("NieUzupelniajProfili").Length == 0)
            {
                // A view seen before has its stored layout restored first, so the field moves
                // below always start from the same baseline.
                if (m_dicLayouts.ContainsKey(IDWidoku))
                {
                    String LayoutTekst = m_dicLayouts[IDWidoku];

                    using (MemoryStream ms = new MemoryStream())
                    {
                        using(StreamWriter sw = new StreamWriter(ms))
                        {
                            sw.Write(LayoutTekst);
                            sw.Flush();

                            ms.Position = 0;

                            try
                            {
                                // If restoring throws, the current layout stays and the method
                                // carries on applying the view.
                                this.RestoreLayoutFromStream(ms, DevExpress.Utils.OptionsLayoutBase.FullLayout);
                            }
                            catch (Exception)
                            {

                            }

                        }
                    }
                }
                else
                {
                    String LayoutTekst = String.Empty;

                    using(MemoryStream ms = new MemoryStream())
                    {
                        // On the first call for this ID the current full layout is saved as text
                        // and stored as that view's baseline.
                        this.SaveLayoutToStream(ms, DevExpress.Utils.OptionsLayoutBase.FullLayout);
                        ms.Position = 0;

                        using(StreamReader sr = new StreamReader(ms))
                        {
                            LayoutTekst = sr.ReadToEnd();
                        }
                    }

                    m_dicLayouts.Add(IDWidoku,LayoutTekst);
                }
            }
                

            // A first pass counts the drill-down rows for this view so the two arrays can be sized
            // exactly; a second pass fills them in table order. For example, two rows with ID 5
            // give arrays of length 2.
            Int32 IleDrillDown = 0;
            foreach(Zestawienia.DoZestawien.DSUstawienieOLAP.KolumnyDrillDownRow kd in Widoki.KolumnyDrillDown.Rows)
            {
                if(kd.ID == IDWidoku)
                {
                    IleDrillDown++;
                }
            }

            // A view with no drill-down rows turns off double-click drill-down.
            if(IleDrillDown == 0)
            {
                ListaKolumn     = null;
                ListaNazwKolumn = null;
            }
            else
            {
                ListaKolumn     = new String[IleDrillDown];
                ListaNazwKolumn = new String[IleDrillDown];

                IleDrillDown = 0;
                foreach (Zestawienia.DoZestawien.DSUstawienieOLAP.KolumnyDrillDownRow kd in Widoki.KolumnyDrillDown.Rows)
                {
                    if (kd.ID == IDWidoku)
                    {
                        ListaKolumn[IleDrillDown]     = kd.NazwaPola;
                        ListaNazwKolumn[IleDrillDown] = kd.OpisKolumny;
                        IleDrillDown++;
                    }
                }
            }

            // Every field outside the filter area is a candidate to be hidden; fields named by the
            // view are taken off this list as they are placed.
            List<DevExpress.XtraPivotGrid.PivotGridField> ListaUkrywania = new List<DevExpress.XtraPivotGrid.PivotGridField>();
            foreach (DevExpress.XtraPivotGrid.PivotGridField pgf in Fields)
            {
                if (pgf.Area != DevExpress.XtraPivotGrid.PivotArea.FilterArea)
                {
                    ListaUkrywania.Add(pgf); 
                }
            }

            DevExpress.XtraPivotGrid.PivotGridField pgfNowe;
            foreach (Zestawienia.DoZestawien.DSUstawienieOLAP.KolumnyRow uk in Widoki.Kolumny.Rows)
            {
                if (uk.ID == IDWidoku)
                {
                    // A column name with no matching field is skipped.
                    pgfNowe = (DevExpress.XtraPivotGrid.PivotGridField)Fields.GetFieldByName(uk.NazwaKolumny);

                    if (pgfNowe != null)
                    {
                        if (ListaUkrywania.Contains(pgfNowe))
                        {
                            ListaUkrywania.Remove(pgfNowe);
                        }

                        // Polozenie codes: 0 row, 1 column, 2 filter, 3 data; any other value also
                        // goes to the filter area.
                        switch (uk.Polozenie)
                        {
                            case 0:
                                {
                                    pgfNowe.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
                                    break;
                                }
                            case 1:
                                {
                                    pgfNowe.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
                                    break;
                                }
                            case 2:
                                {
                                    pgfNowe.Area = DevExpress.XtraPivotGrid.PivotArea.FilterArea;
                                    break;
                                }
                            case 3:
                                {
                                    pgfNowe.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
                                    break;
                                }
                            default:
                                {
                                    pgfNowe.Area = DevExpress.XtraPivotGrid.PivotArea.FilterArea;
                                    break;
                                }
                        }


                        // The position is set only when it differs from the field's current index
                        // in its area.
                        if (pgfNowe.AreaIndex != uk.Indeks)
                        {
                            pgfNowe.SetAreaPosition(pgfNowe.Area, uk.Indeks);
                        }
                    }
                }
            }

            // Fields that were outside the filter area and are not named by the view are sent to
            // the filter area, so only the view's fields stay in rows, columns and data.
            foreach (DevExpress.XtraPivotGrid.PivotGridField pgf in ListaUkrywania)
            {
                if (pgf.Area != DevExpress.XtraPivotGrid.PivotArea.FilterArea)
                {
                    pgf.Area = DevExpress.XtraPivotGrid.PivotArea.FilterArea;
                }
            }

            // Every row and column group ends up collapsed once a view is applied.
            CollapseAll();
        }


        /// <summary>
        /// Metoda generuje staandardowy wydruk
        /// </summary>
        /// <param name="CzyLandscape"></param>
        public void Drukuj(bool CzyLandscape, String TrescNaglowka)
        {
            // The three entries fill the header's sections: the two company-name lines, the given
            // heading, and the invoice place with the current time as yyyy.MM.dd HH:mm.
            Drukuj(CzyLandscape, new String[] { Parametry.FirmaNazwa1 + Environment.NewLine + Parametry.FirmaNazwa2,
                                                TrescNaglowka,                                                
                                                Parametry.MiejsceWystawianiaFaktur + "\r\n" + DateTime.Now.ToString("yyyy.MM.dd HH:mm") }); ;
        }

        /// <summary>
        /// Metoda generuje staandardowy wydruk
        /// </summary>
        /// <param name="CzyLandscape"></param>
        public void Drukuj(bool CzyLandscape, String[] TrescNaglowka)
        {
            DevExpress.XtraPrinting.PrintableComponentLink pcl = new DevExpress.XtraPrinting.PrintableComponentLink();
            pcl.PrintingSystem = new DevExpress.XtraPrinting.PrintingSystem();

            DevExpress.XtraPrinting.PageHeaderFooter phf = pcl.PageHeaderFooter as DevExpress.XtraPrinting.PageHeaderFooter;
            // The header is cleared first, so a null or empty array prints no header at all.
            phf.Header.Content.Clear();

            if (TrescNaglowka != null && TrescNaglowka.Length > 0)
            {
                phf.Header.Content.AddRange(TrescNaglowka);
                phf.Header.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Center;
            }
            
            // Footer text: the company NIP, the logged-in user's name, the program version, and a
            // localized string from the DevExpress preview localizer.
            String pkt1 = Narzedzia.Napisy.Napis("NIP") + " " + Narzedzia.Parametry.FirmaNIP + "  " + Narzedzia.Napisy.Napis("opr.") + " " + ZalogowanyUzytkownik.Imie + " " +  ZalogowanyUzytkownik.Nazwisko;
            String pkt2 = "S4H ver." + Narzedzia.DaneStale.WersjaProgramu;
            String pkt3 = DevExpress.XtraPrinting.Localization.PreviewLocalizer.Active.GetLocalizedString(DevExpress.XtraPrinting.Localization.PreviewStringId.PageForwardB);

            phf.Footer.Content.AddRange(new String[] { pkt1, pkt2, pkt3 }); 

            // The custom size is zeroed so the A4 paper kind set below decides the page size.
            pcl.CustomPaperSize = new Size(0, 0);
            pcl.Landscape = CzyLandscape;
            pcl.PaperKind = System.Drawing.Printing.PaperKind.A4;
            pcl.Margins.Bottom = 50;
            pcl.Margins.Top    = 50;
            pcl.Margins.Left   = 35;
            pcl.Margins.Right  = 1;
            // Smart splitting lets the grid break across pages vertically at suitable points
            // rather than anywhere.
            pcl.VerticalContentSplitting = DevExpress.XtraPrinting.VerticalContentSplitting.Smart;
            pcl.Component = this;

            // Opens an interactive preview; printing itself happens from that preview.
            pcl.ShowPreview(DevExpress.LookAndFeel.UserLookAndFeel.Default);
        }
    }
}
