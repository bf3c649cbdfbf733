/*
 * Describes the CRG_CRMGrupyZadan table as a DBTable with eight columns, most of which carry a
 * _friendly_name, and a clustered primary key on CRG_ID. No check constraints or foreign keys are
 * registered, so the table stands alone.
 */
namespace GarleVia
{
	public class T_CRG
	{
		public static DBTable CreateTable()
		{
			DBTable ret = new DBTable();
			ret._Name = @"CRG_CRMGrupyZadan";


			DBColumn col = new DBColumn();
			col = new DBColumn();
			col._name = @"CRG_ID";
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = @" ID";

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"CRG_Nazwa";
			col._type = DBTypes.NVARCHAR_50_;
			col._is_nullable = false;
			col._friendly_name = @"Nazwa grupy";

			ret.AddColumn(col);


			// Each of the four BIT flags in this table is NOT NULL with a ((0)) default, so an
			// insert that omits a flag stores 0 instead of failing.
			col = new DBColumn();
			col._name = @"CRG_CzyDomyslna";
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			col._default_value = @"((0))";
			col._friendly_name = @"Czy domyślna";

			ret.AddColumn(col);


			// CRG_Kolor is the only nullable column besides none of the flags and has no default,
			// so a row may leave it empty. Any INT value is accepted because no check constraint
			// limits it.
			col = new DBColumn();
			col._name = @"CRG_Kolor";
			col._type = DBTypes.INT;
			col._friendly_name = @"Kolor na grafiku";

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"CRG_CzyNieobecnoscWPracy";
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			col._default_value = @"((0))";
			col._friendly_name = @"Czy nieobecność w pracy";

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"CRG_CzyUslugaPlatna";
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			col._default_value = @"((0))";
			col._friendly_name = @"Czy usługa płatna ?";

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"CRG_CzyDzialanieHandlowe";
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			col._default_value = @"((0))";
			col._friendly_name = @"Czy działanie handlowe ?";

			ret.AddColumn(col);


			// In SQL Server a TIMESTAMP column is a rowversion that the server sets on every
			// insert and update, so callers never write it. The same holds for the Timestamp
			// column in the other tables here.
			col = new DBColumn();
			col._name = @"CRG_Timestamp";
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;

			ret.AddColumn(col);



			DBIndex ind = new DBIndex();
			ind = new DBIndex();
			ind._name = @"PK_CRG_CRMGrupyZadan";
			ind._is_unique = true;
			ind._is_primary_key = true;
			ind._is_clustered = true;
			ind._is_constraint = true;
			ind.AddField(1, "CRG_ID", false, false);

			ret.AddIndex(ind);



			DBCheckConstraint ch = new DBCheckConstraint();

			DBForeignKey fk = new DBForeignKey();
			return ret;
		}

	}
}
