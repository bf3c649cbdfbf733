/*
 * Returns a new DBTable description of BRT_BramkiTypy with an ID column, a name column and a
 * clustered primary key on the ID, and no check constraints or foreign keys.
 */
using TortaDor;

namespace GarleVia
{
	/// <summary>
	/// Klasa wygenerowana przez program GarleViaGenerator
	/// </summary>
	public class T_BRT
	{
		public static DBTable CreateTable()
		{
			DBTable t = new DBTable();
			t._Name = "BRT_BramkiTypy";
			//'Kolumna: BRT_ID
			DBColumn c = new DBColumn();
			c = new DBColumn();
			c._name = "BRT_ID";
			c._type = DBTypes.INT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: BRT_Nazwa
			c = new DBColumn();
			c._name = "BRT_Nazwa";
			c._type = DBTypes.NVARCHAR_50_;
			c._is_nullable = false;
			// Only this column carries a friendly name and a description; BRT_ID is added with
			// neither.
			c._friendly_name = "Typ bramki";
			c._description = "Typ model rodzaj bramki";
			t.AddColumn(c);
			//'Klucz indeksowy: PK_BRT_BramkiTypy
			DBIndex i = new DBIndex();
			i = new DBIndex();
			i._name = "PK_BRT_BramkiTypy";
			i._is_unique = true;
			i._is_primary_key = true;
			i._is_clustered = true;
			i._is_constraint = true;
			i.AddField(1, "BRT_ID", false, false);
			t.AddIndex(i);
			DBCheckConstraint check = new DBCheckConstraint();

			DBForeignKey fk = new DBForeignKey();

			return t;
		}
	}
}
