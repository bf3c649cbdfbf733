/*
 * Describes the XXZ_ZasXPod table, which links a resource in ZAS_Zasoby to an extra room in
 * POD_PomieszczeniaDodatkowe. The method adds four required columns, a two-column index and a
 * clustered primary key on XXZ_ID. It then adds one foreign key per link column and returns the
 * new DBTable. Only the ID column gets the HIDE prefix, and the two link columns carry friendly
 * names.
 */
namespace GarleVia
{
	public class T_XXZ
	{
		// Utworzenie tabeli
		public static DBTable CreateTable()
		{
			DBTable table = new DBTable();
			table._Name = "XXZ_ZasXPod";
			// Utworzenie kolumn
			DBColumn column = new DBColumn();
			column = new DBColumn();
			column._name = @"XXZ_ID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = " ID";
			table.AddColumn(column);
			column = new DBColumn();
			column._name = @"XXZ_ZASID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._friendly_name = @"Zasób";
			table.AddColumn(column);
			column = new DBColumn();
			column._name = @"XXZ_PODID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._friendly_name = @"Pomieszczenie dodatkowe";
			table.AddColumn(column);
			column = new DBColumn();
			column._name = @"XXZ_Timestamp";
			column._type = DBTypes.TIMESTAMP;
			column._is_nullable = false;
			table.AddColumn(column);
			// Utworzenie indeksów
			DBIndex index = new DBIndex();
			index = new DBIndex();
			// The index orders by XXZ_ZASID first and then XXZ_PODID, so it serves lookups by
			// resource alone or by both columns. It is not marked unique, so a resource and room
			// pair may repeat.
			index._name = @"IX_XXZ_DOdatkowy";
			index.AddField(1, @"XXZ_ZASID", false, false);
			index.AddField(2, @"XXZ_PODID", false, false);
			table.AddIndex(index);
			index = new DBIndex();
			index._name = @"PK_XXZ_ZasXPod";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, @"XXZ_ID", false, false);
			table.AddIndex(index);
			// Utworzenie ograniczeń
			DBCheckConstraint check_constraint = new DBCheckConstraint();
			// Utworzenie powiązań
			DBForeignKey foreign_key = new DBForeignKey();
			// Both link columns are non-nullable, so every row must carry both a room ID and a
			// resource ID.
			foreign_key = new DBForeignKey();
			foreign_key._name = @"FK_CD_XXZ_ZasXPod_POD_PomieszczeniaDodatkowe";
			foreign_key._parent_column = "XXZ_PODID";
			foreign_key._referenced_object = "POD_PomieszczeniaDodatkowe";
			foreign_key._referenced_column = "POD_ID";
			table.AddForeignKey(foreign_key);
			foreign_key = new DBForeignKey();
			foreign_key._name = @"FK_CD_XXZ_ZasXPod_ZAS_Zasoby";
			foreign_key._parent_column = "XXZ_ZASID";
			foreign_key._referenced_object = "ZAS_Zasoby";
			foreign_key._referenced_column = "ZAS_ID";
			table.AddForeignKey(foreign_key);
			return table;
		}
	}
}
