/*
 * Builds the in-memory description of GRK_GrafikKolory, where each row is a named colour scheme. A
 * row holds an ID, a name, a default-scheme flag, thirty-two INT columns whose names start with
 * GRK_Kolor, and a timestamp. The table is keyed by a clustered primary key on GRK_ID and has no
 * foreign keys. Every GRK_Kolor column is non-nullable and carries a default, so in the described
 * schema a row inserted with only GRK_ID and GRK_Nazwa still has every colour filled. The defaults
 * follow fixed patterns, noted where each pattern begins or breaks.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_GRK
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "GRK_GrafikKolory";
            DBColumn c;

            c = new DBColumn();
            c._name = "GRK_ID";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            // GRK_ID and five other columns combine DBColumnPrefixes.HIDE with the label "<H>".
            // All remaining columns except the timestamp get a readable label instead.
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = "<H>";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_Nazwa";
            c._type = DBTypes.NVARCHAR_50_;
            c._is_nullable = false;
            c._friendly_name = "Nazwa schematu";

            t.AddColumn(c);

            c = new DBColumn();
            // A required BIT defaulting to 0, so a new scheme is not marked default unless a value
            // is given. No index here limits how many rows may have it set.
            c._name = "GRK_CzyDomyslny";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((0))";
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = "<H>";

            t.AddColumn(c);

            c = new DBColumn();
            // Colours start here as plain INT pairs: a column ending in Tlo defaults to -16777216
            // and its partner ending in Tekst to -1. This holds for every pair down to
            // GRK_KolorEdytowanegoZasobu, and for the archival pair further on.
            c._name = "GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTlo";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            // The minus sign sits inside the parentheses of the default text, and the value stays
            // a string because this method never parses it.
            c._default_value = "((-16777216))";
            c._friendly_name = "Kolor rezerwacji pojedynczej niepotwierdzonej (tło)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTekst";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor rezerwacji pojedynczej niepotwierdzonej (tekst)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorRezerwacjiPojedynczejPotwierdzonejTlo";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-16777216))";
            c._friendly_name = "Kolor rezerwacji pojedynczej potwierdzonej (tło)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorRezerwacjiPojedynczejPotwierdzonejTekst";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor rezerwacji pojedynczej potwierdzonej (tekst)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorRezerwacjiPojedynczejZablokowanejTlo";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-16777216))";
            c._friendly_name = "Kolor rezerwacji typu blokada (tło)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorRezerwacjiPojedynczejZablokowanejTekst";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor  rezerwacji typu blokada (tekst)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTlo";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-16777216))";
            c._friendly_name = "Kolor rezerwacji grupowej niepotwierdzonej (tło)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTekst";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor rezerwacji grupowej niepotwierdzonej (tekst)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorRezerwacjiGrupowejPotwierdzonejTlo";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-16777216))";
            c._friendly_name = "Kolor rezerwacji grupowej potwierdzonej (tło)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorRezerwacjiGrupowejPotwierdzonejTekst";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor rezerwacji grupowej potwierdzonej (tekst)";

            t.AddColumn(c);

            c = new DBColumn();
            // The group Zablokowanej pair keeps the same required defaults as the visible pairs
            // but is hidden with HIDE and "<H>".
            c._name = "GRK_KolorRezerwacjiGrupowejZablokowanejTlo";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-16777216))";
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = "<H>";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorRezerwacjiGrupowejZablokowanejTekst";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = "<H>";

            t.AddColumn(c);

            c = new DBColumn();
            // Of the two pairs about meldunek colours, only the Rozliczonego pair below is hidden.
            // This one is visible and labelled. Each name string is the exact column name, so it
            // must be copied as written when referenced elsewhere.
            c._name = "GRK_KolorMeldukuNierozliczonegoTlo";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-16777216))";
            c._friendly_name = "Kolor meldunku (tło)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorMeldukuNierozliczonegoTekst";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor meldunku (tekst)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorMeldunkuRozliczonegoTlo";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-16777216))";
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = "<H>";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorMeldunkuRozliczonegoTekst";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = "<H>";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorSiatkiDostepnychZasobowTlo";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-16777216))";
            c._friendly_name = "Kolor siatki dostępnych zasobów (tło)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorSiatkiDostepnychZasobowTekst";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor siatki dostępnych zasobów (tekst)";

            t.AddColumn(c);

            c = new DBColumn();
            // From here some colours stand alone without a Tlo/Tekst partner: weekend days,
            // interval separator, cursor and, further on, GRK_KolorAwarii. Each of them defaults
            // to -1.
            c._name = "GRK_KolorDniWeekendowych";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor dni weekendowych";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorPionowegoSeparatoraInterwalow";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor separatora interwałów";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorKursora";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor kursora";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorEdytowanegoZasobuTlo";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-16777216))";
            c._friendly_name = "Kolor edytowanego zasobu (tło)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorEdytowanegoZasobuTekst";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor edytowanego zasobu (tekst)";

            t.AddColumn(c);

            c = new DBColumn();
            // The diagram selection pair uses Pierwszy/Drugi suffixes instead of Tlo/Tekst but
            // follows the same split: the first defaults to -16777216 and the second to -1.
            c._name = "GRK_KolorZanaczeniaNaDiagramiePierwszy";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-16777216))";
            c._friendly_name = "Kolor zaznaczenia na diagramie (pierwszy)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorZaznaczeniaNaDiagramieDrugi";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor zaznaczenia na diagramie (drugi)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorRezerwacjiArchiwalnejTlo";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-16777216))";
            c._friendly_name = "Kolor rezerwacji archiwalnej (tło)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorRezerwacjiArchiwalnejTekst";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor rezerwacji archiwalnej (tekst)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorAwarii";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor awarii";

            t.AddColumn(c);

            c = new DBColumn();
            // The online background is the only column whose default is neither -16777216 nor -1;
            // it is -12566464, while its text partner keeps -1.
            c._name = "GRK_KolorRezerwacjiOnlineTlo";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-12566464))";
            c._friendly_name = "Kolor rezerwacji internetowej (tło)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorRezerwacjiOnlineTekst";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor rezerwacji internetowej (tekst)";

            t.AddColumn(c);

            c = new DBColumn();
            // Although Tla appears in these two names, both default to -1, matching the single
            // colours rather than the columns ending in Tlo.
            c._name = "GRK_KolorTlaGrafika";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Tło grafika";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "GRK_KolorTlaRezerwacjiNiezaplaconej";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._default_value = "((-1))";
            c._friendly_name = "Kolor tła niezapłaconej rezerwacji";

            t.AddColumn(c);

            c = new DBColumn();
            // Unlike the timestamps in DSO and EXS, this one sets neither _is_nullable nor a
            // label, so both stay at DBColumn's defaults.
            c._name = "GRK_Timestamp";
            c._type = DBTypes.TIMESTAMP;

            t.AddColumn(c);

            DBIndex i;

            i = new DBIndex();
            // GRK_ID is the only indexed column; nothing here makes GRK_Nazwa unique.
            i._name = "PK_GRK_GrafikKolory";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "GRK_ID", false, false);

            t.AddIndex(i);

            return t;
        }
    }
}
