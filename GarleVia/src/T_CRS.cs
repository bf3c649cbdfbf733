/*
 * Returns a new DBTable description of CRS_CRMStatusy with six columns and a clustered primary key
 * on the TINYINT CRS_ID; no check constraints or foreign keys are added.
 */
using TortaDor;

namespace GarleVia
{
	/// <summary>
	/// Klasa wygenerowana przez program GarleViaGenerator
	/// </summary>
	public class T_CRS
	{
		public static DBTable CreateTable()
		{
			DBTable t = new DBTable();
			t._Name = "CRS_CRMStatusy";
			//'Kolumna: CRS_ID
			DBColumn c = new DBColumn();
			c = new DBColumn();
			c._name = "CRS_ID";
			c._type = DBTypes.TINYINT;
			c._is_nullable = false;
			// CRS_ID and CRS_Timestamp both get the HIDE prefix, and their friendly names begin
			// with a space; the strings are passed on exactly as written.
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = " ID";
			t.AddColumn(c);
			
			//'Kolumna: CRS_Nazwa
			c = new DBColumn();
			c._name = "CRS_Nazwa";
			c._type = DBTypes.NVARCHAR_50_;
			c._is_nullable = false;
			c._friendly_name = "Nazwa";
			t.AddColumn(c);
			
			//'Kolumna: CRS_CzyZamyka
			c = new DBColumn();
			c._name = "CRS_CzyZamyka";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			// Both BIT flags are non-nullable and carry the default text ((0)).
			c._default_value = "((0))";
			c._friendly_name = "Czy zamyka zadanie ?";
			t.AddColumn(c);
			
			//'Kolumna: CRS_Poczatkowy
			c = new DBColumn();
			c._name = "CRS_Poczatkowy";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			c._default_value = "((0))";
			c._friendly_name = "Czy początkowy ?";
			t.AddColumn(c);
			
			//'Kolumna: CRS_Kolor
			c = new DBColumn();
			c._name = "CRS_Kolor";
			c._type = DBTypes.INT;
			c._friendly_name = "Kolor";
			// CRS_Kolor and CRS_Timestamp leave _is_nullable unset, so they take DBColumn's
			// default instead of the explicit false that the other four columns use.
			t.AddColumn(c);
			
			//'Kolumna: CRS_Timestamp
			c = new DBColumn();
			c._name = "CRS_Timestamp";
			c._type = DBTypes.TIMESTAMP;
			c._column_prefix = DBColumnPrefixes.HIDE;
			c._friendly_name = " Timestamp";
			t.AddColumn(c);
			//'Klucz indeksowy: PK_CRS_CRMStatusy
			DBIndex i = new DBIndex();
			i = new DBIndex();
			i._name = "PK_CRS_CRMStatusy";
			i._is_unique = true;
			i._is_primary_key = true;
			i._is_clustered = true;
			i._is_constraint = true;
			i.AddField(1, "CRS_ID", false, false);
			t.AddIndex(i);
			DBCheckConstraint check = new DBCheckConstraint();

			DBForeignKey fk = new DBForeignKey();

			return t;
		}
	}
}
