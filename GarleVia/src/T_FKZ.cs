/*
 * Returns a new DBTable description of FKZ_FKZaksiegowaneDokumenty with five non-nullable columns,
 * a unique index on FKZ_UnikalnyIdentyfikator and a clustered primary key on FKZ_ID, with no check
 * constraints or foreign keys.
 */
using TortaDor;

namespace GarleVia
{
	/// <summary>
	/// Klasa wygenerowana przez program GarleViaGenerator
	/// </summary>
	public class T_FKZ
	{
		public static DBTable CreateTable()
		{
			DBTable t = new DBTable();
			t._Name = "FKZ_FKZaksiegowaneDokumenty";
			//'Kolumna: FKZ_ID
			DBColumn c = new DBColumn();
			c = new DBColumn();
			c._name = "FKZ_ID";
			c._type = DBTypes.BIGINT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: FKZ_UnikalnyIdentyfikator
			c = new DBColumn();
			c._name = "FKZ_UnikalnyIdentyfikator";
			// This is BIGINT like FKZ_ID but is a separate column with its own uniqueness rule, so
			// the table holds two distinct per-row keys.
			c._type = DBTypes.BIGINT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: FKZ_DataZaksiegowania
			c = new DBColumn();
			c._name = "FKZ_DataZaksiegowania";
			// Non-nullable with no default value, so every row must supply FKZ_DataZaksiegowania.
			c._type = DBTypes.SMALLDATETIME;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: FKZ_CzyWyslane
			c = new DBColumn();
			c._name = "FKZ_CzyWyslane";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: FKZ_Timestamp
			c = new DBColumn();
			c._name = "FKZ_Timestamp";
			c._type = DBTypes.TIMESTAMP;
			c._is_nullable = false;
			t.AddColumn(c);

            DBIndex i;
			//'Klucz indeksowy: FKZ_UnikalnyID
			i = new DBIndex();
			i = new DBIndex();
			i._name = "FKZ_UnikalnyID";
			// The unique index makes FKZ_UnikalnyIdentyfikator a second key: inserting 42 twice is
			// rejected even when the FKZ_ID values differ.
			i._is_unique = true;
			i.AddField(1, "FKZ_UnikalnyIdentyfikator", false, false);
			t.AddIndex(i);
			
			//'Klucz indeksowy: PK_FKZ_FKZaksiegowaneDokumenty
			i = new DBIndex();
			i._name = "PK_FKZ_FKZaksiegowaneDokumenty";
			i._is_unique = true;
			i._is_primary_key = true;
			i._is_clustered = true;
			i._is_constraint = true;
			i.AddField(1, "FKZ_ID", false, false);
			t.AddIndex(i);

            DBCheckConstraint check = new DBCheckConstraint();
            DBForeignKey fk = new DBForeignKey();

			return t;
		}
	}
}
