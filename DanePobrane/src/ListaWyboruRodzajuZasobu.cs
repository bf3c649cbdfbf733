/*
 * Fills a selection list of resource kinds from the loaded DanePobraneKlasa.RodzajeZasobow table,
 * filtering by location and by kind flags. Callers set the flag and location properties before
 * calling Start, because Start reads them only while filling and returns early once the list has
 * rows. When several flags are set, only the first one in the order virtual rooms, hotel rooms,
 * SPA takes effect. The control stays enabled only when at least two entries are left to choose
 * from.
 */
using Narzedzia;
using DevExpress.XtraPivotGrid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Zestawienia.DataSety;
using Kontrolki;

namespace DanePobrane
{
    public partial class ListaWyboruRodzajuZasobu : ListaWyboruBazowa
    {
        public bool CzyTylkoPokojeHotelowe { get => _czyTylkoPokojeHotelowe; set => _czyTylkoPokojeHotelowe = value; }

        public bool CzyTylkoSPA { get => _czyTylkoSPA; set => _czyTylkoSPA = value; }

        public bool CzyTylkoPokojeWirtualne { get => _czyTylkoPokojeWirtualne; set => _czyTylkoPokojeWirtualne = value; }
        /// <summary>
        /// An empty list turns the location filter off, so kinds from every location are offered.
        /// </summary>
        public List<int> TylkoDlaLokalu { get => _TylkoDlaLokalu; set => _TylkoDlaLokalu = value; }

        private bool _czyTylkoPokojeHotelowe = false;
        private bool _czyTylkoPokojeWirtualne = false;
        private bool _czyTylkoSPA = false;
        private List<int> _TylkoDlaLokalu = new List<int>();
        public ListaWyboruRodzajuZasobu()
        {
            InitializeComponent();
            Naglowek = Napisy.Napis("Rodzaje zasobów");
        }

        public void Start()
        {
            if (this.DesignMode) return;
            // Start fills the list only once, so flags or locations changed after the first fill
            // have no effect unless the rows are cleared.
            if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0) return;
            foreach (var wiersz in DanePobraneKlasa.RodzajeZasobow.ROZ_RodzajeZasobow)
            {
                // A kind with ROZ_LOKID 0 passes any location filter; for example, with the filter
                // {3}, kinds with location 3 or 0 are kept and kinds with location 5 are dropped.
                if ((_TylkoDlaLokalu.Count <= 0) || (wiersz.ROZ_LOKID == 0) || TylkoDlaLokalu.Contains(wiersz.ROZ_LOKID))
                {
                    // A kind must be both a hotel room and a virtual room to be added here.
                    if (_czyTylkoPokojeWirtualne)
                    {
                        if (wiersz.ROZ_CzyPokojWHotelu)
                        {
                            if (wiersz.ROZ_CzyPokojWirtualny)
                            {
                                dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(wiersz.ROZ_ID, wiersz.ROZ_Nazwa, false, wiersz.ROZ_LOKID);
                            }
                        }
                    }
                    else if (_czyTylkoPokojeHotelowe)
                    {
                        if (wiersz.ROZ_CzyPokojWHotelu)
                        {
                            dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(wiersz.ROZ_ID, wiersz.ROZ_Nazwa, false, wiersz.ROZ_LOKID);
                        }
                    }
                    else if (_czyTylkoSPA)
                    {
                        // In SPA mode, every kind that is not a hotel room is added.
                        if (!wiersz.ROZ_CzyPokojWHotelu)
                        {
                            dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(wiersz.ROZ_ID, wiersz.ROZ_Nazwa, false, wiersz.ROZ_LOKID);
                        }
                    }
                    else
                    {
                        dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(wiersz.ROZ_ID, wiersz.ROZ_Nazwa, false, wiersz.ROZ_LOKID);
                    }
                }
            }
            // With zero or one entry there is nothing to choose, so the control is disabled.
            this.Enabled = dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count >= 2;
            this.Refresh();
        }
    }
}
