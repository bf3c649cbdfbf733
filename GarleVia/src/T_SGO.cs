/*
 * Builds, in memory, the description of the SGO_StronyGalerieObrazki table and returns it to the
 * caller. The table has four non-nullable columns, a clustered primary key on SGO_ID and two
 * foreign keys. Each row links one SGL_StronyGalerie record to one OBR_Obrazki record, so the
 * table acts as a link table between the two.
 */
namespace GarleVia
{
	public class T_SGO
	{
		// Utworzenie tabeli
		public static DBTable CreateTable()
		{
			DBTable table = new DBTable();
			table._Name = "SGO_StronyGalerieObrazki";
			// Utworzenie kolumn
			DBColumn column = new DBColumn();
			column = new DBColumn();
			column._name = @"SGO_ID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			table.AddColumn(column);
			column = new DBColumn();
			column._name = @"SGO_SGLID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			table.AddColumn(column);
			column = new DBColumn();
			column._name = @"SGO_OBRID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			table.AddColumn(column);
			column = new DBColumn();
			column._name = @"SGO_Timestamp";
			column._type = DBTypes.TIMESTAMP;
			column._is_nullable = false;
			table.AddColumn(column);
			// Utworzenie indeksów
			DBIndex index = new DBIndex();
			index = new DBIndex();
			index._name = @"PK_SGO_StronyGalerieObrazki";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			// The first argument is the field's position in the index, and a single-column key
			// uses position 1.
			index.AddField(1, @"SGO_ID", false, false);
			table.AddIndex(index);
			// Utworzenie ograniczeń
			DBCheckConstraint check_constraint = new DBCheckConstraint();
			// Utworzenie powiązań
			DBForeignKey foreign_key = new DBForeignKey();
			// Both link columns are non-nullable, so every row must carry both a gallery ID and an
			// image ID.
			foreign_key = new DBForeignKey();
			foreign_key._name = @"FK_SGO_StronyGalerieObrazki_OBR_Obrazki";
			foreign_key._parent_column = "SGO_OBRID";
			foreign_key._referenced_object = "OBR_Obrazki";
			foreign_key._referenced_column = "OBR_ID";
			table.AddForeignKey(foreign_key);
			foreign_key = new DBForeignKey();
			foreign_key._name = @"FK_SGO_StronyGalerieObrazki_SGL_StronyGalerie";
			foreign_key._parent_column = "SGO_SGLID";
			foreign_key._referenced_object = "SGL_StronyGalerie";
			foreign_key._referenced_column = "SGL_ID";
			table.AddForeignKey(foreign_key);
			// Returns a new object on every call, and nothing is kept or shared between callers.
			return table;
		}
	}
}
