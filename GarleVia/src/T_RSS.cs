/*
 * Builds the schema description of the table-booking status dictionary. CreateTable makes a new
 * DBTable, appends six column definitions, adds a clustered primary key on RSS_ID and returns the
 * result. Each column carries its SQL type and nullability, and the first four also carry a
 * display name and a description. Nothing here touches a database, and every call returns a fresh
 * object.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace GarleVia
{
    /// <summary>
    /// Describes RSS_RezerwacjeStolikowStatusy, the dictionary of table-booking statuses. It has no
    /// foreign keys.
    /// </summary>
    public class T_RSS
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "RSS_RezerwacjeStolikowStatusy";

            DBColumn col = new DBColumn();            		
            col = new DBColumn();
			col._name = "RSS_ID";		
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = "Indeks";
			col._description = " Identyfikator tabeli statusów rezerwacji stolików.";
			table.AddColumn(col);			
			col = new DBColumn();
			// Nothing here makes the number unique; only RSS_ID is unique.
			col._name = "RSS_Nr";		
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._friendly_name = "Numer";
			col._description = " Numer porządkowy statusu rezerwacji stolików.";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RSS_Skrot";		
			// Fixed length of ten characters, so a shorter symbol comes back padded with trailing
			// spaces and a longer one does not fit.
			col._type = DBTypes.NCHAR_10_;
			col._is_nullable = false;
			col._friendly_name = "Symbol";
			col._description = " Symbol statusu rezerwacji stolików.";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RSS_Nazwa";		
			col._type = DBTypes.NVARCHAR_50_;
			col._is_nullable = false;
			col._friendly_name = "Nazwa";
			col._description = " Nazwa statusu rezerwacji stolików.";
			table.AddColumn(col);			
			col = new DBColumn();
			// Not nullable and with no default, so every status has to be given a colour when it
			// is created.
			col._name = "RSS_Kolor";		
			col._type = DBTypes.INT;
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			// SQL Server fills a TIMESTAMP (rowversion) column itself and changes it on every
			// update of the row, so inserts and updates never set it.
			col._name = "RSS_Timestamp";		
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;
			table.AddColumn(col);			
			// The key is clustered on RSS_ID, so the table's rows are physically ordered by that
			// identifier.
			DBIndex inx = new DBIndex();                        
			inx = new DBIndex();
			inx._name = "PK_RSS_RezerwacjeStolikowStatusy";
			inx._is_unique = true;
			inx._is_primary_key = true;
			inx._is_clustered = true;
			inx._is_constraint = true;			
			inx.AddField(1, "RSS_ID", false, false);
			table.AddIndex(inx);		
						
			DBCheckConstraint cc = new DBCheckConstraint();
			DBForeignKey fk = new DBForeignKey();
			return table;
		}
	}
}
