/*
 * Builds, on each call to the static CreateTable, a new in-memory DBTable describing
 * ARC_ArtykulyCechy and returns it. The description holds the columns in the order they are added,
 * a unique index on ARC_Nr, a clustered primary key on ARC_ID and a check constraint that keeps
 * ARC_Nr positive. No state is shared between calls, so each caller gets its own object to change.
 */
#pragma warning disable 0472
#pragma warning disable 0809
#pragma warning disable 0675

namespace GarleVia {
	public class T_ARC {
		public static DBTable CreateTable() {
			DBTable t = new DBTable();
			t._Name="ARC_ArtykulyCechy";
			DBColumn c;
			// Every column gets a new DBColumn before its AddColumn, so no setting carries over
			// from one column to the next through the reused variable c. Properties that are not
			// assigned keep whatever DBColumn starts them with.
			c = new DBColumn();
			c._name = "ARC_ID";
			c._type = DBTypes.SMALLINT;
			c._is_nullable = false;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = " Indeks";
			c._description = " Klucz główny w tabeli cech artykułów.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ARC_Nr";
			c._type = DBTypes.SMALLINT;
			c._is_nullable = false;
			c._friendly_name = "Numer";
			c._description = " Liczba porządkująca cechy artykułów.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ARC_Skrot";
			c._type = DBTypes.NCHAR_10_;
			c._is_nullable = false;
			c._friendly_name = "Symbol";
			c._description = " Symbol (skrót) cechy artykułu.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ARC_Nazwa";
			c._type = DBTypes.NVARCHAR_50_;
			c._is_nullable = false;
			c._friendly_name = "Nazwa";
			c._description = " Pełna nazwa cechy artykułu.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ARC_CzyKalkulowac";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			// Defaults are written as SQL Server default expressions in doubled parentheses, so a
			// row inserted without this flag gets 1.
			c._default_value = "((1))";
			c._friendly_name = "Kalkulacja";
			c._description = " Flaga określająca, czy wartość cechy ma być wyliczana w kalkulacji.";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ARC_CzyCechaTypuAlergen";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._friendly_name = "Czy cecha typu alergen ?";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ARC_CzywartoscProcentowa";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._friendly_name = "Czy wartość w procentach ?";
			c._description = " Opisuje czy wartość cechy wyrażana jest w procentach czy w jednostkach bezwzględnych";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ARC_CzyPrezentowacNaLiscieDokumentow";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((1))";
			c._friendly_name = "Czy pokazywać na liście dokumentów?";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ARC_CzyPrezentowacNaWydrukach";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((1))";
			c._friendly_name = "Czy prezentować na wydrukach ?";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ARC_NumerZewnetrzny";
			c._type = DBTypes.INT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._friendly_name = "Numer zewnętrzny";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ARC_JM";
			c._type = DBTypes.NCHAR_10_;
			c._is_nullable = false;
			// This default is the quoted string literal 'g' in the same expression form, unlike
			// the numeric defaults above.
			c._default_value = "('g')";
			c._friendly_name = "Jednostka miary";
			t.AddColumn(c);
			c = new DBColumn();
			c._name = "ARC_Timestamp";
			c._type = DBTypes.TIMESTAMP;
			c._is_nullable = false;
			t.AddColumn(c);
			DBIndex i;
			i = new DBIndex();
			// The unique index works with the check constraint at the end to keep ARC_Nr a
			// distinct positive number per row. Inserting Nr 0 fails the check, and a second row
			// with Nr 3 fails the index.
			i._name = "IX_ARC_UnikalnyNumeCechy";
			i._is_unique = true;
			// The first argument of AddField is the field's position within the index, counted
			// from 1.
			i.AddField(1, "ARC_Nr", false, false);
			t.AddIndex(i);
			i = new DBIndex();
			i._name = "PK_ARC_ArtykulyCechy";
			i._is_unique = true;
			i._is_primary_key = true;
			i._is_clustered = true;
			i._is_constraint = true;
			i.AddField(1, "ARC_ID", false, false);
			t.AddIndex(i);
			DBCheckConstraint cc;
			cc = new DBCheckConstraint();
			cc._name = "CK_ARC_ArtykulyCechy";
			cc._text = "([ARC_Nr]>(0))";
			t.AddCheckConstraint(cc);
			return t;
		}
	}
}
