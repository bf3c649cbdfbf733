/*
 * Describes DSG_DokumentySprzedazyGrupowanieRachunkow with seven columns, a clustered primary key
 * on DSG_ID and a nonclustered index on DSG_DSRID. It also adds foreign keys to
 * DSR_DokumentySprzedazyRachunki and LOK_Lokale. CreateTable only builds and returns the DBTable.
 */
namespace GarleVia
{
	public class T_DSG
	{
		public static DBTable CreateTable()
		{
			DBTable ret = new DBTable();
			ret._Name = @"DSG_DokumentySprzedazyGrupowanieRachunkow";


			DBColumn col = new DBColumn();
			col = new DBColumn();
			col._name = @"DSG_ID";
			col._type = DBTypes.BIGINT;
			col._is_nullable = false;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DSG_Nr";
			col._type = DBTypes.INT;
			col._is_nullable = false;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DSG_LOKID";
			col._type = DBTypes.INT;
			col._is_nullable = false;

			ret.AddColumn(col);


			// DSG_DSRID is BIGINT to match the DSR_ID key it references, because SQL Server
			// rejects a foreign key whose column types differ.
			col = new DBColumn();
			col._name = @"DSG_DSRID";
			col._type = DBTypes.BIGINT;
			col._is_nullable = false;

			ret.AddColumn(col);


			// No _default_value is assigned to this flag, unlike DSG_CzyWyslane below, so every
			// insert must supply this NOT NULL value.
			col = new DBColumn();
			col._name = @"DSG_CzyWydrukowanoParagon";
			col._type = DBTypes.BIT;
			col._is_nullable = false;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DSG_CzyWyslane";
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			col._default_value = @"((0))";

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DSG_Timestamp";
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;

			ret.AddColumn(col);



			// SQL Server does not index foreign key columns on its own. IX_DSG_DSRID lets lookups,
			// and deletes on the referenced DSR row, find the matching grouping rows without
			// scanning the whole table.
			DBIndex ind = new DBIndex();
			ind = new DBIndex();
			ind._name = @"IX_DSG_DSRID";
			ind.AddField(1, "DSG_DSRID", false, false);

			ret.AddIndex(ind);

			ind = new DBIndex();
			ind._name = @"PK_DSG_DokumentySprzedazyGrupowanieRachunkow";
			ind._is_unique = true;
			ind._is_primary_key = true;
			ind._is_clustered = true;
			ind._is_constraint = true;
			ind.AddField(1, "DSG_ID", false, false);

			ret.AddIndex(ind);




			DBCheckConstraint ch = new DBCheckConstraint();

			DBForeignKey fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = @"FK_DSG_DokumentySprzedazyGrupowanieRachunkow_DSR_DokumentySprzedazyRachunki";
			fk._parent_column = "DSG_DSRID";
			fk._referenced_object = "DSR_DokumentySprzedazyRachunki";
			fk._referenced_column = "DSR_ID";

			ret.AddForeignKey(fk);

			fk = new DBForeignKey();
			fk._name = @"FK_DSG_DokumentySprzedazyGrupowanieRachunkow_LOK_Lokale";
			fk._parent_column = "DSG_LOKID";
			fk._referenced_object = "LOK_Lokale";
			fk._referenced_column = "LOK_ID";

			ret.AddForeignKey(fk);
			return ret;
		}

	}
}
