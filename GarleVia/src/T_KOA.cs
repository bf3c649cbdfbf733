/*
 * Describes KOA_KontrahenciOperacjeAutomatyczne, the table of scheduled balance operations for a
 * customer group. It holds the sales-station group that triggers an operation, a start date with
 * month and day intervals, amounts to add or to set, a points cost, target and source article or
 * category, a block flag and the last run date. CreateTable fills a new DBTable with seventeen
 * columns, seven indexes and five foreign keys, in that order, and returns it. Nothing is shared
 * between calls.
 */
using System.Data.SqlClient;
using GarleVia;

namespace GarleVia
{
    public class T_KOA
    {
        public static DBTable CreateTable()
        {
            DBTable tbl = new GarleVia.DBTable();
            tbl._Name = "KOA_KontrahenciOperacjeAutomatyczne";
            //dodanie kolumn
            DBColumn column = new DBColumn();
            column = new DBColumn();
			column._name = "KOA_ID"; 
			column._type = DBTypes.INT; 
			column._is_nullable = false; 
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Indeks"; 
			column._description = "Identyfikator wewnętrzny operacji automatycznej";
			tbl.AddColumn(column);
			column = new DBColumn();
			// KOA_Nr is an ordinal kept apart from the KOA_ID key, and the IX_KOANR index below
			// covers it.
			column._name = "KOA_Nr"; 
			column._type = DBTypes.INT; 
			column._is_nullable = false; 
			column._friendly_name = "Numer"; 
			column._description = "Numer porządkowy ";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "KOA_Nazwa"; 
			column._type = DBTypes.NVARCHAR_50_; 
			column._is_nullable = false; 
			column._friendly_name = "Nazwa"; 
			column._description = "Nazwa identyfikująca operacje automatyczną";
			tbl.AddColumn(column);
			column = new DBColumn();
			// KOA_SSGID is SMALLINT, so SSG_ID in SSG_StanowiskaSprzedazyGrupy must also be
			// SMALLINT for the foreign key below. Its description says the operation runs when a
			// shift is opened on this station group.
			column._name = "KOA_SSGID"; 
			column._type = DBTypes.SMALLINT; 
			column._is_nullable = false; 
			column._friendly_name = "Grupa stanowisk sprzedaży"; 
			column._description = "Otwarcie zmiany na tej grupie stanowisk sprzedaży spowoduje wykonanie operacji ";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "KOA_KOGID"; 
			column._type = DBTypes.INT; 
			column._is_nullable = false; 
			column._friendly_name = "Grupa kontrahentów"; 
			column._description = "Operacja dotyczy wskazanej grupy kontrahentów";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "KOA_DataStart"; 
			column._type = DBTypes.SMALLDATETIME; 
			column._is_nullable = false; 
			column._friendly_name = "Rozpocznij od"; 
			column._description = "Pierwsza operacja zostanie wykonana danego dnia, kolejne wg ustawionego interwału.";
			tbl.AddColumn(column);
			column = new DBColumn();
			// Both interval columns default to 0 through the SQL Server expression ((0)). The
			// descriptions say the first run happens on KOA_DataStart and later runs come every N
			// months or days counted from it. For example, a month interval of 3 with a day
			// interval of 0 means a run every third month after the start date.
			column._name = "KOA_InterwalMiesiecy"; 
			column._type = DBTypes.SMALLINT; 
			column._is_nullable = false; 
			column._default_value = "((0))"; 
			column._friendly_name = "Interwał miesięcy"; 
			column._description = "Co ile miesięcy od daty startowej ma być wykonywana operacja.";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "KOA_InterwalDni"; 
			column._type = DBTypes.SMALLINT; 
			column._is_nullable = false; 
			column._default_value = "((0))"; 
			column._friendly_name = "Interwał dni"; 
			column._description = "Co ile dni od daty startowej ma być wykonywana operacja.";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "KOA_KwotaDodawana"; 
			column._type = DBTypes.DECIMAL_9_2_; 
			// The only column here with the NEGATIVE_VALUE prefix. Its description treats this
			// amount as added to the customer's balance, and KOA_KosztujePunkty applies to it.
			column._column_prefix = DBColumnPrefixes.NEGATIVE_VALUE;
			column._friendly_name = "Kwota dodawana do salda"; 
			column._description = "Wartość kwoty jaka ma zostać dodana do salda kontrahenta podczas wykonania operacji";
			tbl.AddColumn(column);
			column = new DBColumn();
			// The description says that setting a balance takes priority over adding to it and can
			// be used to zero the balance. When both amounts are filled, the set value is the one
			// the description says wins.
			column._name = "KOA_KwotaUstawiana"; 
			column._type = DBTypes.DECIMAL_9_2_; 
			column._friendly_name = "Wartość ustalana"; 
			column._description = "Wartość ustawiana na saldzie kontrahenta podczas wykoanania operacji. Może słuzyć do zerowania salda. Operacje ustalania salda mają priorytet nad operacjami dodawania do salda.";
			tbl.AddColumn(column);
			column = new DBColumn();
			// The description says the charge repeats: for every P points on the customer's
			// account, an amount K from KOA_KwotaDodawana is paid in. With P = 100 and K = 5, an
			// account holding 200 points gives two payments of 5, which is 10 in total.
			column._name = "KOA_KosztujePunkty"; 
			column._type = DBTypes.INT; 
			column._friendly_name = "Ile punktów kosztuje dodawana kwota"; 
			column._description = @"Ile punktów pobrać z konta klienta, aby wykonać wpłatę. Działanie jest wielokrotne, czyli za każde P punktów wpłaca K kwotę. Pole odnosi się do pola kwoty dodawanej.";
			tbl.AddColumn(column);
			column = new DBColumn();
			// The descriptions say that leaving the target article or the target category empty
			// applies the operation to the balance of every article or every category. Both
			// columns are linked by foreign keys below.
			column._name = "KOA_ARTID"; 
			column._type = DBTypes.INT; 
			column._friendly_name = "Artykuł docelowy"; 
			column._description = "Saldo  danego kontrahenta przypisane do tego artykułu zostanie zmienione podczas operacji. Jeśli saldo ma dotyczyć wszystkich artykułów to należy pozostawić puste.";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "KOA_KATID"; 
			column._type = DBTypes.INT; 
			column._friendly_name = "Kategoria docelowa"; 
			column._description = "Saldo tej kategorii danego kontrahenta zostanie zmienione podczas operacji. Jeśli saldo ma dotyczyć wszystkich kategorii to należy pozostawić puste.";
			tbl.AddColumn(column);
			column = new DBColumn();
			// The description says the amount is taken from this category's balance, and if that
			// balance is too small only what remains is moved. For example, a source balance of
			// 3.00 against an amount of 5.00 moves 3.00.
			column._name = "KOA_KATIDZrodlo"; 
			column._type = DBTypes.INT; 
			column._friendly_name = "Kategoria zródłowa"; 
			column._description = "Z saldo tej kategorii danego kontrahenta zostanie pobrana kwota ustawiana lub dodawana. Jeśli saldo źródłowej będzie zbyt małe zostanie przelana tylko pozostała na saldzie kwota.";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "KOA_CzyZablokowany"; 
			column._type = DBTypes.BIT; 
			column._is_nullable = false; 
			column._default_value = "((0))"; 
			column._friendly_name = "Czy zablokowany"; 
			column._description = "Czy dana operacja jest zablokowana i nie będzie wykonana";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "KOA_DataOstatniegoUruchomienia"; 
			column._type = DBTypes.SMALLDATETIME; 
			// Carries the READ_ONLY prefix and records when the operation last ran.
			column._column_prefix = DBColumnPrefixes.READ_ONLY;
			column._friendly_name = "Data ostatniego uruchomienia"; 
			column._description = "Określa kiedy ostatnio była uruchomiona ta automatyczna operacja";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "KOA_Timestamp"; 
			column._type = DBTypes.TIMESTAMP; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			//dodanie indeksów
			DBIndex idx = new DBIndex();
			idx = new DBIndex();
			idx._name = "IX_KOA_ARTID"; 
			idx.AddField(1, "KOA_ARTID", false, false);
			tbl.AddIndex(idx);
			idx = new DBIndex();
			idx._name = "IX_KOA_DataStart"; 
			idx.AddField(1, "KOA_DataStart", false, false);
			tbl.AddIndex(idx);
			idx = new DBIndex();
			idx._name = "IX_KOA_KOGID"; 
			idx.AddField(1, "KOA_KOGID", false, false);
			tbl.AddIndex(idx);
			idx = new DBIndex();
			// Position 1 of this composite index is KOA_SSGID and position 2 is KOA_KOGID. Rows
			// are therefore ordered by sales-station group first, then by customer group within
			// each station group.
			idx._name = "IX_KOA_KOGIDSSGID"; 
			idx.AddField(1, "KOA_SSGID", false, false);
			idx.AddField(2, "KOA_KOGID", false, false);
			tbl.AddIndex(idx);
			idx = new DBIndex();
			idx._name = "IX_KOA_SSGID"; 
			idx.AddField(1, "KOA_SSGID", false, false);
			tbl.AddIndex(idx);
			idx = new DBIndex();
			// None of the six secondary indexes sets _is_unique; only the primary key below sets
			// it to true.
			idx._name = "IX_KOANR"; 
			idx.AddField(1, "KOA_Nr", false, false);
			tbl.AddIndex(idx);
			idx = new DBIndex();
			idx._name = "PK_KOA_KontrahenciOperacjeAutomatyczne"; 
			idx._is_unique = true; 
			idx._is_primary_key = true; 
			idx._is_clustered = true; 
			idx._is_constraint = true;
			idx.AddField(1, "KOA_ID", false, false);
			tbl.AddIndex(idx);
			//dodanie ograniczen
			DBCheckConstraint cc = new DBCheckConstraint();
            //dodanie kluczy obcych 
			DBForeignKey key = new DBForeignKey();
			key = new DBForeignKey();
			key._name = "FK_KOA_KontrahenciOperacjeAutomatyczne_ART_Artykuly"; 
			key._parent_column = "KOA_ARTID"; 
			key._referenced_object = "ART_Artykuly"; 
			key._referenced_column = "ART_ID";
			tbl.AddForeignKey(key);
			key = new DBForeignKey();
			key._name = "FK_KOA_KontrahenciOperacjeAutomatyczne_KAT_Kategorie"; 
			key._parent_column = "KOA_KATID"; 
			key._referenced_object = "KAT_Kategorie"; 
			key._referenced_column = "KAT_ID";
			tbl.AddForeignKey(key);
			key = new DBForeignKey();
			// KAT_Kategorie is referenced twice, once from the target category column and once
			// from the source category column. This second key takes the suffix 1 so the two
			// constraint names stay distinct.
			key._name = "FK_KOA_KontrahenciOperacjeAutomatyczne_KAT_Kategorie1"; 
			key._parent_column = "KOA_KATIDZrodlo"; 
			key._referenced_object = "KAT_Kategorie"; 
			key._referenced_column = "KAT_ID";
			tbl.AddForeignKey(key);
			key = new DBForeignKey();
			key._name = "FK_KOA_KontrahenciOperacjeAutomatyczne_KOG_KontrahenciGrupy"; 
			key._parent_column = "KOA_KOGID"; 
			key._referenced_object = "KOG_KontrahenciGrupy"; 
			key._referenced_column = "KOG_ID";
			tbl.AddForeignKey(key);
			key = new DBForeignKey();
			// The last key ties the trigger column to its station group; it is added in the same
			// way as the four keys before it.
			key._name = "FK_KOA_KontrahenciOperacjeAutomatyczne_SSG_StanowiskaSprzedazyGrupy"; 
			key._parent_column = "KOA_SSGID"; 
			key._referenced_object = "SSG_StanowiskaSprzedazyGrupy"; 
			key._referenced_column = "SSG_ID";
			tbl.AddForeignKey(key);
            return tbl;
        }
	}
}
