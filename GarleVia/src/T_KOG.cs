/*
 * Builds the schema description of the KOG_KontrahenciGrupy table as a DBTable, without touching a
 * database. CreateTable fills one DBColumn per column, then registers a clustered primary key on
 * KOG_ID and six foreign keys, and returns the table. Names, types, nullability,
 * default-expression text, friendly names and Polish descriptions are all literal strings. The
 * index and foreign keys refer to columns only by name, so they depend on the matching AddColumn
 * calls earlier in the method. Each call yields a new, separate DBTable.
 */
using System.Windows.Forms;
using System.Xml.XPath;

namespace GarleVia
{
    public class T_KOG
    {
        /// <summary>
        /// Static factory that takes no input and reads no shared state, so every call builds the
        /// same definition from the literal settings below.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "KOG_KontrahenciGrupy";

			// One variable is reused for every column, but each block starts with new DBColumn(),
			// so each column's settings sit on their own object.
			DBColumn column;
			
			column = new DBColumn();
			// KOG_ID is the non-nullable key column that PK_KOG_KontrahenciGrupy indexes further
			// down; renaming it here means changing that AddField call too.
			column._name = "KOG_ID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Indeks";
			column._description = "Identyfikator grupy kontrahentów.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// Symbol and name are both non-nullable with no default, so any insert must supply
			// them.
			column._name = "KOG_Skrot";
			column._type = DBTypes.NCHAR_10_;
			column._is_nullable = false;
			column._friendly_name = "Symbol";
			column._description = "Symbol (skrót nazwy) grupy kontrahentów.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOG_Nazwa";
			column._type = DBTypes.NVARCHAR_50_;
			column._is_nullable = false;
			column._friendly_name = "Nazwa";
			column._description = "Nazwa grupy kontrahentów.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOG_CzyZablokowana";
			column._type = DBTypes.BIT;
			column._is_nullable = false;
			// Defaults are the parenthesised expression text a SQL Server default takes, e.g.
			// ((0)). Here a new group gets 0 in the blocked flag unless a value is supplied.
			column._default_value = "((0))";
			column._friendly_name = "Zablokowana";
			column._description = "Czy grupa kontrahentów zablokowana.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// _is_nullable is not set for KOG_Opis, so it keeps whatever DBColumn starts with; the
			// same holds for every later column that omits it.
			column._name = "KOG_Opis";
			column._type = DBTypes.NVARCHAR_1000_;
			column._friendly_name = "Opis";
			column._description = "Opis grupy kontrahentów";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// This flag and the next two default to ((1)), so a row inserted without them gets 1
			// in all three.
			column._name = "KOG_CzyWidocznaWDostawach";
			column._type = DBTypes.BIT;
			column._is_nullable = false;
			column._default_value = "((1))";
			column._friendly_name = "Czy widoczna w dostawach?";
			column._description = " Opisuje informacje o tym czy dana grupa kontrahentów jest widoczna w dostawach.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOG_CzyDodawanieWPOS";
			column._type = DBTypes.BIT;
			column._is_nullable = false;
			column._default_value = "((1))";
			column._friendly_name = "Czy do grupy można przypisać kontrahenta w POS-ie?";
			column._description = "Czy do danej grupy kontrahentów można przypisać kontrahenta w POS-ie ?";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOG_CzyPokazywacPrzyOtwarciuNaKontrahenta";
			column._type = DBTypes.BIT;
			column._is_nullable = false;
			column._default_value = "((1))";
			column._friendly_name = "Czy pokazywać przy otwarciu na stałego klienta";
			column._description = "Czy pokazywać przy otwarciu na stałego klienta w POS";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// TINYINT, like KOG_FPLID; both columns point at FPL_FormyPlatnosci.FPL_ID through
			// separate foreign keys below.
			column._name = "KOG_FPLIDDlaWyplatZKartKlientow";
			column._type = DBTypes.TINYINT;
			column._friendly_name = "Forma płatności dla sald";
			column._description = "Forma płatności, na którą rejestrowana jest sprzedaż pokrywana z wpłat na salda klientów. Nadpisuje ona wartość wpisaną w ogólnych parametrach.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// DECIMAL(9,2), so 12.5 is kept as 12.50. The 0–100 range given in the description is
			// not enforced by any constraint this method registers, so writers must keep it.
			column._name = "KOG_ProcentDotacji";
			column._type = DBTypes.DECIMAL_9_2_;
			column._friendly_name = "Procent dotacji";
			column._description = "Dla operacji na wpłaconym saldzie określa jaki procent ceny zostanie pokryty z wpłaconej kwoty. Wartość między 0 a 100.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// Linked to EKR_Ekrany.EKR_ID by the FK_KOG_KontrahenciGrupy_EKR_Ekrany key added
			// below.
			column._name = "KOG_EKRIDStartowy";
			column._type = DBTypes.INT;
			column._friendly_name = "Ekran startowy w POS-ie";
			column._description = "Ekran startowy dla danego kontrahenta w POS-ie";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// Non-nullable with default ((0)); by its description 0 means no accrual, so a row
			// inserted without this value gets that meaning.
			column._name = "KOG_OkresNaliczaniaRabatuDni";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._default_value = "((0))";
			column._friendly_name = "Okres naliczania rabatu dni";
			column._description = " 0 oznacza brak naliczania";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOG_IloscDniPrzedluzeniaKarencji";
			column._type = DBTypes.INT;
			column._friendly_name = "Ilość dni przedlużenia karencji";
			column._description = " Ilość dni automatycznego przedlużenia karencji wykonania obrotów do naliczenia rabatu";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// Sets no description, unlike most columns; it is one of two columns tied to
			// FRB_FormyRabatowania.FRB_ID.
			column._name = "KOG_FRBIDWOkresieKarencji";
			column._type = DBTypes.INT;
			column._friendly_name = "Forma rabatowania w okresie karencji";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOG_KwotaObrotuBlokadyNaliczaniaRabatow";
			column._type = DBTypes.DECIMAL_9_2_;
			column._friendly_name = "Kwota obrotu przy jakiej blokować naliczanie rabatów";
			column._description = "Zejście do tej kwoty obrotu automatycznie zablokuje naliczanie rabatów dla klienta";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// Defaults to ((0)) and has no description; only its friendly name explains it.
			column._name = "KOG_CzyKlientZewnetrznegoSystemuHotelowego";
			column._type = DBTypes.BIT;
			column._is_nullable = false;
			column._default_value = "((0))";
			column._friendly_name = "Czy pobrana z zewnetrznego systemu hotelowego ?";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// This column and the next are hidden with HIDE, non-nullable and default to ((0)), so
			// rows inserted without the amounts hold 0.00.
			column._name = "KOG_OplataKlimatycznaDorosli";
			column._type = DBTypes.DECIMAL_9_2_;
			column._is_nullable = false;
			column._default_value = "((0))";
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Opłata klimatyczna dorośli";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOG_OplataKlimetycznaDzieci";
			column._type = DBTypes.DECIMAL_9_2_;
			column._is_nullable = false;
			column._default_value = "((0))";
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Opłata klimatyczna dzieci";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// The second column tied to FRB_FormyRabatowania; its foreign key carries the suffix 1
			// to keep the name distinct.
			column._name = "KOG_FRBID";
			column._type = DBTypes.INT;
			column._friendly_name = "Domyślna forma rabatowania";
			column._description = "Forma rabatowania proponowana przy edycji kontrahenta należącego do grupy";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOG_FPLID";
			column._type = DBTypes.TINYINT;
			column._friendly_name = "Domyślna forma płatności";
			column._description = "Forma platności proponowana przy edycji kontrahenta należącego do grupy";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// Linked to CEN_Cenniki.CEN_ID by the first foreign key below.
			column._name = "KOG_CENID";
			column._type = DBTypes.INT;
			column._friendly_name = "Domyślny cennik";
			column._description = "Cennik proponowany przy edycji kontrahenta należącego do grupy";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOG_CzyZbieraPunkty";
			column._type = DBTypes.BIT;
			column._is_nullable = false;
			column._default_value = "((1))";
			column._friendly_name = "Punkty";
			column._description = "Czy kontrahenci zbierają punkty";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// A hidden flag that defaults to ((1)), so new rows get 1 unless told otherwise.
			column._name = "KOG_CzyOznaczacKontrahentowDoWysylki";
			column._type = DBTypes.BIT;
			column._is_nullable = false;
			column._default_value = "((1))";
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Czy wysyłać kontrahentów z grupy";
			column._description = "Czy kontrahenci z danej grupy podlegają synchronizacji w sieci lokali";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOG_CzyZablokowaneWplatyNaSaldo";
			column._type = DBTypes.BIT;
			column._is_nullable = false;
			column._default_value = "((0))";
			column._friendly_name = "Blokować wpłaty";
			column._description = "Czy blokować możliwość zasilenia konta  wpłatą na saldo";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "KOG_CzyWidocznaWHotelu";
			column._type = DBTypes.BIT;
			column._is_nullable = false;
			column._default_value = "((1))";
			column._friendly_name = "Czy widoczna w hotelu?";
			column._description = "Opisuje informacje o tym czy dana grupa kontrahentów jest widoczna w oknie Edycji rezerwacji.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// The timestamp closes the column list; it is non-nullable and has no friendly name or
			// description.
			column._name = "KOG_Timestamp";
			column._type = DBTypes.TIMESTAMP;
			column._is_nullable = false;
			
			table.AddColumn( column );
			
            DBIndex index;

            index = new DBIndex();
            // A clustered, unique primary key constraint over KOG_ID alone.
            index._name = "PK_KOG_KontrahenciGrupy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KOG_ID", false, false);

            table.AddIndex(index);

            DBCheckConstraint check;

            DBForeignKey fgKey;

            // Each foreign key names the constraint, the local column, the referenced table and
            // its key column as plain strings. These must match the columns added above exactly.
            fgKey = new DBForeignKey();
            fgKey._name = "FK_KOG_KontrahenciGrupy_CEN_Cenniki";
            fgKey._parent_column = "KOG_CENID";
            fgKey._referenced_object = "CEN_Cenniki";
            fgKey._referenced_column = "CEN_ID";

            table.AddForeignKey(fgKey);

            fgKey = new DBForeignKey();
            fgKey._name = "FK_KOG_KontrahenciGrupy_EKR_Ekrany";
            fgKey._parent_column = "KOG_EKRIDStartowy";
            fgKey._referenced_object = "EKR_Ekrany";
            fgKey._referenced_column = "EKR_ID";

            table.AddForeignKey(fgKey);

            fgKey = new DBForeignKey();
            fgKey._name = "FK_KOG_KontrahenciGrupy_FPL_FormyPlatnosci";
            fgKey._parent_column = "KOG_FPLID";
            fgKey._referenced_object = "FPL_FormyPlatnosci";
            fgKey._referenced_column = "FPL_ID";

            table.AddForeignKey(fgKey);

            fgKey = new DBForeignKey();
            // Second key to FPL_FormyPlatnosci; the trailing 1 keeps its constraint name distinct
            // from the first, since both reference the same table and column.
            fgKey._name = "FK_KOG_KontrahenciGrupy_FPL_FormyPlatnosci1";
            fgKey._parent_column = "KOG_FPLIDDlaWyplatZKartKlientow";
            fgKey._referenced_object = "FPL_FormyPlatnosci";
            fgKey._referenced_column = "FPL_ID";

            table.AddForeignKey(fgKey);

            fgKey = new DBForeignKey();
            fgKey._name = "FK_KOG_KontrahenciGrupy_FRB_FormyRabatowania";
            fgKey._parent_column = "KOG_FRBIDWOkresieKarencji";
            fgKey._referenced_object = "FRB_FormyRabatowania";
            fgKey._referenced_column = "FRB_ID";

            table.AddForeignKey(fgKey);

            fgKey = new DBForeignKey();
            // Likewise the second key to FRB_FormyRabatowania, distinguished only by the trailing
            // 1.
            fgKey._name = "FK_KOG_KontrahenciGrupy_FRB_FormyRabatowania1";
            fgKey._parent_column = "KOG_FRBID";
            fgKey._referenced_object = "FRB_FormyRabatowania";
            fgKey._referenced_column = "FRB_ID";

            table.AddForeignKey(fgKey);


            // The filled table goes back to the caller; nothing in this method applies it to a
            // database.
            return table;
        }

    }
}
