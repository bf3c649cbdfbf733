/*
 * Builds the schema description of the workstation dictionary. CreateTable fills a new DBTable
 * with six columns, adds a clustered primary key on SPO_ID and returns it. Two columns have server
 * defaults, -1 for the colour and 0 for the lock flag, so rows can be inserted without them.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace GarleVia
{
    /// <summary>
    /// Describes SPO_StanowiskaPracyOperatorow, the dictionary of operator workstations. It has no
    /// foreign keys.
    /// </summary>
    public class T_SPO
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "SPO_StanowiskaPracyOperatorow";

            DBColumn col = new DBColumn();            		
            col = new DBColumn();
			col._name = "SPO_ID";		
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = "Identyfikator tabeli";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SPO_Skrot";		
			// Fixed length of ten characters, so shorter symbols are returned padded with trailing
			// spaces.
			col._type = DBTypes.NCHAR_10_;
			col._is_nullable = false;
			col._friendly_name = "Symbol";
			col._description = "Symbol/skrót nazwy stanowiska pracy.";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SPO_Nazwa";		
			col._type = DBTypes.NVARCHAR_50_;
			col._is_nullable = false;
			col._friendly_name = "Nazwa";
			col._description = "Pełna nazwa stanowiska pracy.";
			table.AddColumn(col);			
			col = new DBColumn();
			// This is the only column not marked as not null; every other column in this table is
			// set to not null.
			col._name = "SPO_KolorStanowiska";		
			col._type = DBTypes.INT;
			// The default -1 is stored when no colour is given; the column stays nullable, so NULL
			// can be stored too.
			col._default_value = "((-1))";
			col._friendly_name = "Kolor stanowiska";
			col._description = "Kolor stanowiska widoczny przy planowaniu czasu pracy na tym stanowisku";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SPO_CzyZablokowane";		
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			// Defaults to 0, so a new workstation starts out unlocked unless a value is given.
			col._default_value = "((0))";
			col._friendly_name = "Zablokowane";
			col._description = "Flaga określająca zablokowanie możliwości korzystania ze stanowiska pracy.";
			table.AddColumn(col);			
			col = new DBColumn();
			// A rowversion column: the server assigns it on insert and changes it on every update,
			// so code never writes it.
			col._name = "SPO_Timestamp";		
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;
			table.AddColumn(col);			
			// Clustered on SPO_ID, so rows are stored in identifier order. No other index is
			// defined, and nothing keeps SPO_Skrot or SPO_Nazwa unique.
			DBIndex inx = new DBIndex();                        
			inx = new DBIndex();
			inx._name = "PK_SPO_StanowiskaPracyOperatorow";
			inx._is_unique = true;
			inx._is_primary_key = true;
			inx._is_clustered = true;
			inx._is_constraint = true;			
			inx.AddField(1, "SPO_ID", false, false);
			table.AddIndex(inx);		
						
			DBCheckConstraint cc = new DBCheckConstraint();
			DBForeignKey fk = new DBForeignKey();
			return table;
		}
	}
}
