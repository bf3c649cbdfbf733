/*
 * Returns a new DBTable description of CEW_CenyEwidencyjne with six columns, a unique lookup
 * index, a clustered primary key, two check constraints and two foreign keys. All of them are
 * attached to the table in that order before it is returned.
 */
using TortaDor;

namespace GarleVia
{
	/// <summary>
	/// Klasa wygenerowana przez program GarleViaGenerator
	/// </summary>
	public class T_CEW
	{
		public static DBTable CreateTable()
		{
			DBTable t = new DBTable();
			t._Name = "CEW_CenyEwidencyjne";
			//'Kolumna: CEW_ID
			DBColumn c = new DBColumn();
			c = new DBColumn();
			c._name = "CEW_ID";
			c._type = DBTypes.INT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: CEW_ARTID
			c = new DBColumn();
			c._name = "CEW_ARTID";
			c._type = DBTypes.INT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: CEW_MAGID
			c = new DBColumn();
			c._name = "CEW_MAGID";
			c._type = DBTypes.INT;
			// _is_nullable is not set here, so this column keeps DBColumn's default, unlike every
			// other column in this table.
			t.AddColumn(c);
			
			//'Kolumna: CEW_Data
			c = new DBColumn();
			c._name = "CEW_Data";
			c._type = DBTypes.SMALLDATETIME;
			c._is_nullable = false;
			// The default is SQL expression text, stored exactly as given, including its
			// parentheses and quotes.
			c._default_value = "('2001.01.01')";
			t.AddColumn(c);
			
			//'Kolumna: CEW_Wartosc
			c = new DBColumn();
			c._name = "CEW_Wartosc";
			c._type = DBTypes.DECIMAL_9_2_;
			c._is_nullable = false;
			c._default_value = "((0))";
			t.AddColumn(c);
			
			//'Kolumna: CEW_Timestamp
			c = new DBColumn();
			c._name = "CEW_Timestamp";
			c._type = DBTypes.TIMESTAMP;
			c._is_nullable = false;
			t.AddColumn(c);

            DBIndex i;
			//'Klucz indeksowy: IX_CEW_CenyEwidencyjne
			i = new DBIndex();
			i = new DBIndex();
			i._name = "IX_CEW_CenyEwidencyjne";
			i._is_unique = true;
			// The fill factor of 80 is set only on this index; the primary key leaves it unset.
			i._index_fill_factor = 80;
			i.AddField(1, "CEW_ARTID", false, false);
			i.AddField(2, "CEW_MAGID", false, false);
			// Uniqueness covers the triple CEW_ARTID, CEW_MAGID, CEW_Data, numbered 1 to 3, so one
			// CEW_ARTID may have many rows as long as the MAGID or the date differs.
			i.AddField(3, "CEW_Data", false, false);
			t.AddIndex(i);
			
			//'Klucz indeksowy: PK_CEW_CenyEwidencyjne
			i = new DBIndex();
			i._name = "PK_CEW_CenyEwidencyjne";
			i._is_unique = true;
			i._is_primary_key = true;
			i._is_clustered = true;
			i._is_constraint = true;
			i.AddField(1, "CEW_ID", false, false);
			t.AddIndex(i);

            DBCheckConstraint check;
			//'Check: CK_CEW_CenaEwidencyjnaWiekszaOdZera
			check = new DBCheckConstraint();
			check = new DBCheckConstraint();
			check._name = "CK_CEW_CenaEwidencyjnaWiekszaOdZera";
			// The check uses >=, so a CEW_Wartosc of 0 passes, in line with the ((0)) default,
			// while -0.01 fails.
			check._text = "([CEW_Wartosc]>=(0))";
			t.AddCheckConstraint(check);
			
			//'Check: CK_CEW_IDwiekszeOdZera
			check = new DBCheckConstraint();
			check._name = "CK_CEW_IDwiekszeOdZera";
			// Strictly greater than zero: a CEW_ID of 1 passes and 0 fails.
			check._text = "([CEW_ID]>(0))";
			t.AddCheckConstraint(check);

            DBForeignKey fk;
			//'Klucz obcy: FK_CD_CEW_CenyEwidencyjne_ART_Artykuly
			fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = "FK_CD_CEW_CenyEwidencyjne_ART_Artykuly";
			fk._parent_column = "CEW_ARTID";
			fk._referenced_object = "ART_Artykuly";
			fk._referenced_column = "ART_ID";
			t.AddForeignKey(fk);

			//'Klucz obcy: FK_CD_CEW_CenyEwidencyjne_MAG_Magazyny
			fk = new DBForeignKey();
			fk._name = "FK_CD_CEW_CenyEwidencyjne_MAG_Magazyny";
			fk._parent_column = "CEW_MAGID";
			fk._referenced_object = "MAG_Magazyny";
			fk._referenced_column = "MAG_ID";
			t.AddForeignKey(fk);

			return t;
		}
	}
}
