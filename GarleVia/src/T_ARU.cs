/*
 * Builds and returns an in-memory DBTable description of ARU_ArtykulyUkryte. It fills four
 * non-nullable columns, three indexes and two foreign keys field by field, and hands each one to
 * the table with AddColumn, AddIndex or AddForeignKey. Each call creates new objects and shares no
 * state, so a caller can change the result without affecting later calls.
 */
using TortaDor;

namespace GarleVia
{
	/// <summary>
	/// Klasa wygenerowana przez program GarleViaGenerator
	/// </summary>
	public class T_ARU
	{
		public static DBTable CreateTable()
		{
			DBTable t = new DBTable();
			t._Name = "ARU_ArtykulyUkryte";
			//'Kolumna: ARU_ID
			DBColumn c = new DBColumn();
			c = new DBColumn();
			c._name = "ARU_ID";
			c._type = DBTypes.INT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: ARU_ARTID
			c = new DBColumn();
			c._name = "ARU_ARTID";
			c._type = DBTypes.INT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: ARU_SSPID
			c = new DBColumn();
			c._name = "ARU_SSPID";
			c._type = DBTypes.INT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: ARU_Timestamp
			c = new DBColumn();
			c._name = "ARU_Timestamp";
			c._type = DBTypes.TIMESTAMP;
			c._is_nullable = false;
			t.AddColumn(c);

            DBIndex i;
			//'Klucz indeksowy: IX_ARU_SSPID
			i = new DBIndex();
			i = new DBIndex();
			i._name = "IX_ARU_SSPID";
			// A single-column index on ARU_SSPID that is not unique, so many rows may share one
			// SSPID value.
			i.AddField(1, "ARU_SSPID", false, false);
			t.AddIndex(i);
			
			//'Klucz indeksowy: IX_ARU_Unikalny
			i = new DBIndex();
			i._name = "IX_ARU_Unikalny";
			i._is_unique = true;
			// Together with the next field, the pair ARU_ARTID and ARU_SSPID must be unique: rows
			// (5, 2) and (5, 3) can coexist, but a second (5, 2) cannot.
			i.AddField(1, "ARU_ARTID", false, false);
			i.AddField(2, "ARU_SSPID", false, false);
			t.AddIndex(i);
			
			//'Klucz indeksowy: PK_ARU_ArtykulyUkryte
			i = new DBIndex();
			i._name = "PK_ARU_ArtykulyUkryte";
			i._is_unique = true;
			i._is_primary_key = true;
			i._is_clustered = true;
			i._is_constraint = true;
			i.AddField(1, "ARU_ID", false, false);
			t.AddIndex(i);

            DBCheckConstraint check = new DBCheckConstraint();
            DBForeignKey fk;
			//'Klucz obcy: FK_ARU_ArtykulyUkryte_ART_Artykuly
			fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = "FK_ARU_ArtykulyUkryte_ART_Artykuly";
			// Only names are stored; nothing here checks that ART_Artykuly or its ART_ID column
			// exists.
			fk._parent_column = "ARU_ARTID";
			fk._referenced_object = "ART_Artykuly";
			fk._referenced_column = "ART_ID";
			t.AddForeignKey(fk);

			//'Klucz obcy: FK_ARU_ArtykulyUkryte_SSP_StanowiskaSprzedazy
			fk = new DBForeignKey();
			fk._name = "FK_ARU_ArtykulyUkryte_SSP_StanowiskaSprzedazy";
			fk._parent_column = "ARU_SSPID";
			fk._referenced_object = "SSP_StanowiskaSprzedazy";
			fk._referenced_column = "SSP_ID";
			t.AddForeignKey(fk);

			return t;
		}
	}
}
