/*
 * Describes the TEL_Telefony table of phone numbers, where each row is tied to one contractor in
 * KON_Kontrahenci through TEL_KONID. The method builds five columns, four indexes and one foreign
 * key into a new DBTable and returns it. Besides the clustered primary key on TEL_ID, separate
 * indexes cover the contractor and the number. A unique two-column index keeps each contractor's
 * numbers distinct. A bit column defaulting to 1 has a friendly name tied to synchronisation.
 */
namespace GarleVia
{
	public class T_TEL
	{
		// Utworzenie tabeli
		public static DBTable CreateTable()
		{
			DBTable table = new DBTable();
			table._Name = "TEL_Telefony";
			// Utworzenie kolumn
			DBColumn column = new DBColumn();
			column = new DBColumn();
			column._name = @"TEL_ID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = @"Indeks";
			column._description = " Identyfikator tabeli zawierającej numery telefonów klientów.";
			table.AddColumn(column);
			column = new DBColumn();
			column._name = @"TEL_KONID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._friendly_name = @"Kontrahent";
			column._description = @"Identyfkator kontrahenta.";
			table.AddColumn(column);
			column = new DBColumn();
			column._name = @"TEL_Numer";
			column._type = DBTypes.NVARCHAR_50_;
			column._is_nullable = false;
			column._friendly_name = @"Telefon";
			column._description = " Numer telefonu kontrahenta.";
			table.AddColumn(column);
			column = new DBColumn();
			column._name = @"TEL_CzyWysylac";
			column._type = DBTypes.BIT;
			column._is_nullable = false;
			// The default expression sets the flag to 1 when a row is inserted without a value for
			// it.
			column._default_value = "((1))";
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = @"Czy wysyłać w synchronizacji w sieci lokali";
			table.AddColumn(column);
			column = new DBColumn();
			column._name = @"TEL_Timestamp";
			column._type = DBTypes.TIMESTAMP;
			column._is_nullable = false;
			table.AddColumn(column);
			// Utworzenie indeksów
			DBIndex index = new DBIndex();
			index = new DBIndex();
			index._name = @"IX_TEL";
			index.AddField(1, @"TEL_KONID", false, false);
			table.AddIndex(index);
			index = new DBIndex();
			index._name = @"IX_TEL_Numer";
			index.AddField(1, @"TEL_Numer", false, false);
			table.AddIndex(index);
			index = new DBIndex();
			// This index is unique over the pair TEL_KONID, TEL_Numer, in that order. For example,
			// contractor 5 cannot hold number 123 twice, yet contractor 7 may also hold 123, since
			// IX_TEL_Numer on its own is not unique.
			index._name = @"IX_TEL_NumerKONID";
			index._is_unique = true;
			index.AddField(1, @"TEL_KONID", false, false);
			index.AddField(2, @"TEL_Numer", false, false);
			table.AddIndex(index);
			index = new DBIndex();
			index._name = @"PK_TEL_Telefony";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, @"TEL_ID", false, false);
			table.AddIndex(index);
			// Utworzenie ograniczeń
			DBCheckConstraint check_constraint = new DBCheckConstraint();
			// Utworzenie powiązań
			DBForeignKey foreign_key = new DBForeignKey();
			foreign_key = new DBForeignKey();
			foreign_key._name = @"FK_CD_TEL_Telefony_KON_Kontrahenci";
			foreign_key._parent_column = "TEL_KONID";
			foreign_key._referenced_object = "KON_Kontrahenci";
			foreign_key._referenced_column = "KON_ID";
			table.AddForeignKey(foreign_key);
			return table;
		}
	}
}
