/*
 * Builds an in-memory description of the ARZ_ArtykulyKodyZewnetrzne table. CreateTable fills one
 * DBTable with six columns, then five indexes, two check constraints and two foreign keys. Each
 * object is fully set up before it is passed to the matching Add method, and the returned DBTable
 * is the only output.
 */
namespace GarleVia
{
	public class T_ARZ
	{
		public static DBTable CreateTable()
		{
			DBTable ret = new DBTable();
			ret._Name = @"ARZ_ArtykulyKodyZewnetrzne";


			DBColumn col = new DBColumn();
			col = new DBColumn();
			col._name = @"ARZ_ID";
			col._type = DBTypes.INT;
			col._is_nullable = false;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"ARZ_ARTID";
			col._type = DBTypes.INT;
			col._is_nullable = false;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"ARZ_KONID";
			col._type = DBTypes.INT;
			col._is_nullable = false;

			ret.AddColumn(col);


			// ARZ_Zawartosc is the only nullable column in this table. As DECIMAL(9,3) it holds at
			// most 999999.999, and SQL Server rounds extra decimal places, so 1.2345 is stored as
			// 1.235.
			col = new DBColumn();
			col._name = @"ARZ_Zawartosc";
			col._type = DBTypes.DECIMAL_9_3_;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"ARZ_Kod";
			col._type = DBTypes.VARCHAR_50_;
			col._is_nullable = false;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"ARZ_Timestamp";
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;

			ret.AddColumn(col);



			DBIndex ind = new DBIndex();
			ind = new DBIndex();
			ind._name = @"IX_ARZ_ARTID";
			ind.AddField(1, "ARZ_ARTID", false, false);

			ret.AddIndex(ind);

			ind = new DBIndex();
			ind._name = @"IX_ARZ_Komplex";
			ind.AddField(1, "ARZ_ARTID", false, false);
			ind.AddField(2, "ARZ_KONID", false, false);
			ind.AddField(3, "ARZ_Zawartosc", false, false);

			ret.AddIndex(ind);

			ind = new DBIndex();
			ind._name = @"IX_ARZ_KONID";
			ind.AddField(1, "ARZ_KONID", false, false);

			ret.AddIndex(ind);

			ind = new DBIndex();
			// This index does not set _is_unique, so it does not by itself reject two rows with
			// the same ARZ_Kod.
			ind._name = @"IX_ARZ_UnikalnoscIndeksuTowarowego";
			ind.AddField(1, "ARZ_Kod", false, false);

			ret.AddIndex(ind);

			ind = new DBIndex();
			ind._name = @"PK_ARZ_ArtykulyKodyZewnetrzne";
			ind._is_unique = true;
			ind._is_primary_key = true;
			ind._is_clustered = true;
			ind._is_constraint = true;
			ind.AddField(1, "ARZ_ID", false, false);

			ret.AddIndex(ind);




			DBCheckConstraint ch = new DBCheckConstraint();
			ch = new DBCheckConstraint();
			ch._name = @"CK_ARZ_IDWIekszeOdZera";
			ch._text = @"([ARZ_ID]>(0))";

			ret.AddCheckConstraint(ch);

			ch = new DBCheckConstraint();
			ch._name = @"CK_ARZ_KodNiepusty";
			// LTRIM removes leading blanks and LEN ignores trailing ones. A code of three spaces
			// therefore has length 0 and is rejected, while ' A' has length 1 and passes.
			ch._text = @"(len(ltrim([ARZ_Kod]))>(0))";

			ret.AddCheckConstraint(ch);

			// ARZ_KONID and ARZ_ARTID are NOT NULL, so every row must reference an existing
			// KON_Kontrahenci row and an existing ART_Artykuly row through the two keys below.
			DBForeignKey fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = @"FK_ARZ_ArtykulyKodyZewnetrzne_KON_Kontrahenci";
			fk._parent_column = "ARZ_KONID";
			fk._referenced_object = "KON_Kontrahenci";
			fk._referenced_column = "KON_ID";

			ret.AddForeignKey(fk);

			fk = new DBForeignKey();
			fk._name = @"FK_CD_ARZ_ArtykulyKodyZewnetrzne_ART_Artykuly";
			fk._parent_column = "ARZ_ARTID";
			fk._referenced_object = "ART_Artykuly";
			fk._referenced_column = "ART_ID";

			ret.AddForeignKey(fk);
			return ret;
		}

	}
}
