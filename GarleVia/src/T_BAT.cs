/*
 * Returns a new DBTable description of BAT_BazaTowarowa with three non-nullable columns and two
 * indexes, and adds no check constraints or foreign keys to it.
 */
using TortaDor;

namespace GarleVia
{
	/// <summary>
	/// Klasa wygenerowana przez program GarleViaGenerator
	/// </summary>
	public class T_BAT
	{
		public static DBTable CreateTable()
		{
			DBTable t = new DBTable();
			t._Name = "BAT_BazaTowarowa";
			//'Kolumna: BAT_ID
			DBColumn c = new DBColumn();
			c = new DBColumn();
			c._name = "BAT_ID";
			c._type = DBTypes.INT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: BAT_NazwaTowaru
			c = new DBColumn();
			c._name = "BAT_NazwaTowaru";
			c._type = DBTypes.VARCHAR_50_;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: BAT_Timestamp
			c = new DBColumn();
			c._name = "BAT_Timestamp";
			c._type = DBTypes.TIMESTAMP;
			c._is_nullable = false;
			t.AddColumn(c);

            DBIndex i;
			//'Klucz indeksowy: BAT_IndexPoNazwie
			i = new DBIndex();
			i = new DBIndex();
			i._name = "BAT_IndexPoNazwie";
			// Unique on the name alone, so no two rows can share a BAT_NazwaTowaru value; that
			// column uses DBTypes.VARCHAR_50_ rather than an NVARCHAR type.
			i._is_unique = true;
			i.AddField(1, "BAT_NazwaTowaru", false, false);
			t.AddIndex(i);
			
			//'Klucz indeksowy: PK_BAT_BazaTowarowa
			i = new DBIndex();
			i._name = "PK_BAT_BazaTowarowa";
			i._is_unique = true;
			i._is_primary_key = true;
			// The primary key on BAT_ID is the only clustered index in this table.
			i._is_clustered = true;
			i._is_constraint = true;
			i.AddField(1, "BAT_ID", false, false);
			t.AddIndex(i);

            DBCheckConstraint check = new DBCheckConstraint();
            DBForeignKey fk = new DBForeignKey();
			return t;
		}
	}
}
