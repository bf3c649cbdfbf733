/*
 * Describes DXL_DORxLOK. Each row pairs a DOR_DokumentyRodzaje row and a LOK_Lokale row with an
 * optional OPR_Operatorzy row and two BIT options, as the column descriptions record. CreateTable
 * adds seven columns, a clustered primary key on DXL_ID and three foreign keys. It defines no
 * check constraints and no secondary indexes.
 */
namespace GarleVia
{
	public class T_DXL
	{
		public static DBTable CreateTable()
		{
			DBTable ret = new DBTable();
			ret._Name = @"DXL_DORxLOK";


			DBColumn col = new DBColumn();
			col = new DBColumn();
			col._name = @"DXL_ID";
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = @"index";

			ret.AddColumn(col);


			// DXL_DORID is TINYINT because its type must match DOR_ID for the foreign key below.
			// The column is nullable, and a NULL value bypasses that foreign key check.
			col = new DBColumn();
			col._name = @"DXL_DORID";
			col._type = DBTypes.TINYINT;
			col._friendly_name = @"Dokument";
			col._description = @"Dokument dla którego zostanie wysłane powiadomienie";

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DXL_LOKID";
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._friendly_name = @"Lokal";
			col._description = @"Lokal, dla którego zostanie wysłane powiadomienie";

			ret.AddColumn(col);


			// DXL_OPRID is also nullable, so a row can exist without an operator. Of the three
			// link columns, only DXL_LOKID is required.
			col = new DBColumn();
			col._name = @"DXL_OPRID";
			col._type = DBTypes.INT;
			col._friendly_name = @"Operator";
			col._description = @"Operator do którego zostanie wysłane powiadomienie";

			ret.AddColumn(col);


			// Both BIT options default to ((0)), so an insert that sets neither stores 0 in each.
			col = new DBColumn();
			col._name = @"DXL_CzyUsuniete";
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			col._default_value = @"((0))";
			col._friendly_name = @"Usunięte";
			col._description = @"Czy powiadamiać o usuniętych dokumentach";

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DXL_CzyEmail";
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			col._default_value = @"((0))";
			col._friendly_name = @"Email";
			col._description = @"Czy wysyłać powiadomienie emailem";

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DXL_Timestamp";
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;

			ret.AddColumn(col);



			DBIndex ind = new DBIndex();
			ind = new DBIndex();
			ind._name = @"PK_DXL_DORxLOK";
			ind._is_unique = true;
			ind._is_primary_key = true;
			ind._is_clustered = true;
			ind._is_constraint = true;
			ind.AddField(1, "DXL_ID", false, false);

			ret.AddIndex(ind);




			// No unique index covers DXL_DORID, DXL_LOKID and DXL_OPRID together, so the same
			// combination can be stored more than once under different DXL_ID values.
			DBCheckConstraint ch = new DBCheckConstraint();

			DBForeignKey fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = @"FK_DXL_DORxLOK_DOR_DokumentyRodzaje";
			fk._parent_column = "DXL_DORID";
			fk._referenced_object = "DOR_DokumentyRodzaje";
			fk._referenced_column = "DOR_ID";

			ret.AddForeignKey(fk);

			fk = new DBForeignKey();
			fk._name = @"FK_DXL_DORxLOK_LOK_Lokale";
			fk._parent_column = "DXL_LOKID";
			fk._referenced_object = "LOK_Lokale";
			fk._referenced_column = "LOK_ID";

			ret.AddForeignKey(fk);

			fk = new DBForeignKey();
			fk._name = @"FK_DXL_DORxLOK_OPR_Operatorzy";
			fk._parent_column = "DXL_OPRID";
			fk._referenced_object = "OPR_Operatorzy";
			fk._referenced_column = "OPR_ID";

			ret.AddForeignKey(fk);
			return ret;
		}

	}
}
