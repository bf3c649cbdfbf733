/*
 * Describes the small DOT_DokumentyTypy lookup table: a TINYINT key, a fixed-width symbol and a
 * name, with a clustered primary key on DOT_ID. The table has no check constraints or foreign
 * keys.
 */
namespace GarleVia
{
	public class T_DOT
	{
		public static DBTable CreateTable()
		{
			DBTable ret = new DBTable();
			ret._Name = @"DOT_DokumentyTypy";


			DBColumn col = new DBColumn();
			col = new DBColumn();
			col._name = @"DOT_ID";
			// TINYINT limits DOT_ID to the range 0 to 255, so the table holds at most 256 types.
			// Any foreign key column that points at it must also be TINYINT.
			col._type = DBTypes.TINYINT;
			col._is_nullable = false;
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = @"Indeks";
			col._description = @" Identyfikator tabeli typów dokumentów ";

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DOT_Skrot";
			// NCHAR(10) is fixed width, so SQL Server pads shorter symbols with spaces. For
			// example, 'FV' is stored as 'FV' followed by eight spaces.
			col._type = DBTypes.NCHAR_10_;
			col._is_nullable = false;
			col._friendly_name = @"Symbol";
			col._description = @" Symbol typu dokumentu.";

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DOT_Nazwa";
			col._type = DBTypes.NVARCHAR_50_;
			col._is_nullable = false;
			col._friendly_name = @"Nazwa";
			col._description = @" Nazwa typu dokumentu, wykorzystywany w tabeli DOR_DokumentyRodzaje.";

			ret.AddColumn(col);



			DBIndex ind = new DBIndex();
			ind = new DBIndex();
			ind._name = @"PK_DOT_DokumentyTypy";
			ind._is_unique = true;
			ind._is_primary_key = true;
			ind._is_clustered = true;
			ind._is_constraint = true;
			ind.AddField(1, "DOT_ID", false, false);

			ret.AddIndex(ind);



			DBCheckConstraint ch = new DBCheckConstraint();

			DBForeignKey fk = new DBForeignKey();
			return ret;
		}

	}
}
