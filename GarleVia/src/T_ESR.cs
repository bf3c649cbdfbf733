/*
 * Returns a new DBTable description of ESR_EwidencjaStratRodzaje with six columns, a clustered
 * primary key on ESR_ID and one foreign key from ESR_OBRID to OBR_Obrazki; no check constraints
 * are added.
 */
using TortaDor;

namespace GarleVia
{
	/// <summary>
	/// Klasa wygenerowana przez program GarleViaGenerator
	/// </summary>
	public class T_ESR
	{
		public static DBTable CreateTable()
		{
			DBTable t = new DBTable();
			t._Name = "ESR_EwidencjaStratRodzaje";
			//'Kolumna: ESR_ID
			DBColumn c = new DBColumn();
			c = new DBColumn();
			c._name = "ESR_ID";
			c._type = DBTypes.INT;
			c._is_nullable = false;
			// The ID column gets the HIDE prefix and the friendly name "<H>", both passed through
			// exactly as written.
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = "<H>";
			t.AddColumn(c);
			
			//'Kolumna: ESR_Nazwa
			c = new DBColumn();
			c._name = "ESR_Nazwa";
			c._type = DBTypes.NVARCHAR_50_;
			c._is_nullable = false;
			c._friendly_name = "Nazwa";
			t.AddColumn(c);
			
			//'Kolumna: ESR_Nr
			c = new DBColumn();
			c._name = "ESR_Nr";
			c._type = DBTypes.INT;
			c._is_nullable = false;
			// ESR_Nr is non-nullable but has no unique index, so two rows may share a number.
			c._friendly_name = "Numer";
			t.AddColumn(c);
			
			//'Kolumna: ESR_Kolor
			c = new DBColumn();
			c._name = "ESR_Kolor";
			// ESR_Kolor and ESR_OBRID leave _is_nullable unset and take DBColumn's default; every
			// other column sets it to false.
			c._type = DBTypes.INT;
			c._friendly_name = "Kolor";
			t.AddColumn(c);
			
			//'Kolumna: ESR_OBRID
			c = new DBColumn();
			c._name = "ESR_OBRID";
			c._type = DBTypes.INT;
			c._friendly_name = "Obrazek";
			t.AddColumn(c);
			
			//'Kolumna: ESR_Timestamp
			c = new DBColumn();
			c._name = "ESR_Timestamp";
			c._type = DBTypes.TIMESTAMP;
			c._is_nullable = false;
			t.AddColumn(c);

            DBIndex i;
			//'Klucz indeksowy: PK_ESR_EwidencjaStratRodzaje
			i = new DBIndex();
			i = new DBIndex();
			i._name = "PK_ESR_EwidencjaStratRodzaje";
			i._is_unique = true;
			i._is_primary_key = true;
			i._is_clustered = true;
			i._is_constraint = true;
			i.AddField(1, "ESR_ID", false, false);
			t.AddIndex(i);

            DBCheckConstraint check = new DBCheckConstraint();
            DBForeignKey fk;
			//'Klucz obcy: FK_ESR_EwidencjaStratRodzaje_OBR_Obrazki
			fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = "FK_ESR_EwidencjaStratRodzaje_OBR_Obrazki";
			// The foreign key sits on ESR_OBRID, which has no explicit non-nullable flag. Only
			// names are stored, so nothing here checks that OBR_Obrazki exists.
			fk._parent_column = "ESR_OBRID";
			fk._referenced_object = "OBR_Obrazki";
			fk._referenced_column = "OBR_ID";
			t.AddForeignKey(fk);

			return t;
		}
	}
}
