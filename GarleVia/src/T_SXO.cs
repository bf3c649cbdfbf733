/*
 * Describes the SXO_StaXObr table, which pairs an image from OBR_Obrazki with a station from
 * STA_Stanowiska and adds a display time and a date range. The method fills one DBTable with
 * columns, then indexes, then foreign keys, and returns it. Each link column gets its own
 * non-unique index, while the clustered primary key stays on SXO_ID. Most columns carry friendly
 * names, and the ID column is given the HIDE prefix.
 */
namespace GarleVia
{
	public class T_SXO
	{
		// Utworzenie tabeli
		public static DBTable CreateTable()
		{
			DBTable table = new DBTable();
			table._Name = "SXO_StaXObr";
			// Utworzenie kolumn
			DBColumn column = new DBColumn();
			column = new DBColumn();
			column._name = @"SXO_ID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = " ID";
			table.AddColumn(column);
			column = new DBColumn();
			column._name = @"SXO_OBRID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._friendly_name = @"Obrazek";
			table.AddColumn(column);
			column = new DBColumn();
			column._name = @"SXO_STAID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._friendly_name = @"Stanowisko";
			table.AddColumn(column);
			column = new DBColumn();
			// The display time is a required integer, and this method sets no unit or range for
			// it.
			column._name = @"SXO_CzasWyswietlania";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._friendly_name = @"Czas wyświetlania";
			table.AddColumn(column);
			column = new DBColumn();
			// SXO_DataOd and SXO_DataDo never set _is_nullable, so their nullability comes from
			// DBColumn's default rather than from this method.
			column._name = @"SXO_DataOd";
			column._type = DBTypes.SMALLDATETIME;
			column._friendly_name = @"Data od";
			table.AddColumn(column);
			column = new DBColumn();
			column._name = @"SXO_DataDo";
			column._type = DBTypes.SMALLDATETIME;
			column._friendly_name = @"Data do";
			table.AddColumn(column);
			column = new DBColumn();
			column._name = @"SXO_Timestamp";
			column._type = DBTypes.TIMESTAMP;
			column._is_nullable = false;
			table.AddColumn(column);
			// Utworzenie indeksów
			DBIndex index = new DBIndex();
			index = new DBIndex();
			index._name = @"IX_SXO_OBRID";
			index.AddField(1, @"SXO_OBRID", false, false);
			table.AddIndex(index);
			index = new DBIndex();
			index._name = @"IX_SXO_STAID";
			index.AddField(1, @"SXO_STAID", false, false);
			table.AddIndex(index);
			index = new DBIndex();
			index._name = @"PK_SXO_StaXObr";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, @"SXO_ID", false, false);
			table.AddIndex(index);
			// Utworzenie ograniczeń
			DBCheckConstraint check_constraint = new DBCheckConstraint();
			// Utworzenie powiązań
			DBForeignKey foreign_key = new DBForeignKey();
			// No index or key here is unique over the image and station pair, so the same image
			// may be linked to the same station in more than one row.
			foreign_key = new DBForeignKey();
			foreign_key._name = @"FK_CD_SXO_StaXObr_STA_Stanowiska";
			foreign_key._parent_column = "SXO_STAID";
			foreign_key._referenced_object = "STA_Stanowiska";
			foreign_key._referenced_column = "STA_ID";
			table.AddForeignKey(foreign_key);
			foreign_key = new DBForeignKey();
			foreign_key._name = @"FK_SXO_StaXObr_OBR_Obrazki";
			foreign_key._parent_column = "SXO_OBRID";
			foreign_key._referenced_object = "OBR_Obrazki";
			foreign_key._referenced_column = "OBR_ID";
			table.AddForeignKey(foreign_key);
			return table;
		}
	}
}
