/*
 * Describes RMN_RaportyMakraNaglowki as a DBTable and returns a fresh object per call. It has an
 * ID, a name and two nullable NVARCHAR_100_ mail columns. The rest are BIT flags, each
 * non-nullable with a default of ((0)) or ((1)), and a timestamp. Every column except
 * RMN_Timestamp sets _description next to _friendly_name. The only index is a clustered primary
 * key on RMN_ID, and no foreign keys are added.
 */
namespace GarleVia
{
    public class T_RMN
    {
        public static DBTable CreateTable()
        {
            #region Generated from TablesSchema.xml

            DBTable tTable = new DBTable();

			        tTable._Name = "RMN_RaportyMakraNaglowki";
		// Each block below assigns a new DBColumn before filling it, so a _default_value or
		// _description from one column cannot leak into the next one.
		DBColumn tColumn = new DBColumn();

		tColumn = new DBColumn();
		tColumn._name = "RMN_ID";
		tColumn._type = DBTypes.INT;
		tColumn._is_nullable = false;
		tColumn._column_prefix = DBColumnPrefixes.HIDE;
		tColumn._friendly_name = "Identyfikator tabeli";
		tColumn._description = "Identyfikator tabeli";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "RMN_Nazwa";
		tColumn._type = DBTypes.NVARCHAR_50_;
		tColumn._is_nullable = false;
		tColumn._friendly_name = "Nazwa";
		tColumn._description = "Nazwa makra raportów";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "RMN_CzyNaDrukarke";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		// Defaults are passed as SQL expression text in doubled parentheses. A row inserted
		// without this flag gets 1, while the next three flags start at 0.
		tColumn._default_value = "((1))";
		tColumn._friendly_name = "Drukować na drukarce raportów";
		tColumn._description = "Czy drukować raporty na drukarce raportów";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "RMN_CzyNaMailaPDF";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Wysyłać na maila w postaci PDF";
		tColumn._description = "Czy wysyłać raporty na maila w postaci plików PDF";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "RMN_CzyNaMailaXLS";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Wysyłać na maila w postaci XLS";
		tColumn._description = "Czy wysyłać raporty na maila w postaci plików XLS";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "RMN_CzyPakowac";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((0))";
		tColumn._friendly_name = "Pakować dane przed wysyłką";
		tColumn._description = "Czy pakować plik raportów do formatu ZIP przed wysyłką";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		// The two mail columns are the only ones in this table that leave _is_nullable at the
		// DBColumn default instead of setting it to false.
		tColumn._name = "RMN_MailDoWysylki";
		tColumn._type = DBTypes.NVARCHAR_100_;
		tColumn._friendly_name = "Adres mail do wysyłki raportów";
		tColumn._description = "Adres mail do wysyłki raportów";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "RMN_MailDoWysylkiFK";
		tColumn._type = DBTypes.NVARCHAR_100_;
		tColumn._friendly_name = "Adres mail do wysyłki pliku FK";
		tColumn._description = "Adres mail do wysyłki pliku do systemu FK";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "RMN_CzyCenyPrzyNaglowkachZestawow";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((1))";
		tColumn._friendly_name = "Ceny przy nagłówkach zestawów - sprzedaż";
		tColumn._description = "Czy w raporcie sprzedaży ceny przypisane do nagłówków zestawów";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "RMN_CzyKosztyPrzyNaglowkachZestawow";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((1))";
		tColumn._friendly_name = "Koszty przy nagłówkach zestawów - sprzedaż";
		tColumn._description = "Czy w raporcie sprzedaży koszty przypisane do nagłówków zestawów";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "RMN_CzyPelneDane";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((1))";
		tColumn._friendly_name = "Pełne dane - sprzedaż";
		tColumn._description = "Czy do raportu sprzedaży pobierać pełne dane";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "RMN_CzyVATZgodnyZDF";
		tColumn._type = DBTypes.BIT;
		tColumn._is_nullable = false;
		tColumn._default_value = "((1))";
		tColumn._friendly_name = "VAT zgodny z DF - sprzedaż";
		// The dependency on RMN_CzyPelneDane stated in the description exists only as text. This
		// definition adds no check constraint linking the two flags, so the table can store 1 here
		// with 0 there.
		tColumn._description = "Czy w raporcie sprzedaży VAT przeliczać zgodnie z drukarką fiskalną. Wymaga zaznaczenia pełnych danych";
		tTable.AddColumn(tColumn);

		tColumn = new DBColumn();
		tColumn._name = "RMN_Timestamp";
		tColumn._type = DBTypes.TIMESTAMP;
		tColumn._is_nullable = false;
		tTable.AddColumn(tColumn);

	DBIndex tIndex = new DBIndex();

		tIndex = new DBIndex();
		tIndex._name = "PK_RMN_RaportyMakraNaglowki";
		tIndex._is_unique = true;
		tIndex._is_primary_key = true;
		tIndex._is_clustered = true;
		tIndex._is_constraint = true;
		// RMN_ID alone forms the primary key, which is the table's only index.
		tIndex.AddField(1, "RMN_ID", false, false);
		tTable.AddIndex(tIndex);

	DBCheckConstraint tCheckConstraint = new DBCheckConstraint();

	DBForeignKey tForeignKey = new DBForeignKey();

            #endregion

            return tTable;
        }

    }
}
