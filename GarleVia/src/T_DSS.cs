/*
 * Returns a new DBTable description of DSS_DokumentySprzedazyScalanie with five columns, a
 * clustered primary key, one check constraint on the name and one foreign key to
 * RZM_RezerwacjeMeldunki.
 */
using TortaDor;

namespace GarleVia
{
	/// <summary>
	/// Klasa wygenerowana przez program GarleViaGenerator
	/// </summary>
	public class T_DSS
	{
		public static DBTable CreateTable()
		{
			DBTable t = new DBTable();
			t._Name = "DSS_DokumentySprzedazyScalanie";
			//'Kolumna: DSS_ID
			DBColumn c = new DBColumn();
			c = new DBColumn();
			c._name = "DSS_ID";
			c._type = DBTypes.BIGINT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: DSS_Nazwa
			c = new DBColumn();
			c._name = "DSS_Nazwa";
			c._type = DBTypes.NVARCHAR_200_;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: DSS_RZMID
			c = new DBColumn();
			c._name = "DSS_RZMID";
			c._type = DBTypes.BIGINT;
			// DSS_RZMID is the only column here that leaves _is_nullable unset, so it takes
			// DBColumn's default while also serving as the foreign key column.
			t.AddColumn(c);
			
			//'Kolumna: DSS_CzyWyslane
			c = new DBColumn();
			c._name = "DSS_CzyWyslane";
			c._type = DBTypes.BIT;
			c._is_nullable = false;
			t.AddColumn(c);
			
			//'Kolumna: DSS_Timestamp
			c = new DBColumn();
			c._name = "DSS_Timestamp";
			c._type = DBTypes.TIMESTAMP;
			c._is_nullable = false;
			t.AddColumn(c);

            DBIndex i;
			//'Klucz indeksowy: PK_DSS_DokumentySprzedazyScalanie
			i = new DBIndex();
			i = new DBIndex();
			i._name = "PK_DSS_DokumentySprzedazyScalanie";
			i._is_unique = true;
			i._is_primary_key = true;
			i._is_clustered = true;
			i._is_constraint = true;
			// Here the fill factor of 75 is set on the primary key itself rather than on a
			// secondary index.
			i._index_fill_factor = 75;
			i.AddField(1, "DSS_ID", false, false);
			t.AddIndex(i);

            DBCheckConstraint check;
			//'Check: CK_NazwaScalaniaMusiBycNiepusta
			check = new DBCheckConstraint();
			check = new DBCheckConstraint();
			check._name = "CK_NazwaScalaniaMusiBycNiepusta";
			// SQL Server's LEN ignores trailing spaces and LTRIM strips leading ones. An empty or
			// all-space name therefore gives 0 and is rejected, while '  a' gives 1 and passes.
			check._text = "(len(ltrim([DSS_Nazwa]))>(0))";
			t.AddCheckConstraint(check);

            DBForeignKey fk;
			//'Klucz obcy: FK_DSS_DokumentySprzedazyScalanie_RZM_RezerwacjeMeldunki
			fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = "FK_DSS_DokumentySprzedazyScalanie_RZM_RezerwacjeMeldunki";
			fk._parent_column = "DSS_RZMID";
			fk._referenced_object = "RZM_RezerwacjeMeldunki";
			fk._referenced_column = "RZM_ID";
			t.AddForeignKey(fk);

			return t;
		}
	}
}
