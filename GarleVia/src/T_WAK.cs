/*
 * Builds the definition of WAK_WalutyKursy, where each row holds a rate for one currency from a
 * given date. WAK_WALID refers to WAL_Waluty, WAK_Kurs holds the rate and WAK_DataKursu holds the
 * date from which it applies. Columns carry friendly names and descriptions alongside their types.
 * Separate indexes on the date and on the currency support lookups by either one, and WAK_ID is
 * the clustered primary key.
 */
using TortaDor;

namespace GarleVia
{
public class T_WAK
{
    public static DBTable CreateTable()
    {
        DBTable table = new DBTable();
        table._Name ="WAK_WalutyKursy";
        DBColumn col=new DBColumn();
		col = new DBColumn();
		col._name = "WAK_ID";
		col._type = DBTypes.INT;
		col._is_nullable = false;
		// WAK_ID is the only column here given the HIDE column prefix.
		col._column_prefix =DBColumnPrefixes.HIDE;
		col._friendly_name ="Indeks";
		col._description = " Identyfikator kursu waluty.";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "WAK_WALID";
		col._type = DBTypes.TINYINT;
		col._is_nullable = false;
		col._friendly_name ="Waluta";
		col._description ="Identyfikator waluty, dla jakiej podany jest kurs.";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "WAK_Kurs";
		col._type = DBTypes.DECIMAL_9_6_;
		col._is_nullable = false;
		col._friendly_name ="Kurs";
		col._description = "Kurs danej waluty.";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "WAK_DataKursu";
		col._type = DBTypes.SMALLDATETIME;
		col._is_nullable = false;
		col._friendly_name ="Data";
		col._description = "Data od której obowiązuje dany kurs.";
        table.AddColumn(col);
		// WAK_NumerTabeliNBP is the only column here that does not set _is_nullable to false, so
		// its nullability is left to the DBColumn default.
		col = new DBColumn();
		col._name = "WAK_NumerTabeliNBP";
		col._type = DBTypes.NVARCHAR_50_;
		col._friendly_name ="Numer tabeli z NBP";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "WAK_Timestamp";
		col._type = DBTypes.TIMESTAMP;
		col._is_nullable = false;
        table.AddColumn(col);
		DBIndex index=new DBIndex();
		index = new DBIndex();
		index._name = "IX_WAK_DATA";
		index.AddField(1, "WAK_DataKursu", false, false);
		table.AddIndex(index);
		index = new DBIndex();
		index._name = "IX_WAK_WALID";
		index.AddField(1, "WAK_WALID", false, false);
		table.AddIndex(index);
		index = new DBIndex();
		index._name = "PK_WAK_WalutyKursy";
		index._is_unique = true;
		index._is_primary_key = true;
		index._is_clustered = true;
		index._is_constraint = true;
		index.AddField(1, "WAK_ID", false, false);
		table.AddIndex(index);
        DBCheckConstraint chk=new DBCheckConstraint();
        DBForeignKey fk=new DBForeignKey();
		// This foreign key ties WAK_WALID to WAL_Waluty.WAL_ID, so a rate row can only name a
		// currency id that exists in that table.
		fk = new DBForeignKey();
		fk._name = "FK_CD_WAK_WalutyKursy_WAL_Waluty";
		fk._parent_column = "WAK_WALID";
		fk._referenced_object = "WAL_Waluty";
		fk._referenced_column = "WAL_ID";
		table.AddForeignKey(fk);


        return table;
    }
}

}
