/*
 * Returns a new DBTable description of DSB_DokumentySprzedazyNumeryBonow with seven non-nullable
 * columns, three non-unique lookup indexes plus a clustered primary key, and two foreign keys.
 * Each column used by a foreign key also gets its own index.
 */
using TortaDor;

namespace GarleVia
{
	/// <summary>
	/// Klasa wygenerowana przez program GarleViaGenerator
	/// </summary>
	public class T_DSB
	{
		public static DBTable CreateTable()
		{
			DBTable t = new DBTable();
			t._Name = "DSB_DokumentySprzedazyNumeryBonow";
			//'Kolumna: DSB_ID
			DBColumn c = new DBColumn();
			c = new DBColumn();
			c._name = "DSB_ID";
			c._type = DBTypes.BIGINT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: DSB_DSRID
			c = new DBColumn();
			c._name = "DSB_DSRID";
			c._type = DBTypes.BIGINT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: DSB_FPLID
			c = new DBColumn();
			c._name = "DSB_FPLID";
			// DSB_FPLID is TINYINT, which holds only 0 to 255, so only FPL_ID values in that range
			// can be referenced from here.
			c._type = DBTypes.TINYINT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: DSB_Wartosc
			c = new DBColumn();
			c._name = "DSB_Wartosc";
			c._type = DBTypes.DECIMAL_9_2_;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: DSB_NrBonu
			c = new DBColumn();
			c._name = "DSB_NrBonu";
			c._type = DBTypes.NVARCHAR_50_;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: DSB_CzyWyslane
			c = new DBColumn();
			c._name = "DSB_CzyWyslane";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			// DSB_CzyWyslane is the only column here with a default value, ((0)), stored as SQL
			// text.
			c._default_value = "((0))";
			t.AddColumn(c);
			
			//'Kolumna: DSB_Timestamp
			c = new DBColumn();
			c._name = "DSB_Timestamp";
			c._type = DBTypes.TIMESTAMP;
			c._is_nullable = false;
			t.AddColumn(c);

            DBIndex i;
			//'Klucz indeksowy: IX_DSB_DSRID
			i = new DBIndex();
			i = new DBIndex();
			i._name = "IX_DSB_DSRID";
			i.AddField(1, "DSB_DSRID", false, false);
			t.AddIndex(i);
			
			//'Klucz indeksowy: IX_DSB_FPLID
			i = new DBIndex();
			i._name = "IX_DSB_FPLID";
			i.AddField(1, "DSB_FPLID", false, false);
			t.AddIndex(i);
			
			//'Klucz indeksowy: IX_DSB_NumerBonu
			i = new DBIndex();
			i._name = "IX_DSB_NumerBonu";
			i._index_fill_factor = 75;
			// Not unique, so the same DSB_NrBonu may appear on several rows; its fill factor of 75
			// is the only one set in this table.
			i.AddField(1, "DSB_NrBonu", false, false);
			t.AddIndex(i);
			
			//'Klucz indeksowy: PK_DSB_DokumentySprzedazyNumeryBonow
			i = new DBIndex();
			i._name = "PK_DSB_DokumentySprzedazyNumeryBonow";
			i._is_unique = true;
			i._is_primary_key = true;
			i._is_clustered = true;
			i._is_constraint = true;
			// The key is on DSB_ID alone, is marked both primary key and constraint, and is the
			// only clustered index in the table.
			i.AddField(1, "DSB_ID", false, false);
			t.AddIndex(i);

            DBCheckConstraint check = new DBCheckConstraint();
            DBForeignKey fk;
			//'Klucz obcy: FK_DSB_DokumentySprzedazyNumeryBonow_DSR_DokumentySprzedazyRachunki
			fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = "FK_DSB_DokumentySprzedazyNumeryBonow_DSR_DokumentySprzedazyRachunki";
			// Only names are stored here; nothing checks that DSR_DokumentySprzedazyRachunki or
			// DSR_ID exists.
			fk._parent_column = "DSB_DSRID";
			fk._referenced_object = "DSR_DokumentySprzedazyRachunki";
			fk._referenced_column = "DSR_ID";
			t.AddForeignKey(fk);

			//'Klucz obcy: FK_DSB_DokumentySprzedazyNumeryBonow_FPL_FormyPlatnosci
			fk = new DBForeignKey();
			fk._name = "FK_DSB_DokumentySprzedazyNumeryBonow_FPL_FormyPlatnosci";
			fk._parent_column = "DSB_FPLID";
			fk._referenced_object = "FPL_FormyPlatnosci";
			fk._referenced_column = "FPL_ID";
			t.AddForeignKey(fk);

			return t;
		}
	}
}
