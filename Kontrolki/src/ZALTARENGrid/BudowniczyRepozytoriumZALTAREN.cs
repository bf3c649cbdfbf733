/*
 * Builds DevExpress grid-lookup editors (repository items) for grid cells, together with the popup
 * grid views those editors show. Most public BudujRepozytorium methods follow the same four steps:
 * ask BudowniczyRepozytorium for a base editor with a name, a display field and a key field;
 * attach a popup view from a matching BudujWidok method; bind the given data source; set a minimum
 * popup size. The view methods start from a base view from BudowniczyRepozytorium and fill it with
 * columns from BudowniczyKolumn and BudowniczyKolumnZALTAREN. The class has no fields, so its
 * calls share no state and can run in any order. Two handlers add behaviour: one sets a
 * GridLookUpEditLista to 0 when its second button is pressed, and one shows a zero content as
 * "Domyślna" in the Zawartosc popup.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Kontrolki.ZALTARENGrid.Enumeratory;

namespace Kontrolki.ZALTARENGrid
{
    /// <summary>
    /// A static class with no fields. Every builder depends only on its arguments and on the helper
    /// builders it calls, so a maintainer can change one lookup without affecting the others,
    /// except where two builders share a view method.
    /// </summary>
    public static class BudowniczyRepozytoriumZALTAREN 
    {
        /// <summary>
        /// Public so that callers can subscribe it to editors they create; no builder in this class
        /// subscribes it. Only the button at index 1 in the editor's Buttons collection (the second
        /// button) has an effect. A press on any other button leaves the editor as it was.
        /// </summary>
        public static void HandlerRepositoryDeleteItemButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) 
        { 
            if (e.Button.Index == 1)
            {
                // The sender must be a GridLookUpEditLista. For a plain GridLookUpEdit or any
                // other control the cast gives null, and the method returns without changing
                // anything.
                GridLookUpEditLista cb = sender as GridLookUpEditLista;
                if (cb == null) return;

                // Assigns a boxed integer 0 rather than null, so the bound key field receives 0
                // instead of being emptied. If the source has a row keyed 0, that is the row the
                // editor then matches.
                cb.EditValue = 0;
            }
        }

        /// <summary>
        /// Subscribed only by BudujRepozytoriumZawartosc, to that editor's popup view. It changes
        /// only the text drawn in the popup's Zawartosc column. The cell value stays a number, so
        /// the value the lookup returns on selection is unchanged.
        /// </summary>
        private static void HandlerViewCustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            // Views of any other type are ignored. The view built by
            // BudujWidokRepozytoriumZawartosci is a GridViewLista, so the cast succeeds for the
            // one view this handler is attached to.
            GridViewLista view = sender as GridViewLista;
            if (view == null) return;

            // The column is matched by its field name, so a view without a Zawartosc field never
            // matches. Equals(0m) compares decimals only: a boxed 0m or 0.000m matches, but a
            // boxed int 0 or double 0.0 does not, because Decimal.Equals(object) is false for any
            // non-decimal. Example: a value of 0.000m shows "Domyślna", a value of 0.5m keeps its
            // normal text, and a null value is stopped by the check just before.
            if (view.Columns["Zawartosc"] == e.Column && e.Value != null && e.Value.Equals(0m))
            {
                e.DisplayText = "Domyślna";
            }
        }

        /// <summary>
        /// Buduje repozytorium artykułów.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumArtykuly(BindingSource zrodloCech, bool CzyOpcjonalna)
        {
            // The optional flag is passed straight through from CzyOpcjonalna. VART_Nazwa becomes
            // the display field and VART_ARTID the key, while the popup lists VART_Nr, VART_Skrot
            // and VART_Nazwa. The bound source must therefore expose all four of these fields.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repozytoriumArtykuly", "VART_Nazwa", "VART_ARTID", CzyOpcjonalna);
            rep.View = BudujWidokRepozytoriumArtykuly();
            rep.DataSource = zrodloCech;
            // A minimum popup size of 400 by 300 pixels. The user can enlarge the popup but cannot
            // shrink it below this size.
            rep.PopupFormMinSize = new Size(400, 300);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium cech artykułów.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumArtykulyCechy(BindingSource zrodloCech)
        {
            // Calls BudowniczyRepozytorium.BudujRepozytoriumPodstawowe without the optional flag,
            // so that call's default applies. The popup shows number, short name and name, plus
            // the ARC_CzyKalkulowac check column.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repozytoriumArtykulyCechy", "ARC_Nazwa", "ARC_ID");
            rep.View = BudujWidokRepozytoriumArtykulyCechy();
            rep.DataSource = zrodloCech;
            rep.PopupFormMinSize = new Size(250, 150);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium typów kodów kreskowych.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumArtykulyKodyKreskoweTypy(BindingSource zrodloTypowKodowKreskowych)
        {
            // AKT_Nazwa is the text shown in the cell and AKT_ID is the key. The popup lists only
            // AKT_Skrot and AKT_Nazwa, so the key itself never appears in the popup.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryTypowKodowKreskowych", "AKT_Nazwa", "AKT_ID");
            rep.View = BudujWidokRepozytoriumTypowKodowKreskowych();
            rep.DataSource = zrodloTypowKodowKreskowych;
            rep.PopupFormMinSize = new Size(250, 150);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium cech magazynowych.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumCechMagazynowych(BindingSource zrodlo)
        {
            // CECHA is passed as both the display field and the key field. The value stored in the
            // cell is therefore the same text the user sees. Two source rows with the same CECHA
            // cannot be told apart by value.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryCechMagazynowych", "CECHA", "CECHA");
            rep.View = BudujWidokRepozytoriumCechMagazynowych();
            rep.DataSource = zrodlo;
            rep.PopupFormMinSize = new Size(250, 150);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium dokumentów które zostały wystawione i należne nam pieniądze.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumDokumentNaleznosci(BindingSource zrodlo)
        {
            // Numer serves as both display field and key, so the edited cell holds the document
            // number itself rather than a numeric id. The popup adds the document type, the
            // document amount and the amount paid as further columns.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryDokumenty", "Numer", "Numer");
            rep.View = BudujWidokDokumentNaleznosci();
            rep.DataSource = zrodlo;
            rep.PopupFormMinSize = new Size(400, 200);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium formPłatności.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumFormPlatnosci(BindingSource zrodloFormyPlatnosci)
        {
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryFormyPlatnosci", "FPL_Nazwa", "FPL_ID");
            rep.View = BudujWidokFormyPlatnosci();
            // Sets ValueMember and DisplayMember to the same FPL_ID and FPL_Nazwa names that were
            // handed to the base builder. After this call these properties hold those names,
            // whatever the base builder set.
            rep.ValueMember = "FPL_ID";
            rep.DisplayMember = "FPL_Nazwa";
            rep.DataSource = zrodloFormyPlatnosci;
            rep.PopupFormMinSize = new Size(200, 100);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium formPłatności.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumFormPlatnosciDlaSCK(BindingSource zrodloFormyPlatnosci)
        {
            // Produces the same configuration as BudujRepozytoriumFormPlatnosci: the same editor
            // name, view, fields and popup size. A change that should reach both payment-form
            // lookups has to be made in both methods.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryFormyPlatnosci", "FPL_Nazwa", "FPL_ID");
            rep.View = BudujWidokFormyPlatnosci();
            rep.ValueMember = "FPL_ID";
            rep.DisplayMember = "FPL_Nazwa";
            rep.DataSource = zrodloFormyPlatnosci;
            rep.PopupFormMinSize = new Size(200, 100);

            return rep;
        }

        /// <summary>
        /// Buduje repositorySCZ.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumSCZ(BindingSource zrodloSCZ)
        {
            // BudujWidokSCZ shows the same two fields bound here, ID and OpisPola, so the popup
            // lists each key beside its description. Any source given to this builder must expose
            // both fields.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositorySCZ", "OpisPola", "ID");
            rep.View = BudujWidokSCZ();
            rep.ValueMember = "ID";
            rep.DisplayMember = "OpisPola";
            rep.DataSource = zrodloSCZ;
            rep.PopupFormMinSize = new Size(200, 100);

            return rep;
        }
        
        /// <summary>
        /// Buduje repositoryTypWartosciKsiegowych.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumTypWartosciKsiegowych(BindingSource zrodloTypWartosciKsiegowych)
        {
            // Follows the same steps as BudujRepozytoriumSCZ, with its own editor name and view.
            // Both builders bind ID and OpisPola, so the same source shape fits either one.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryTypWartosciKsiegowych", "OpisPola", "ID");
            rep.View = BudujWidokTypWartosciKsiegowych();
            rep.ValueMember = "ID";
            rep.DisplayMember = "OpisPola";
            rep.DataSource = zrodloTypWartosciKsiegowych;
            rep.PopupFormMinSize = new Size(200, 100);

            return rep;
        }


        /// <summary>
        /// Buduje repozytorium formRabatowania.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumFormRabatowania(object zrodloDanychTowary, string valueMemberZrodladanych)
        {
            // The key field is chosen by the caller, while FRB_Nazwa is fixed as the display text.
            // The source is typed object, so a DataTable, a BindingSource or a list can be passed,
            // as long as it exposes FRB_Nazwa, FRB_Skrot and the named key field. The trailing
            // true is passed to the base builder unconditionally.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryFormyRabatowania", "FRB_Nazwa", valueMemberZrodladanych, true);
            rep.View = BudujWidokFormRabatowania();
            rep.DataSource = zrodloDanychTowary;
            rep.PopupFormMinSize = new Size(400, 300);

            return rep;
        }

        /// <summary>
        /// Buduje repositoryGrupyZywionych.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumGrupZywionych(BindingSource zrodloGrupZywionych)
        {
            // The return type is RepositoryItem, so a caller that needs View, DataSource or the
            // popup size must cast the result back to the grid-lookup type. ZGZ_Nazwa is the text
            // and ZGZ_ID the key.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryGrupyZywionych", "ZGZ_Nazwa", "ZGZ_ID");
            rep.View = BudujWidokGrupZywionych();
            rep.DataSource = zrodloGrupZywionych;
            rep.PopupFormMinSize = new Size(400, 300);

            return rep;
        }

        /// <summary>
        /// Buduje repositoryGrupyOperatorow.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumGrupOperatorow(BindingSource zrodloGrupOperatorow)
        {
            // Same steps as BudujRepozytoriumGrupZywionych, with OPG_ fields in place of ZGZ_
            // fields. This includes the 400 by 300 minimum popup and the RepositoryItem return
            // type.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryGrupyOperatorow", "OPG_Nazwa", "OPG_ID");
            rep.View = BudujWidokGrupOperatorow();
            rep.DataSource = zrodloGrupOperatorow;
            rep.PopupFormMinSize = new Size(400, 300);

            return rep;
        }

        /// <summary>
        /// Buduje repositoryRodzajowWyswietlania.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumRodzajowWyswietlania(BindingSource zrodloRodzajowWyswietlania)
        {
            // Nazwa is the text and ID the key. The popup view shows an ID column in front of
            // Nazwa, so the user can see the key that will be stored.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryRodzajeWyswietlania", "Nazwa", "ID");
            rep.View = BudujWidokRepozytoriumRodzajowWyswietlania();
            rep.DataSource = zrodloRodzajowWyswietlania;
            rep.PopupFormMinSize = new Size(400, 300);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium jednostki miary magazynowej.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumJednostekMiar(object source, string displayName, string valueMember)
        {
            // The display and key field names come from the caller. They go to the base builder
            // and are then set again as DisplayMember and ValueMember. The popup columns stay
            // fixed to JEM_ID, JEM_Nazwa and JEM_Opis, whatever names are passed.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryJednostkiMiary", displayName, valueMember);
            rep.View = BudujWidokJednostekMiarMagazynowych();
            rep.ValueMember = valueMember;
            rep.DisplayMember = displayName;
            // Unlike most builders in this class, this one sets no PopupFormMinSize, so the popup
            // keeps the size settings left by the base builder.
            rep.DataSource = source;

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium walut.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumWaluty(object source, string displayName, string valueMember)
        {
            // Works like BudujRepozytoriumJednostekMiar: the caller chooses the display and key
            // fields, the popup is fixed to WAL_ID, WAL_Nazwa and WAL_Skrot, and no popup size is
            // set.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryWaluty", displayName, valueMember);
            rep.View = BudujWidokWaluty();
            rep.ValueMember = valueMember;
            rep.DisplayMember = displayName;
            rep.DataSource = source;

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium Stanowisk Produkcyjnych.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumStanowiskProdukcyjnych(BindingSource zrodloKategorii)
        {
            // Always passes true as the optional flag, whereas BudujRepozytoriumKategorii takes
            // the flag from its caller. STP_Nazwa is the text and STP_ID the key, with a minimum
            // popup of 500 by 300.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryStanowiskaProdukcyjne", "STP_Nazwa", "STP_ID", true);
            rep.View = BudujWidokRepozytoriumStanowiskProdukcyjnych();
            rep.DataSource = zrodloKategorii;
            rep.PopupFormMinSize = new Size(500, 300);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium Kategorii.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumKategorii(BindingSource zrodloKategorii, bool opcjonalna)
        {
            // opcjonalna goes straight to the base builder. The popup lists number, short name and
            // name, followed by the short names of the parent category and of the group, at a
            // minimum size of 500 by 300.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryKategorie", "KAT_Nazwa", "KAT_ID", opcjonalna);
            rep.View = BudujWidokRepozytoriumKategorii();
            rep.DataSource = zrodloKategorii;
            rep.PopupFormMinSize = new Size(500, 300);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium Bramek.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumBramki(BindingSource zrodloBramki, bool opcjonalna)
        {
            // Builds the gate lookup over BRA_Nazwa and BRA_ID. The popup shows the number and
            // name columns, and the caller decides the optional flag.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryBramka", "BRA_Nazwa", "BRA_ID", opcjonalna);
            rep.View = BudujWidokRepozytoriumBramki();
            rep.DataSource = zrodloBramki;
            rep.PopupFormMinSize = new Size(500, 300);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium Pństw.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumPanstwa(BindingSource zrodlo, bool opcjonalna)
        {
            // A single-column popup over PAN_Nazwa, with PAN_ID as the stored key. The key
            // therefore never appears in the popup.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryPanstwo", "PAN_Nazwa", "PAN_ID", opcjonalna);
            rep.View = BudujWidokRepozytoriumPanstwa();
            rep.DataSource = zrodlo;
            rep.PopupFormMinSize = new Size(500, 300);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium języków.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumJezyki(BindingSource zrodlo, bool opcjonalna)
        {
            // Same steps as BudujRepozytoriumPanstwa, over JEZ_Nazwa and JEZ_ID.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryJezyki", "JEZ_Nazwa", "JEZ_ID", opcjonalna);
            rep.View = BudujWidokRepozytoriumJezyki();
            rep.DataSource = zrodlo;
            rep.PopupFormMinSize = new Size(500, 300);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium cech.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumCechy(BindingSource zrodloCechy, bool opcjonalna)
        {
            // KOC_Nazwa is both the single popup column and the display text, and KOC_ID is the
            // key stored in the cell.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryCechy", "KOC_Nazwa", "KOC_ID", opcjonalna);
            rep.View = BudujWidokRepozytoriumCechy();
            rep.DataSource = zrodloCechy;
            rep.PopupFormMinSize = new Size(500, 300);

            return rep;
        }
        
        /// <summary>
        /// Buduje repozytorium kontrahenci.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumKontrahenciLista(BindingSource zrodloKontrahenciLista, bool opcjonalna)
        {
            // The cell shows KON_OpisDoWyszukiwania, a field that is not among the popup's
            // columns, so the source must provide it in addition to the five columns shown. The
            // minimum width of 600 is the widest among the non-goods lookups in this class.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryKontrahenciLista", "KON_OpisDoWyszukiwania", "KON_ID", opcjonalna);
            rep.View = BudujWidokRepozytoriumKontrahenciLista();
            rep.DataSource = zrodloKontrahenciLista;
            rep.PopupFormMinSize = new Size(600, 300);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium lokali.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumLokale(BindingSource zrodloLokale, bool opcjonalna)
        {
            // LOK_Nazwa is the text and LOK_ID the key. The popup shows the short name and name at
            // a minimum of 400 by 200.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repozytoriumLokale", "LOK_Nazwa", "LOK_ID", opcjonalna);
            rep.View = BudujWidokRepozytoriumLokale();
            rep.DataSource = zrodloLokale;
            rep.PopupFormMinSize = new Size(400, 200);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium pomieszczeń.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumPomieszczenie(BindingSource zrodloPomieszczenie, bool opcjonalna)
        {
            // A single-column popup over POD_Nazwa, with POD_ID as the key and the same 400 by 200
            // minimum as the premises lookup.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repozytoriumPomieszczenie", "POD_Nazwa", "POD_ID", opcjonalna);
            rep.View = BudujWidokRepozytoriumPomieszczenie();
            rep.DataSource = zrodloPomieszczenie;
            rep.PopupFormMinSize = new Size(400, 200);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium datasetu.
        /// </summary>
        /// <param name="T">Źródło danych</param>
        public static RepositoryItemGridLookUpEdit BudujRepozytoriumDataseta(DataTable T, String NazwaPolaWartosci, String NazwaPolaNazwy)
        {
            // The argument order swaps here. The method receives the key field first and the name
            // field second, but hands them to the base builder name first, which matches every
            // other call in this class. The same name field becomes the popup's only column, so
            // the key field of the table is never shown.
            RepositoryItemGridLookUpEdit rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("RepozytoriumDataSeta", NazwaPolaNazwy, NazwaPolaWartosci, false);
            rep.View = BudujWidokRepozytoriumDataSeta(NazwaPolaNazwy);
            rep.DataSource = T;
            rep.PopupFormMinSize = new Size(420, 220);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium magazynów.
        /// </summary>
        public static RepositoryItemGridLookUpEdit BudujRepozytoriumMagazynow(BindingSource zrodloMagazynow, bool bOpcjonalna)
        {
            // The local variable and the return type are the base DevExpress
            // RepositoryItemGridLookUpEdit. Only that type's members are reachable on the result
            // without a cast.
            RepositoryItemGridLookUpEdit rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryMagazyny", "MAG_Nazwa", "MAG_ID", bOpcjonalna);
            rep.View = BudujWidokRepozytoriumMagazynow();
            rep.DataSource = zrodloMagazynow;
            rep.PopupFormMinSize = new Size(420, 220);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium stanowisk komputerowych.
        /// </summary>
        public static RepositoryItemGridLookUpEdit BudujRepozytoriumStanowiskKomputerowych(BindingSource zrodloMagazynow, bool bOpcjonalna)
        {
            // Reuses the editor name repositoryMagazyny from BudujRepozytoriumMagazynow. Only the
            // fields and the view differ: this popup shows just STA_Nazwa.
            RepositoryItemGridLookUpEdit rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryMagazyny", "STA_Nazwa", "STA_ID", bOpcjonalna);
            rep.View = BudujWidokRepozytoriumStanowiskKomputerowych();
            rep.DataSource = zrodloMagazynow;
            rep.PopupFormMinSize = new Size(420, 220);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium cenników.
        /// </summary>
        public static RepositoryItemGridLookUpEdit BudujRepozytoriumCennikow(BindingSource zrodloMagazynow, bool bOpcjonalna)
        {
            // Has the same shape as the warehouse lookup: number, short name and name columns over
            // CEN_ fields, at a minimum popup of 420 by 220.
            RepositoryItemGridLookUpEdit rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryCenniki", "CEN_Nazwa", "CEN_ID", bOpcjonalna);
            rep.View = BudujWidokRepozytoriumCennikow();
            rep.DataSource = zrodloMagazynow;
            rep.PopupFormMinSize = new Size(420, 220);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium mocUprawnien.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumMocUprawnien(BindingSource zrodlo)
        {
            // No PopupFormMinSize is set, so the popup size comes from the base builder. OMU_Nazwa
            // is the text and the only popup column, and OMU_ID is the key.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryMocUprawnien", "OMU_Nazwa", "OMU_ID");
            rep.View = BudujWidokRepozytoriumMocUprawnien();
            rep.DataSource = zrodlo;

            return rep;
        }

        /// <summary>
        /// Buduje repozytoryjum operacji nierozchodowanych.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumOperacjiNierozchodowanych(BindingSource zrodloNierozchodowanych)
        {
            // OperacjaId is the key and Nazwa the text. The popup places an ID column before the
            // name.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryOperacje", "Nazwa", "OperacjaId");
            rep.View = BudujWidokRepozytoriumOperacjiNierozchodowanych();
            rep.DataSource = zrodloNierozchodowanych;
            rep.PopupFormMinSize = new Size(400, 300);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium posiłków.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumPosilkow(BindingSource zrodloDanychPosilkow)
        {
            // Delegates with false for the null flag, so this overload behaves exactly like the
            // two-argument one called with false.
            return BudujRepozytoriumPosilkow(zrodloDanychPosilkow, false);
        }

        /// <summary>
        /// Buduje repozytorium posiłków.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumPosilkow(BindingSource zrodloDanychPosilkow, bool bCzyDozolonyNull)
        {
            // bCzyDozolonyNull is passed in the same position that the other builders use for
            // their optional flag. POS_Nazwa is the text and POS_ID the key.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryPosilkow", "POS_Nazwa", "POS_ID", bCzyDozolonyNull);
            rep.View = BudujWidokuRepozytoriumPosilkow();
            rep.DataSource = zrodloDanychPosilkow;
            rep.PopupFormMinSize = new Size(350, 200);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium operatorów.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumOperatorow(BindingSource operatorSource)
        {
            // The cell shows the operator by OPR_Nazwisko alone, so two operators with the same
            // surname look alike in the cell. The popup adds first name and ID so the user can
            // tell them apart before choosing.
            RepositoryItemGridLookUpEdit rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryPracownicy", "OPR_Nazwisko", "OPR_ID");
            rep.View = BudujWidokRepozytoriumPracownicy();
            rep.DataSource = operatorSource;
            rep.PopupFormMinSize = new Size(300, 150);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium receptur.
        /// </summary>
        public static RepositoryItemGridLookUpEdit BudujRepozytoriumReceptur(BindingSource zrodlo, bool bOpcjonalna)
        {
            // Shows the short name, name, description and the REN_CzyDomyslna check column, with
            // REN_ID as the key.
            RepositoryItemGridLookUpEdit rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryReceptury", "REN_Nazwa", "REN_ID", bOpcjonalna);
            rep.View = BudujWidokRepozytoriumReceptur();
            rep.DataSource = zrodlo;
            rep.PopupFormMinSize = new Size(420, 220);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium receptur.
        /// </summary>
        public static RepositoryItemGridLookUpEdit BudujRepozytoriumRecepturWszystkich(BindingSource zrodlo, bool bOpcjonalna)
        {
            // Differs from BudujRepozytoriumReceptur only in its view, which shows just REN_Nazwa
            // without short name, description or default flag. Both builders use the editor name
            // repositoryReceptury.
            RepositoryItemGridLookUpEdit rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryReceptury", "REN_Nazwa", "REN_ID", bOpcjonalna);
            rep.View = BudujWidokRepozytoriumRecepturWszystkich();
            rep.DataSource = zrodlo;
            rep.PopupFormMinSize = new Size(420, 220);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium recepturLinijki.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumRecepturyLinijki(BindingSource zrodlo, bool bOpcjonalna)
        {
            // Kod is the display field, yet the popup lists ART_Nr, ART_Skrot, ART_Nazwa,
            // JEM_Nazwa and REL_IloscJMZ rather than Kod. The source therefore needs Kod and
            // REL_ID as well as the columns shown.
            RepositoryItemGridLookUpEdit rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryRecepturyLinijki", "Kod", "REL_ID", bOpcjonalna);
            rep.View = BudujWidokRepozytoriumRecepturyLinijki();
            rep.DataSource = zrodlo;
            rep.PopupFormMinSize = new Size(500, 400);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium stanowisk.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumStanowiska(BindingSource zrodloStanowiska)
        {
            // IDStanowiskaPracy is the key and Nazwa the text. The ValueMember and DisplayMember
            // assignments below set the same two names again after the base builder has run.
            RepositoryItemGridLookUpEdit rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryStanowiska", "Nazwa", "IDStanowiskaPracy");
            rep.View = BudujWidokRepozytoriumStanowiska();
            rep.ValueMember = "IDStanowiskaPracy";
            rep.DisplayMember = "Nazwa";
            rep.DataSource = zrodloStanowiska;
            rep.PopupFormMinSize = new Size(200, 50);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium towarów.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumTowarowMagazyn(BindingSource zrodloDanychTowarow, bool CzyDodatkoweKolumny)
        {
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryTowar", "VARM_Nazwa", "VARM_ARTID");

            // Both names start empty. With CzyDodatkoweKolumny false they stay empty, and
            // BudujWidokRepozytoriumTowarow then leaves out the short-name and barcode columns,
            // keeping the hidden PLU, number, name and category. With true, VARM_Skrot and
            // VARM_EAN are added.
            String SkrotNazwaKolumnySkrotow = string.Empty;
            String SkrotNazwaKolumnyEAN = string.Empty;

            if (CzyDodatkoweKolumny)
            {
                SkrotNazwaKolumnySkrotow = "VARM_Skrot";
                SkrotNazwaKolumnyEAN = "VARM_EAN";
            }

            // All fields use the VARM_ prefix of this source. The same view builder serves the
            // sales and all-goods lookups, which use ART_ and VART_ names instead.
            rep.View = BudujWidokRepozytoriumTowarow("VARM_ARTID", "VARM_Nr", "VARM_Nazwa", "VARM_NazwaKategorii", SkrotNazwaKolumnySkrotow,SkrotNazwaKolumnyEAN);

            rep.DataSource = zrodloDanychTowarow;
            rep.PopupFormMinSize = new Size(450, 450);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium towarów.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumTowarowSprzedaz(BindingSource zrodloDanychTowarow, bool CzyPokazywacEAN)
        {
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryTowar", "ART_Nazwa", "ART_ID");
            // The short-name column is always requested here. The barcode column is requested only
            // when CzyPokazywacEAN is true, and it uses a field named EAN with no prefix. Example:
            // with false the call passes string.Empty, so the view ends with the ART_Skrot column.
            rep.View = BudujWidokRepozytoriumTowarow("ART_ID", "ART_Nr", "ART_Nazwa", "ART_NazwaKategorii", "ART_Skrot", (CzyPokazywacEAN ? "EAN" : string.Empty));
            rep.DataSource = zrodloDanychTowarow;
            rep.PopupFormMinSize = new Size(720, 500);            

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium towarów.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumTowarowStanuMagazynowego(BindingSource zrodloTowarow)
        {
            // NumerTowaru is the key and Nazwa the text. The argument must be a BindingSource
            // because its inner DataSource is inspected below; a null argument throws there.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryTowar", "Nazwa", "NumerTowaru");

            bool CzySaDaty = false;
            // Date columns are shown only when the BindingSource wraps a DataTable that has a
            // DataDostawy column. A DataView, DataSet or list leaves CzySaDaty false even if it
            // holds that field. Example: a DataTable with DataDostawy gives the two date columns
            // and an 820-wide popup; anything else gives 720.
            if (zrodloTowarow.DataSource is System.Data.DataTable && (zrodloTowarow.DataSource as System.Data.DataTable).Columns.Contains("DataDostawy"))
                CzySaDaty = true;

            rep.View = BudujWidokRepozytoriumTowarowMagazynu(CzySaDaty);
            rep.DataSource = zrodloTowarow;
            rep.PopupFormMinSize = new Size(CzySaDaty ? 820 : 720, 450);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium towarów.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumTowarowWszystkich(BindingSource zrodloDanychTowary, bool CzyDodatkoweKolumny)
        {
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryTowar", "VART_Nazwa", "VART_ARTID");

            // Same switch as BudujRepozytoriumTowarowMagazyn: both names stay empty unless
            // CzyDodatkoweKolumny is true. When it is true, VARM_Skrot and VARM_EAN are passed
            // alongside the VART_ fields used for the other columns.
            String nazwaKolumnySkrotow = string.Empty;
            String nazwaKolumnyEAN = string.Empty;

            if (CzyDodatkoweKolumny)
            {
                nazwaKolumnySkrotow = "VARM_Skrot";
                nazwaKolumnyEAN = "VARM_EAN";
            }

            rep.View = BudujWidokRepozytoriumTowarow("VART_ARTID", "VART_Nr", "VART_Nazwa", "VART_NazwaKategorii", nazwaKolumnySkrotow, nazwaKolumnyEAN);
            rep.DataSource = zrodloDanychTowary;
            rep.PopupFormMinSize = new Size(720, 500);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium ulic.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumUlic(BindingSource zrodlo)
        {
            // The cell shows ULI_NazwaPelna. The popup lists MIA_Nazwa, OBS_Nazwa, ULI_Nazwa and
            // ULI_Uwagi instead, so the source must carry the full-name field in addition to the
            // four columns shown.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryUlice", "ULI_NazwaPelna", "ULI_ID");
            rep.View = BudujWidokRepozytoriumUlic();
            rep.DataSource = zrodlo;
            rep.PopupFormMinSize = new Size(500, 450);

            return rep;
        }
        /// <summary>
        /// Służy do budowania repozyrium usług dodatkowych.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumUslugDodatkowych(BindingSource zrodlo)
        {
            // UDH_Nazwa is both the text and the only popup column, and UDH_ID is the key. The
            // minimum popup is 500 by 450.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryUDH", "UDH_Nazwa", "UDH_ID");
            rep.View = BudujWidokRepozytoriumUslugDodatkowych();
            rep.DataSource = zrodlo;
            rep.PopupFormMinSize = new Size(500, 450);

            return rep;
        }

        /// <summary>
        /// Służy do budowania repozyrium zabiegó.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumZabiegow(BindingSource zrodlo)
        {
            // Same steps as BudujRepozytoriumUslugDodatkowych, over ZAB_Nazwa and ZAB_ID.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryZAB", "ZAB_Nazwa", "ZAB_ID");
            rep.View = BudujWidokRepozytoriumZabiegow();
            rep.DataSource = zrodlo;
            rep.PopupFormMinSize = new Size(500, 450);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium vatu.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumVat(BindingSource zrodloVatu)
        {
            // VAT_Symbol is both the display field and the key, so the cell stores the symbol
            // text. VAT_ID and VAT_Procent appear only in the popup.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryVat", "VAT_Symbol", "VAT_Symbol");
            rep.View = BudujWidokRepozytoriumVatu();
            rep.DataSource = zrodloVatu;
            rep.PopupFormMinSize = new Size(250, 150);

            return rep;
        }

        /// <summary>
        /// Builds a lookup whose key is Wartosc and whose text is Nazwa, over a one-column popup
        /// titled Warianty.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumWariant(BindingSource zrodlo)
        {
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryWariant", "Nazwa", "Wartosc");
            rep.View = BudujWidokRepozytoriumWariant();
            rep.DataSource = zrodlo;
            rep.PopupFormMinSize = new Size(180, 130);
            // Setting PopupFormSize to the same 180 by 130 as the minimum makes the popup open at
            // its smallest allowed size.
            rep.PopupFormSize = new Size(180, 130);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium wielkośći porcji.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumWielkoscPorcji(BindingSource zrodloDanych)
        {
            // The key is WPR_Zawartosc rather than WPR_ID, so the cell receives the content value
            // of the chosen portion. WPR_ID is only shown in the popup.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryWielkoscPorcji", "WPR_Nazwa", "WPR_Zawartosc");
            rep.View = BudujWidokuRepozytoriumWielkoscPorcji();
            rep.DataSource = zrodloDanych;
            rep.PopupFormMinSize = new Size(250, 175);
            // The popup opens at 250 by 175, which is also the smallest size it can be resized to.
            rep.PopupFormSize = new Size(250, 175);

            return rep;
        }

        /// <summary>
        /// Buduje repozytorium zawartości.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumZawartosc(Int32 precyzjaZawartosci, Int32 precyzjaCeny)
        {
            // No DataSource is set, so the caller must bind one before the lookup can show any
            // rows. Zawartosc is both display field and key, and its values are what
            // HandlerViewCustomColumnDisplayText compares with 0m.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryZawartosc", "Zawartosc", "Zawartosc");
            rep.View = BudujWidokRepozytoriumZawartosci(precyzjaZawartosci, precyzjaCeny);   
            rep.PopupFormMinSize = new Size(250, 150);
            // Subscribes only after View has been replaced. Subscribing earlier would attach the
            // handler to the view the base builder created, not to the one that is shown. The
            // handler then works only on this popup view.
            rep.View.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(HandlerViewCustomColumnDisplayText);

            return rep;
        }

        /// <summary>
        /// Buduje składową jaką jest zaznaczenie.
        /// </summary>
        public static RepositoryItem BudujRepozytoriumZaznaczenia()
        {
            // Returns a DevExpress check editor with default settings. Nothing is bound here, so
            // the grid column it is assigned to supplies the boolean field.
            return new RepositoryItemCheckEdit();
        }

        /// <summary>
        /// Służy do budowania repozytorium zestawów grup modyfikacji.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumZestawyGrupyModyfikacji(BindingSource zrodloCech, bool bOpcjonalna)
        {
            // ZGM_Nazwa is the text and ZGM_ID the key. The popup lists name, category and the
            // minimum and maximum counts, at a minimum size of 300 by 400.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repozytoriumZestawyGrupyModyfikacji", "ZGM_Nazwa", "ZGM_ID", bOpcjonalna);
            rep.View = BudujWidokRepozytoriumZestawyGrupyModyfikacji();
            rep.DataSource = zrodloCech;
            rep.PopupFormMinSize = new Size(300, 400);

            return rep;
        }

        /// <summary>
        /// Służy do budowania repozytorium zestawów grup modyfikacji bez kategorii.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumZestawyGrupyModyfikacjiBezKategorii(BindingSource zrodloCech, bool bOpcjonalna)
        {
            // Shares the editor name and fields with BudujRepozytoriumZestawyGrupyModyfikacji. The
            // only difference is the view, which has no ZGM_NazwaKategorii column.
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repozytoriumZestawyGrupyModyfikacji", "ZGM_Nazwa", "ZGM_ID", bOpcjonalna);
            rep.View = BudujWidokRepozytoriumZestawyGrupyModyfikacjiBezKategorii();
            rep.DataSource = zrodloCech;
            rep.PopupFormMinSize = new Size(300, 400);


            return rep;
        }

        /// <summary>
        /// Buduje widok form płatności.
        /// </summary>
        public static GridViewLista BudujWidokFormyPlatnosci()
        {
            // Serves both payment-form builders, so a column change here appears in both popups.
            // The columns are FPL_ID, FPL_Nr and FPL_Nazwa, which cover the key and text fields
            // those builders set.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            
            var kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("ID"), "FPL_ID", -1, true, 50);
            widok.Columns.Add(kolumna);
            
            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Numer"), "FPL_Nr", 0, true, 50);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "FPL_Nazwa", 1, true, 120);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje repozytorium SCZ.
        /// </summary>
        public static GridViewLista BudujWidokSCZ()
        {
            // Builds the same two columns, ID then OpisPola, as BudujWidokTypWartosciKsiegowych.
            // The two views are kept apart only by method, so a change meant for both must be made
            // twice.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            var kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("ID"), "ID", -1, true, 50);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "OpisPola", 1, true, 120);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje repozytorium TypWartosciKsiegowych.
        /// </summary>
        public static GridViewLista BudujWidokTypWartosciKsiegowych()
        {
            // Identical column set to BudujWidokSCZ. Each of the two editor builders uses its own
            // copy of the view.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            var kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("ID"), "ID", -1, true, 50);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "OpisPola", 1, true, 120);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje repozytorium widoku KartyRabatowej.
        /// </summary>
        public static GridViewLista BudujWidokKartyRabatowej()
        {
            // These columns come from the ZALTAREN column builders, which set their own captions,
            // and the indexes 1–5 fix their order.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            GridColumn kolumna = BudowniczyKolumnZALTAREN.BudujKolumneImie("Imie", 1);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumnZALTAREN.BudujKolumneNazwisko("Nazwisko", 2);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumnZALTAREN.BudujKolumneDataWaznosci("DataWaznosci", 3);
            widok.Columns.Add(kolumna);

            // The last two columns are built with BudowniczyKolumn and take their captions from
            // NapisyKontrolek.Napis, with ZapisNaKarcie and OpisPelny as fields.
            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Zapis na karcie"), "ZapisNaKarcie", 4, true);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Opis"), "OpisPelny", 5, true);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje widok kont bankowych.
        /// </summary>
        public static GridViewLista BudujWidokKontaBankowe()
        {
            // Returns only a popup view. The caller supplies the editor and the source, which must
            // provide NumerKonta, Opis, WalutaNazwa and CzyDomyslne.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Numer konta"), "NumerKonta", 0, true,70);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Opis"), "Opis", 0, true,80);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Waluta"), "WalutaNazwa", 0, true,60);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Czy domyślne"), "CzyDomyslne", 0, true,50);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje repozytorium widoku RepozytoriumKasy.
        /// </summary>
        public static GridViewLista BudujWidokRepozytoriumKasy()
        {
            // Returns only a view over IDKasy and Nazwa. A caller attaches it to its own lookup
            // editor and source.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nr kasy"), "IDKasy", 1, true, 40);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "Nazwa", 2, true, 100);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium datasetu.
        /// </summary>
        public static GridViewLista BudujWidokRepozytoriumDataSeta(String NazwaKolumny)
        {
            // The popup has one column, built with BudujKolumneNazwa over the field name passed
            // in. BudujRepozytoriumDataseta passes its name field, so only names are shown.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneNazwa(NazwaKolumny, 0) });
            
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium magazynów.
        /// </summary>
        public static GridViewLista BudujWidokRepozytoriumMagazynow()
        {
            // Number, short name and name columns, in that order, all over MAG_ fields.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneNr("MAG_Nr", 0),
                                                      BudowniczyKolumnZALTAREN.BudujKolumneSkrot("MAG_Skrot", 1),
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNazwa("MAG_Nazwa", 2)});
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium stanowisk komputerowych.
        /// </summary>
        public static GridViewLista BudujWidokRepozytoriumStanowiskKomputerowych()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);
            // A single name column over STA_Nazwa, matching the display field set by
            // BudujRepozytoriumStanowiskKomputerowych.
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneNazwa("STA_Nazwa", 0) });
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium cenników.
        /// </summary>
        public static GridViewLista BudujWidokRepozytoriumCennikow()
        {
            // Same three-column layout as the warehouse view, over CEN_Nr, CEN_Skrot and
            // CEN_Nazwa.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneNr("CEN_Nr", 0),
                                                      BudowniczyKolumnZALTAREN.BudujKolumneSkrot("CEN_Skrot", 1),
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNazwa("CEN_Nazwa", 2)});
            return widok;
        }


        /// <summary>
        /// Buduje widok receptur towarów.
        /// </summary>
        public static GridViewLista BudujWidokRepozytoriumRecepturTowarow()
        {
            // Returns only the view. Its source must provide REL_ARTID, ART_Nazwa, REL_IloscJMZ
            // and JEM_Nazwa.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            var kolumna = BudowniczyKolumnZALTAREN.BudujKolumnePlu("REL_ARTID");
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumnZALTAREN.BudujKolumneNazwaTowaru("ART_Nazwa");
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Ilość JMZ"), "REL_IloscJMZ", 2, true, NumericMask.Ilosc, 3);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("JMZ"), "JEM_Nazwa", 3, true);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium towaów magazynu.
        /// </summary>
        public static GridViewLista BudujWidokRepozytoriumTowarowMagazynu(Boolean CzySaDaty)
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);
            // NumerTowaru is the lookup's key. Its column stays in the view but is hidden, so the
            // user sees NumerDoPrezentacji while a selection still returns NumerTowaru.
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("PLU"), "NumerTowaru", 0, true, NumericMask.Ilosc,0);
            // VisibleIndex -1 and Visible false are set after the builder has run, so they
            // override whatever index the builder applied.
            kolumna.VisibleIndex = -1;
            kolumna.Visible = false;
            kolumna.Width = 50;
            widok.Columns.Add(kolumna);

            // The article number shown to the user, 100 wide. The widths set on each column in
            // this method replace whatever the builders chose.
            kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Nr artykułu"), "NumerDoPrezentacji", 0, true, NumericMask.Ilosc, 0);
            kolumna.Width = 100;
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "Nazwa", 1, true);
            kolumna.Width = 210;
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Stan JMZ"), "Stan", 2, true, NumericMask.Ilosc, 3);
            kolumna.Width = 85;
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneKwoty(NapisyKontrolek.Napis("Cena JMM"), "CenaZakupu", 3, true);
            kolumna.Width = 85;
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("JMZ"), "JMZawartosci", 4, true);
            kolumna.Width = 50;
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Zawartość"), "Zawartosc", 5, true, NumericMask.Ilosc, 3);
            kolumna.Width = 80;
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Stan JMM"), "Stan", 2, true, NumericMask.Ilosc, 3);
            kolumna.Width = 85;            
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("JMM"), "JMMagazynowa", 6, true);
            kolumna.Width = 50;
            
            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Numer partii"), "NumerPartii", -1, true);
            kolumna.Width = 130;
            widok.Columns.Add(kolumna);

            // DataWaznosci is added together with DataDostawy. A source that passes the
            // DataDostawy check in BudujRepozytoriumTowarowStanuMagazynowego therefore needs
            // DataWaznosci too.
            if (CzySaDaty)
            {
                kolumna = BudowniczyKolumn.BudujKolumneDaty(NapisyKontrolek.Napis("Data ważn."), "DataWaznosci", 8, true);
                kolumna.Width = 90;
                widok.Columns.Add(kolumna);

                kolumna = BudowniczyKolumn.BudujKolumneDaty(NapisyKontrolek.Napis("Data dost."), "DataDostawy", 9, true);
                kolumna.Width = 90;
                widok.Columns.Add(kolumna);
            }

            // Each of the three configurable feature columns appears only when its parameter
            // returns a non-empty name, and that name becomes the column caption. Example:
            // PAR_NazwaCechyP returning an empty string leaves CechaP out, while any other name
            // adds a 100-wide CechaP column with that caption.
            if (ParametryKontrolek.PAR_NazwaCechyP().Length > 0)
            {
                kolumna = BudowniczyKolumn.BudujKolumneTekstowa(ParametryKontrolek.PAR_NazwaCechyP(), "CechaP", 11, true);
                kolumna.Width = 100;
                widok.Columns.Add(kolumna);
            }

            // The same rule for CechaR, using PAR_NazwaCechyR both for the test and for the
            // caption.
            if (ParametryKontrolek.PAR_NazwaCechyR().Length > 0)
            {
                kolumna = BudowniczyKolumn.BudujKolumneTekstowa(ParametryKontrolek.PAR_NazwaCechyR(), "CechaR", 12, true);
                kolumna.Width = 100;
                widok.Columns.Add(kolumna);
            }

            // The same rule for CechaK. Each parameter method is called twice, once for the test
            // and once for the caption.
            if (ParametryKontrolek.PAR_NazwaCechyK().Length > 0)
            {
                kolumna = BudowniczyKolumn.BudujKolumneTekstowa(ParametryKontrolek.PAR_NazwaCechyK(), "CechaK", 13, true);
                kolumna.Width = 100;
                widok.Columns.Add(kolumna);
            }

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium dokumentów które zostały wystawione i należne nam pieniądze.
        /// </summary>
        private static GridViewLista BudujWidokDokumentNaleznosci()
        {
            // The private view for BudujRepozytoriumDokumentNaleznosci. Number and type are text
            // columns; the document amount and the amount paid are built as amount columns through
            // BudujKolumneKwoty.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            var kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Numer"), "Numer", 0, true, 40);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Typ"), "Dok", 1, true, 40);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneKwoty(NapisyKontrolek.Napis("Wartość"), "KwotaDok", 1, true, 60);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneKwoty(NapisyKontrolek.Napis("Zapłacono"),"KwotaZaplat", 1, true, 60);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium FormRabatowania.
        /// </summary>
        private static GridViewLista BudujWidokFormRabatowania()
        {
            // Shows FRB_Skrot and FRB_Nazwa. The key field chosen by the caller of
            // BudujRepozytoriumFormRabatowania is not among these columns.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "FRB_Skrot", 0, true, 50);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "FRB_Nazwa", 1, true, 120);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium GrupyZywionych.
        /// </summary>
        private static GridViewLista BudujWidokGrupZywionych()
        {
            // An ID column for ZGZ_ID comes before short name and name. The Width of 80 on the
            // short name is set after the builder, so it replaces any width the builder chose.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("ID"), "ZGZ_ID", -1, true);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "ZGZ_Skrot", 0, true);
            kolumna.Width = 80;
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "ZGZ_Nazwa", 1, true);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium GrupOperatorów.
        /// </summary>
        private static GridViewLista BudujWidokGrupOperatorow()
        {
            // Same layout as BudujWidokGrupZywionych, with OPG_ID, OPG_Skrot and OPG_Nazwa.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("ID"), "OPG_ID", -1, true);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), "OPG_Skrot", 0, true);
            kolumna.Width = 80;
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "OPG_Nazwa", 1, true);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium Rodzaj Wyświetlania.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumRodzajowWyswietlania()
        {
            // Two columns, ID and Nazwa, matching the key and text set by
            // BudujRepozytoriumRodzajowWyswietlania.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("ID"), "ID", -1, true);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "Nazwa", 0, true);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium jednostek miary magazynowych.
        /// </summary>
        private static GridViewLista BudujWidokJednostekMiarMagazynowych()
        {
            // Private, and called here only by BudujRepozytoriumJednostekMiar. Its JEM_ field
            // names are fixed, whatever field names that builder receives.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("ID"), "JEM_ID", -1, true, 50);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "JEM_Nazwa", 1, true, 70);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Opis"), "JEM_Opis", 2, true, 200);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium walut.
        /// </summary>
        private static GridViewLista BudujWidokWaluty()
        {
            // Private, and called here only by BudujRepozytoriumWaluty. The WAL_Skrot column is
            // captioned "Opis".
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("ID"), "WAL_ID", -1, true, 50);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "WAL_Nazwa", 1, true, 70);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Opis"), "WAL_Skrot", 2, true, 45);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium artykułów.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumArtykuly()
        {
            // The popup for the article lookup. VART_Nr, VART_Skrot and VART_Nazwa must exist in
            // the source bound by BudujRepozytoriumArtykuly.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);
            widok.Columns.AddRange(new GridColumn[] { 
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNr("VART_Nr", 0), 
                                                      BudowniczyKolumnZALTAREN.BudujKolumneSkrot("VART_Skrot", 1), 
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNazwa("VART_Nazwa", 2)});

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium cech artykułów.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumArtykulyCechy()
        {
            // ARC_CzyKalkulowac appears as a check column after the number, short name and name
            // columns.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneNr("ARC_Nr", 0), 
                                                      BudowniczyKolumnZALTAREN.BudujKolumneSkrot("ARC_Skrot", 1), 
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNazwa("ARC_Nazwa", 2),
                                                      BudowniczyKolumn.BudujKolumneZaznaczenie(NapisyKontrolek.Napis("Czy kalkulować ?") , "ARC_CzyKalkulowac", 3,true)});
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium Stanowisk Produkcyjnych.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumStanowiskProdukcyjnych()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            widok.Columns.AddRange(new GridColumn[] {
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNr("STP_Nr", 0),
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNazwa("STP_Nazwa", 1)});
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium kategorii.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumKategorii()
        {
            // The parent category and the group are shown by their short names through
            // KAT_KATIDNadrzednej_Skrot and KAT_KGRID_Skrot. The source must carry these resolved
            // fields, not only the ids.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            widok.Columns.AddRange(new GridColumn[] {
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNr("KAT_Nr", 0),
                                                      BudowniczyKolumnZALTAREN.BudujKolumneSkrot("KAT_Skrot", 1),
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNazwa("KAT_Nazwa", 2),
                                                      BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Kat. nadrzędna"), "KAT_KATIDNadrzednej_Skrot", 3, true, 120),
                                                      BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Grupa"), "KAT_KGRID_Skrot", 4, true, 120)});
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium bramek.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumBramki()
        {
            // Number and name columns over BRA_ fields.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneNr("BRA_Nr", 0),                                                      
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNazwa("BRA_Nazwa", 1),
                                                     });
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium Pństw.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumPanstwa()
        {
            // One name column over PAN_Nazwa, the display field of BudujRepozytoriumPanstwa.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneNazwa("PAN_Nazwa", 0) });
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium języków.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumJezyki()
        {
            // One name column over JEZ_Nazwa, the display field of BudujRepozytoriumJezyki.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneNazwa("JEZ_Nazwa", 0) });
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium cech.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumCechy()
        {
            // One name column over KOC_Nazwa, built with index argument 1 where the other
            // single-column views pass 0.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneNazwa("KOC_Nazwa", 1) });
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium kontrahentów.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumKontrahenciLista()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            // The only view in this class that turns on the auto filter row. It gives each of the
            // five columns a filter cell above the rows.
            widok.OptionsView.ShowAutoFilterRow = true;
            widok.Columns.AddRange(new GridColumn[] { 
                                                      BudowniczyKolumnZALTAREN.BudujKolumneSkrot("KON_Skrot", 0), 
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNazwaKontrahenta("KON_Nazwa", 1), 
                                                      BudowniczyKolumnZALTAREN.BudujKolumneImieINazwisko("KON_ImieINazwisko", 2),
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNIP("KON_NIP", 3), 
                                                      BudowniczyKolumnZALTAREN.BudujKolumneMiejscowosc("KON_Miasto", 4)});

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium Lokali.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumLokale()
        {
            // Short name then name, over LOK_Skrot and LOK_Nazwa.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            widok.Columns.AddRange(new GridColumn[] { 
                                                      BudowniczyKolumnZALTAREN.BudujKolumneSkrot("LOK_Skrot", 0), 
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNazwa("LOK_Nazwa", 1)});

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium Pomieszczeń.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumPomieszczenie()
        {
            // One name column over POD_Nazwa.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            widok.Columns.AddRange(new GridColumn[] {                                                      
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNazwa("POD_Nazwa", 0) });
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium mocUprawnien.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumMocUprawnien()
        {
            // One name column over OMU_Nazwa.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneNazwa("OMU_Nazwa", 0) });
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium operacji nierozchodowanych.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumOperacjiNierozchodowanych()
        {
            // Both columns are built first and then added in order, ID before Nazwa.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            var kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("ID"), "OperacjaId", -1, true, 40);
            var kolumna1 = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "Nazwa", 1, true, 160);

            widok.Columns.Add(kolumna);
            widok.Columns.Add(kolumna1);

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium Operatorów.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumPracownicy()
        {
            // ID, first name and surname. The surname is also the lookup's display field.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);
            var kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("ID"), "OPR_ID", -1, true, 50);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Imię"), "OPR_Imie", 1, true, 120);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwisko"), "OPR_Nazwisko", 2, true, 120);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium receptur.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumReceptur()
        {
            // Short name, name and description, then REN_CzyDomyslna as a check column captioned
            // "Domyślna".
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneSkrot("REN_Skrot", 0),
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNazwa("REN_Nazwa", 1),
                                                      BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Opis"), "REN_Opis", 2,true),
                                                      BudowniczyKolumn.BudujKolumneZaznaczenie(NapisyKontrolek.Napis("Domyślna"), "REN_CzyDomyslna", 3,true)});
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium receptur wszystkich.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumRecepturWszystkich()
        {
            // A single name column over REN_Nazwa, without the default flag shown by
            // BudujWidokRepozytoriumReceptur.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneNazwa("REN_Nazwa", 0)});
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium recepturLinijek.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumRecepturyLinijki()
        {
            // REL_IloscJMZ is built with BudujKolumneIloscJMZ, next to the unit name JEM_Nazwa.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneNr("ART_Nr", 0), 
                                                      BudowniczyKolumnZALTAREN.BudujKolumneSkrot("ART_Skrot", 1), 
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNazwa("ART_Nazwa", 2),
                                                      BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("JMZ"), "JEM_Nazwa", 3, true),
                                                      BudowniczyKolumnZALTAREN.BudujKolumneIloscJMZ("REL_IloscJMZ", 4, true)});
            
            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium stanowisk.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumStanowiska()
        {
            // IDStanowiskaPracy and Nazwa, the same fields that BudujRepozytoriumStanowiska sets
            // as key and text.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("ID"), "IDStanowiskaPracy", 0, true,50);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa"), "Nazwa", 1, true,120);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje repozytorium towaów.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumTowarow(String artIDNazwaKolumny, String artNumerNazwaKolumny, String artNazwaNazwaKolumny, String artNazwaKolumnyKategoria, String NazwaKolumnySkrot, String NazwaKolumnyEAN)
        {
            // Shared by the three goods lookups. The first four columns are always added; the
            // short-name and barcode columns only on request.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            var kolumna = BudowniczyKolumnZALTAREN.BudujKolumnePlu(artIDNazwaKolumny);
            // The PLU column over the key field is hidden and taken out of the visible order, so
            // the key stays available without being shown.
            kolumna.Visible = false;
            kolumna.VisibleIndex = -1;
            widok.Columns.Add(kolumna);

            var kolumna1 = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Nr artykułu"), artNumerNazwaKolumny, 0, true, NumericMask.Ilosc, 0);            
            // Visible true and VisibleIndex 0 are set after the builder, which puts the article
            // number first, at a width of 80.
            kolumna1.Visible = true;
            kolumna1.VisibleIndex = 0;
            kolumna1.Width = 80;
            widok.Columns.Add(kolumna1);

            var kolumna2 = BudowniczyKolumnZALTAREN.BudujKolumneNazwaTowaru(artNazwaNazwaKolumny);
            widok.Columns.Add(kolumna2);

            var kolumna3 = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Nazwa kategorii"), artNazwaKolumnyKategoria, 2, true);
            kolumna3.Width = 120;
            widok.Columns.Add(kolumna3);

            // Trim() is called on the name, so a null name throws. The callers here pass
            // string.Empty when the column is not wanted, and a name made only of spaces counts as
            // empty.
            if (NazwaKolumnySkrot.Trim().Length > 0)
            {
                GridColumn kolumna4 = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Skrót"), NazwaKolumnySkrot, 3, true);
                kolumna4.Width = 175;
                widok.Columns.Add(kolumna4);
            }

            // The same test for the barcode column. Example: BudujRepozytoriumTowarowSprzedaz with
            // CzyPokazywacEAN true passes EAN, so a 140-wide "Kod kreskowy" column is added after
            // "Skrót".
            if (NazwaKolumnyEAN.Trim().Length > 0)
            {
                GridColumn kolumna5 = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Kod kreskowy"), NazwaKolumnyEAN, 4, true);
                kolumna5.Width = 140;
                widok.Columns.Add(kolumna5);
            }

            return widok;
        }

        /// <summary>
        /// Buduje repozytorium typów kodów kreskowych.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumTypowKodowKreskowych()
        {
            // Short name and name over AKT_ fields.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneSkrot("AKT_Skrot", 0), 
                                                      BudowniczyKolumnZALTAREN.BudujKolumneNazwa("AKT_Nazwa", 1) });
            return widok;
        }

        /// <summary>
        /// Buduje repozytorium cech magazynowych.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumCechMagazynowych()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            // Both columns use the literal caption "------" instead of a NapisyKontrolek text.
            widok.Columns.Add(BudowniczyKolumn.BudujKolumneTekstowa("------","CECHA", 0, true));
            var kolumna = BudowniczyKolumn.BudujKolumneNumeryczna("------","KATID", 1, true, NumericMask.Waga,0);
            // KATID stays in the view but is hidden, so only CECHA is shown.
            kolumna.Visible = false;
            
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje repozytorium ulic.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumUlic()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);
            // Place, area, street and remarks columns, all text columns, over the MIA_, OBS_ and
            // ULI_ fields.
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Miejscowość"), "MIA_Nazwa", 0,true,120), 
                                                      BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Obszar"), "OBS_Nazwa",1, true,80), 
                                                      BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Ulica"), "ULI_Nazwa", 2, true,120), 
                                                      BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Uwagi"), "ULI_Uwagi", 3, true,120) 
                                                    });

            return widok;
        }

        /// <summary>
        /// Buduje repozytorium usług dodatkowych.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumUslugDodatkowych()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);
            // A single "Usługa" column over UDH_Nazwa.
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Usługa"), "UDH_Nazwa", 0, true, 120) 
                                                    });

            return widok;
        }        

        /// <summary>
        /// Buduje repozytorium zabiegów.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumZabiegow()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);
            // A single "Zabieg" column over ZAB_Nazwa.
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Zabieg"), "ZAB_Nazwa", 0, true, 120) 
                                                    });

            return widok;
        }
                

        /// <summary>
        /// Buduje widok repozytorium vatu.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumVatu()
        {
            // Shows the id, rate, symbol and exemption check column. Of these, only VAT_Symbol is
            // used as the lookup's key and text.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            GridColumn kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("ID"), "VAT_ID", 0, true, NumericMask.Ilosc, 0);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Procent"), "VAT_Procent", 1, true, NumericMask.Ilosc, 2);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Symbol"), "VAT_Symbol", 1, true);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneZaznaczenie(NapisyKontrolek.Napis("Zwolniona"), "VAT_CzyZwolniona", 1, true);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// The private view for BudujRepozytoriumWariant. Only Nazwa is shown, so the Wartosc key
        /// does not appear.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumWariant()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Warianty"), "Nazwa", 0, true);
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium zawartości.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumZawartosci(Int32 precyzjaZawartosci, Int32 precyzjaCeny)
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // HandlerViewCustomColumnDisplayText looks up Columns["Zawartosc"], so the field name
            // passed here and that lookup must stay the same. The precision values from
            // BudujRepozytoriumZawartosc go to the content and price column builders.
            GridColumn kolumna = BudowniczyKolumnZALTAREN.BudujKolumneZawartosc("Zawartosc", 1, precyzjaZawartosci);
            GridColumn kolumna1 = BudowniczyKolumnZALTAREN.BudujKolumneCena("Cena", 2, precyzjaCeny);
            widok.Columns.Add(kolumna);
            widok.Columns.Add(kolumna1);

            return widok;
        }


        /// <summary>
        /// Budowania repozytoriuj zaznaczeń.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumZestawyGrupyModyfikacji()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // Name, category and the minimum and maximum counts, with index arguments 0 to 3.
            widok.Columns.AddRange(new GridColumn[] {BudowniczyKolumnZALTAREN.BudujKolumneNazwa("ZGM_Nazwa", 0), 
                                                     BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Kategoria"), "ZGM_NazwaKategorii", 1, true),
                                                     BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Min. ilość"), "ZGM_MinIloscDoWybrania", 2, true, NumericMask.Ilosc, 0),
                                                     BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Maks. ilość"), "ZGM_MaxIloscDoWybrania", 3, true, NumericMask.Ilosc, 0)});
            return widok;
        }

        /// <summary>
        /// Buduje widok widok repozytorium zestawów zaznaczeń.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumZestawyGrupyModyfikacjiBezKategorii()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);

            // The same columns without the category; the count columns move to index arguments 1
            // and 2.
            widok.Columns.AddRange(new GridColumn[] {BudowniczyKolumnZALTAREN.BudujKolumneNazwa("ZGM_Nazwa", 0), 
                                                     BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Min. ilość"), "ZGM_MinIloscDoWybrania", 1, true, NumericMask.Ilosc, 0),
                                                     BudowniczyKolumn.BudujKolumneNumeryczna(NapisyKontrolek.Napis("Maks. ilość"), "ZGM_MaxIloscDoWybrania", 2, true, NumericMask.Ilosc, 0)});
            return widok;
        }

        /// <summary>
        /// Buduje wigok repozytorium posiłków.
        /// </summary>
        private static GridViewLista BudujWidokuRepozytoriumPosilkow()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(true);            

            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("ID"), "POS_ID", -1, true);
            widok.Columns.Add(kolumna);

            // Width 100 goes to the builder, and Width is then set to 80; the later assignment is
            // the one that stays.
            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Symbol"), "POS_Skrot", 0, true, 100);
            kolumna.Width = 80;
            widok.Columns.Add(kolumna);

            // The name column is captioned "Posiłek" and is built with 200 as its last argument.
            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Posiłek"), "POS_Nazwa", 1, true,200);            
            widok.Columns.Add(kolumna);

            return widok;
        }

        /// <summary>
        /// Buduje widok repozytorium wielkości porcji.
        /// </summary>
        private static GridView BudujWidokuRepozytoriumWielkoscPorcji()
        {
            // Builds a GridViewLista but returns it as the GridView base type. rep.View accepts it
            // either way.
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);

            GridColumn kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("ID"), "WPR_ID",-1, true);
            widok.Columns.Add(kolumna);

            kolumna = BudowniczyKolumn.BudujKolumneTekstowa(NapisyKontrolek.Napis("Wielkość porcji"), "WPR_Nazwa", 1, true, 200);
            widok.Columns.Add(kolumna);
            return widok;
        }

        /// <summary>
        /// Builds the BTB lookup the same way as the country and language lookups: BTB_Nazwa as
        /// text, BTB_ID as key, the optional flag from the caller, and a 500 by 300 minimum popup.
        /// </summary>
        public static RepositoryItemGridLookUpEditLista BudujRepozytoriumBTB(BindingSource zrodlo, bool opcjonalna)
        {
            RepositoryItemGridLookUpEditLista rep = BudowniczyRepozytorium.BudujRepozytoriumPodstawowe("repositoryBTB", "BTB_Nazwa", "BTB_ID", opcjonalna);
            rep.View = BudujWidokRepozytoriumBTB();
            rep.DataSource = zrodlo;
            rep.PopupFormMinSize = new Size(500, 300);

            return rep;
        }

        /// <summary>
        /// The private view for BudujRepozytoriumBTB, with one name column over BTB_Nazwa.
        /// </summary>
        private static GridViewLista BudujWidokRepozytoriumBTB()
        {
            GridViewLista widok = BudowniczyRepozytorium.BudujPodstawowyWidokRepozytorium(false);
            widok.Columns.AddRange(new GridColumn[] { BudowniczyKolumnZALTAREN.BudujKolumneNazwa("BTB_Nazwa", 0) });
            return widok;
        }

    
    }
}
