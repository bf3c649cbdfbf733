using TortaDor;

namespace GarleVia
{
	/// <summary>
	/// Klasa wygenerowana przez program GarleViaGenerator
	/// </summary>
	public class T_CEW
	{
		/// <summary>
		/// Builds the schema description of the registered-price table, one price per article,
		/// warehouse and date.
		/// </summary>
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
			t.AddColumn(c);
			
			//'Kolumna: CEW_Data
			c = new DBColumn();
			c._name = "CEW_Data";
			c._type = DBTypes.SMALLDATETIME;
			c._is_nullable = false;
			// Rows inserted without a date get this fixed date, so they sort before any real price
			// date.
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
			i._index_fill_factor = 80;
			// Unique on article, warehouse and date, so one article has at most one price per
			// warehouse per day; fill factor 80 leaves a fifth of each page free.
			i.AddField(1, "CEW_ARTID", false, false);
			i.AddField(2, "CEW_MAGID", false, false);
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

            DBCheckConstraint f;
			//'Check: CK_CEW_CenaEwidencyjnaWiekszaOdZera
			f = new DBCheckConstraint();
			f = new DBCheckConstraint();
			f._name = "CK_CEW_CenaEwidencyjnaWiekszaOdZera";
			// Despite the name, zero is allowed; only negative prices are rejected.
			f._text = "([CEW_Wartosc]>=(0))";
			t.AddCheckConstraint(f);
			
			//'Check: CK_CEW_IDwiekszeOdZera
			f = new DBCheckConstraint();
			f._name = "CK_CEW_IDwiekszeOdZera";
			// Keys must be positive, so 0 and negative values are refused.
			f._text = "([CEW_ID]>(0))";
			t.AddCheckConstraint(f);

            DBForeignKey u;
			//'Klucz obcy: FK_CD_CEW_CenyEwidencyjne_ART_Artykuly
			u = new DBForeignKey();
			u = new DBForeignKey();
			u._name = "FK_CD_CEW_CenyEwidencyjne_ART_Artykuly";
			u._parent_column = "CEW_ARTID";
			u._referenced_object = "ART_Artykuly";
			u._referenced_column = "ART_ID";
			t.AddForeignKey(u);

			//'Klucz obcy: FK_CD_CEW_CenyEwidencyjne_MAG_Magazyny
			u = new DBForeignKey();
			u._name = "FK_CD_CEW_CenyEwidencyjne_MAG_Magazyny";
			u._parent_column = "CEW_MAGID";
			u._referenced_object = "MAG_Magazyny";
			u._referenced_column = "MAG_ID";
			t.AddForeignKey(u);

			return t;
		}
	}
}
