/*
 * Describes the TSZ_TypySystemowZewnetrznych table, a plain list of an integer ID and a required
 * name of up to 50 characters. The method gives it a clustered primary key on TSZ_ID, adds no
 * foreign keys, and returns the new DBTable.
 */
namespace GarleVia
{
	public class T_TSZ
	{
		// Utworzenie tabeli
		public static DBTable CreateTable()
		{
			DBTable table = new DBTable();
			table._Name = "TSZ_TypySystemowZewnetrznych";
			// Utworzenie kolumn
			DBColumn column = new DBColumn();
			column = new DBColumn();
			column._name = @"TSZ_ID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			table.AddColumn(column);
			column = new DBColumn();
			// Nothing makes the name unique, because only TSZ_ID is keyed.
			column._name = @"TSZ_Nazwa";
			column._type = DBTypes.NVARCHAR_50_;
			column._is_nullable = false;
			table.AddColumn(column);
			// Utworzenie indeksów
			DBIndex index = new DBIndex();
			index = new DBIndex();
			index._name = @"PK_TSZ_TypySystemowZewnetrznych";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, @"TSZ_ID", false, false);
			table.AddIndex(index);
			// Utworzenie ograniczeń
			DBCheckConstraint check_constraint = new DBCheckConstraint();
			// Utworzenie powiązań
			DBForeignKey foreign_key = new DBForeignKey();
			return table;
		}
	}
}
