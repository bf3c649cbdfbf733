/*
 * Describes the DZN_DokumentyZamowienNaglowki header table with twenty columns and a clustered
 * primary key on DZN_ID. It adds two check constraints and four foreign keys, two of which point
 * at OPR_Operatorzy through different columns. CreateTable returns the finished DBTable without
 * touching a database.
 */
namespace GarleVia
{
	public class T_DZN
	{
		public static DBTable CreateTable()
		{
			DBTable ret = new DBTable();
			ret._Name = @"DZN_DokumentyZamowienNaglowki";


			DBColumn col = new DBColumn();
			col = new DBColumn();
			col._name = @"DZN_ID";
			col._type = DBTypes.BIGINT;
			col._is_nullable = false;

			ret.AddColumn(col);


			// SMALLDATETIME stores values to the minute and rounds the seconds, so 10:15:29 is
			// stored as 10:15 and 10:15:30 as 10:16. The same applies to every date column in this
			// table.
			col = new DBColumn();
			col._name = @"DZN_DataDokumentu";
			col._type = DBTypes.SMALLDATETIME;
			col._is_nullable = false;
			col._default_value = @"(((2004)-(1))-(1))";

			ret.AddColumn(col);


			// The ((1)) default keeps CK_DZN_IDINumerWiekszeODZera satisfied for inserts that omit
			// the number, because a number of 0 would fail that check.
			col = new DBColumn();
			col._name = @"DZN_NrDokumentu";
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._default_value = @"((1))";

			ret.AddColumn(col);


			// DZN_PelnyNrDokumentu is NOT NULL with no default, so the caller must build and store
			// it. Nothing in this definition ties it to DZN_NrDokumentu.
			col = new DBColumn();
			col._name = @"DZN_PelnyNrDokumentu";
			col._type = DBTypes.NVARCHAR_50_;
			col._is_nullable = false;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DZN_KONID";
			col._type = DBTypes.INT;
			col._is_nullable = false;

			ret.AddColumn(col);


			// This column and the later date columns are nullable, so a row can leave any of them
			// empty.
			col = new DBColumn();
			col._name = @"DZN_DataWyslaniaDoKontrahenta";
			col._type = DBTypes.SMALLDATETIME;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DZN_Opis";
			col._type = DBTypes.NVARCHAR_1000_;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DZN_OPRID";
			col._type = DBTypes.INT;
			col._is_nullable = false;

			ret.AddColumn(col);


			// DZN_MAGID is nullable, so the MAG_Magazyny foreign key is checked only when a value
			// is set.
			col = new DBColumn();
			col._name = @"DZN_MAGID";
			col._type = DBTypes.INT;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DZN_WymaganaDataDostawy";
			col._type = DBTypes.SMALLDATETIME;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DZN_PotwierdzonaDataDostawy";
			col._type = DBTypes.SMALLDATETIME;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DZN_CzyWyslane";
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			col._default_value = @"((0))";

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DZN_DataPobraniaDoLokalu";
			col._type = DBTypes.SMALLDATETIME;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DZN_DataModyfikacji";
			col._type = DBTypes.SMALLDATETIME;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DZN_DataUtworzenia";
			col._type = DBTypes.SMALLDATETIME;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DZN_DataAnulacji";
			col._type = DBTypes.SMALLDATETIME;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DZN_CzyPodpisanyOK";
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			col._default_value = @"((0))";

			ret.AddColumn(col);


			// DZN_SSNID gets no foreign key in this definition, so its values are not checked
			// against another table.
			col = new DBColumn();
			col._name = @"DZN_SSNID";
			col._type = DBTypes.INT;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DZN_OPRIDUprawniony";
			col._type = DBTypes.INT;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"DZN_Timestamp";
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;

			ret.AddColumn(col);



			DBIndex ind = new DBIndex();
			ind = new DBIndex();
			ind._name = @"PK_DZN_DokumentyZamowienNaglowki";
			ind._is_unique = true;
			ind._is_primary_key = true;
			ind._is_clustered = true;
			ind._is_constraint = true;
			ind.AddField(1, "DZN_ID", false, false);

			ret.AddIndex(ind);




			DBCheckConstraint ch = new DBCheckConstraint();
			ch = new DBCheckConstraint();
			// The comparison is strict: a document dated exactly at midnight on the literal's day
			// is rejected, while a later minute on the same day passes.
			ch._name = @"CK_DZN_DataWiekszaOdPoczatku";
			ch._text = @"([DZN_DataDokumentu]>'2009.01.01')";

			ret.AddCheckConstraint(ch);

			// Both conditions must hold at once. For example, DZN_ID 3 with DZN_NrDokumentu 0 is
			// rejected, and so is DZN_ID 0 with any number.
			ch = new DBCheckConstraint();
			ch._name = @"CK_DZN_IDINumerWiekszeODZera";
			ch._text = @"([DZN_ID]>(0) AND [DZN_NrDokumentu]>(0))";

			ret.AddCheckConstraint(ch);

			DBForeignKey fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = @"FK_DZN_DokumentyZamowienNaglowki_KON_Kontrahenci";
			fk._parent_column = "DZN_KONID";
			fk._referenced_object = "KON_Kontrahenci";
			fk._referenced_column = "KON_ID";

			ret.AddForeignKey(fk);

			fk = new DBForeignKey();
			fk._name = @"FK_DZN_DokumentyZamowienNaglowki_MAG_Magazyny";
			fk._parent_column = "DZN_MAGID";
			fk._referenced_object = "MAG_Magazyny";
			fk._referenced_column = "MAG_ID";

			ret.AddForeignKey(fk);

			fk = new DBForeignKey();
			fk._name = @"FK_DZN_DokumentyZamowienNaglowki_OPR_Operatorzy";
			fk._parent_column = "DZN_OPRID";
			fk._referenced_object = "OPR_Operatorzy";
			fk._referenced_column = "OPR_ID";

			ret.AddForeignKey(fk);

			// This is a second key to OPR_Operatorzy, so it needs its own constraint name, because
			// SQL Server requires constraint names to be unique within a schema. It checks the
			// nullable DZN_OPRIDUprawniony, whereas DZN_OPRID is required.
			fk = new DBForeignKey();
			fk._name = @"FK_DZN_DokumentyZamowienNaglowki_OPR_Operatorzy1";
			fk._parent_column = "DZN_OPRIDUprawniony";
			fk._referenced_object = "OPR_Operatorzy";
			fk._referenced_column = "OPR_ID";

			ret.AddForeignKey(fk);
			return ret;
		}

	}
}
