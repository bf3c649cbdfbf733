/*
 * Describes OUT_OperatorzyUtargi, which records an operator's takings declaration. Each row holds
 * the sales document, sales station, operator and payment form, an optional currency with its
 * amount, the amount in the default currency, the declaration time, a sent flag and a TIMESTAMP
 * column. CreateTable builds a new DBTable with these eleven columns, a clustered primary key on
 * OUT_ID and four foreign keys, and returns it.
 */
using System.Data.SqlClient;
using GarleVia;

namespace GarleVia
{
    public class T_OUT
    {
        public static DBTable CreateTable()
        {
            DBTable tbl = new GarleVia.DBTable();
            tbl._Name = "OUT_OperatorzyUtargi";
            //dodanie kolumn
            DBColumn column = new DBColumn();
            column = new DBColumn();
			column._name = "OUT_ID"; 
			column._type = DBTypes.INT; 
			column._is_nullable = false;
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OUT_DSNID"; 
			// OUT_DSNID is BIGINT, so the DSN_ID it points to through the last foreign key must
			// also be BIGINT.
			column._type = DBTypes.BIGINT; 
			column._is_nullable = false; 
			column._friendly_name="Dokument sprzedazy"; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OUT_SSPID"; 
			column._type = DBTypes.INT; 
			column._is_nullable = false; 
			column._friendly_name="Stanowisko sprzedazy"; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OUT_OPRID"; 
			column._type = DBTypes.INT; 
			column._is_nullable = false; 
			column._friendly_name="Operator"; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OUT_FPLID"; 
			column._type = DBTypes.TINYINT; 
			column._is_nullable = false; 
			column._friendly_name="Forma platności"; 
			tbl.AddColumn(column);
			column = new DBColumn();
			// OUT_WALID and OUT_WartoscWWalucie leave _is_nullable at the DBColumn default, while
			// OUT_Wartosc is set non-nullable. The amount in the default currency is therefore the
			// one every row must carry. No foreign key is added for OUT_WALID.
			column._name = "OUT_WALID"; 
			column._type = DBTypes.TINYINT; 
			column._friendly_name="Waluta"; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OUT_WartoscWWalucie"; 
			column._type = DBTypes.DECIMAL_9_2_; 
			column._friendly_name="Wartosc deklaracji w walucie"; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OUT_Wartosc"; 
			column._type = DBTypes.DECIMAL_9_2_; 
			column._is_nullable = false; 
			column._friendly_name="Wartosc deklaracji w walucie domyślnej"; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OUT_DataCzas"; 
			// DATETIME is used here rather than the SMALLDATETIME used for dates in other tables,
			// so the declaration time keeps sub-minute precision.
			column._type = DBTypes.DATETIME; 
			column._is_nullable = false; 
			column._friendly_name="Czas wykonania deklaracji"; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OUT_CzyWyslane"; 
			column._type = DBTypes.BIT; 
			column._is_nullable = false; 
			// Defaults to 0 through the SQL Server expression ((0)), so a new declaration starts
			// with the flag cleared.
			column._default_value = "((0))"; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OUT_TimeStamp"; 
			column._type = DBTypes.TIMESTAMP; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			//dodanie indeksów
			DBIndex idx = new DBIndex();
			idx = new DBIndex();
			idx._name = "PK_OUT_OperatorzyUtargi"; 
			idx._is_unique = true; 
			idx._is_primary_key = true; 
			idx._is_clustered = true; 
			idx._is_constraint = true;
			idx.AddField(1, "OUT_ID", false, false);
			tbl.AddIndex(idx);
			//dodanie ograniczen
			DBCheckConstraint cc = new DBCheckConstraint();
            //dodanie kluczy obcych 
			DBForeignKey key = new DBForeignKey();
			key = new DBForeignKey();
			// Each name string becomes the constraint name, so it must stay unique in the
			// database. The first three keys carry CD_ in their names and the last one does not.
			key._name = "FK_CD_OUT_OperatorzyUtargi_FPL_FormyPlatnosci"; 
			key._parent_column = "OUT_FPLID"; 
			key._referenced_object = "FPL_FormyPlatnosci"; 
			key._referenced_column = "FPL_ID";
			tbl.AddForeignKey(key);
			key = new DBForeignKey();
			key._name = "FK_CD_OUT_OperatorzyUtargi_OPR_Operatorzy"; 
			key._parent_column = "OUT_OPRID"; 
			key._referenced_object = "OPR_Operatorzy"; 
			key._referenced_column = "OPR_ID";
			tbl.AddForeignKey(key);
			key = new DBForeignKey();
			key._name = "FK_CD_OUT_OperatorzyUtargi_SSP_StanowiskaSprzedazy"; 
			key._parent_column = "OUT_SSPID"; 
			key._referenced_object = "SSP_StanowiskaSprzedazy"; 
			key._referenced_column = "SSP_ID";
			tbl.AddForeignKey(key);
			key = new DBForeignKey();
			// Ties each declaration to a sales document header row by DSN_ID; the key is added
			// last, after the payment form, operator and station keys.
			key._name = "FK_OUT_OperatorzyUtargi_DSN_DokumentySprzedazyNaglowki"; 
			key._parent_column = "OUT_DSNID"; 
			key._referenced_object = "DSN_DokumentySprzedazyNaglowki";
			key._referenced_column = "DSN_ID";
            tbl.AddForeignKey(key);
            return tbl;
        }
	}
}
