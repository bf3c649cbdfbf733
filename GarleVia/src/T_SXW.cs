/*
 * Describes the SXW_StaXWag table, which, according to its column descriptions, records how a
 * scale is attached to a workstation. Each row points to an STA_Stanowiska row, a WAG_Wagi row and
 * a WAT_WagiTypy type, and each link is checked by a foreign key. It also stores a port, an IP
 * address and two decimal values. CreateTable fills one DBTable with nine columns, a composite
 * index and a clustered primary key, then returns it.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace GarleVia
{
    public class T_SXW
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "SXW_StaXWag";

            DBColumn col = new DBColumn();            		
            col = new DBColumn();
			col._name = "SXW_ID";		
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = "Indeks";
			col._description = "Identyfikator tabeli wag przypisanych do stanowisk";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SXW_STAID";		
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._friendly_name = "Stanowisko";
			col._description = " Stanowisko komputerowe, do którego podłączona jest waga";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SXW_WAGID";		
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._friendly_name = "Waga";
			col._description = "Identyfikator wagi, dla którego ustalane są parametry podłączonia do stanowiska";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SXW_WATID";		
			col._type = DBTypes.TINYINT;
			col._is_nullable = false;
			col._friendly_name = "Typ wagi";
			col._description = "Typ wagi, która jest podłączona do stanowiska";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SXW_NrPortu";		
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._friendly_name = "Port";
			col._description = " Numer portu (COM lub USB) do którego podłączona jest waga na tym stanowisku";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SXW_AdresIP";		
			// VARCHAR(50) is wide enough for a dotted IPv4 address (at most 15 characters) and a
			// textual IPv6 address (at most 45). This is the one column here that leaves
			// _is_nullable unset.
			col._type = DBTypes.VARCHAR_50_;
			col._friendly_name = "Adres IP";
			col._description = "Adres IP na jakim podłączona jest waga";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SXW_MnoznikWazenia";		
			// DECIMAL(9,3) keeps nine digits with three after the point, so values run up to
			// 999999.999. Per its description, the reading from the scale is multiplied by this
			// value to give portions: for example, a reading of 2.500 with a multiplier of 4.000
			// gives 10.000.
			col._type = DBTypes.DECIMAL_9_3_;
			col._is_nullable = false;
			col._friendly_name = "Mnożnik";
			col._description = "Wartość przez którą wymnażana jest ilość odczytana z wagi, aby sprowadzić ją do ilości porcji";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SXW_WartoscPustejWagi";		
			col._type = DBTypes.DECIMAL_9_3_;
			col._is_nullable = false;
			col._friendly_name = "Domyślna wartość";
			col._description = " Wartość (ilość porcji) jaka jest odczytywana z wagi w przypadku gdy waga jest pusta";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "SXW_Timestamp";		
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;
			table.AddColumn(col);			
			DBIndex inx = new DBIndex();            
			inx = new DBIndex();
			// The index is keyed on SXW_STAID then SXW_WAGID. It is not unique, so the same
			// workstation and scale pair may be listed more than once.
			inx._name = "IX_SXW_DOdatkowy";					
			inx.AddField(1, "SXW_STAID", false, false);
			inx.AddField(2, "SXW_WAGID", false, false);
			table.AddIndex(inx);				
			inx = new DBIndex();
			inx._name = "PK_SXW_StaXWag";
			inx._is_unique = true;
			inx._is_primary_key = true;
			inx._is_clustered = true;
			inx._is_constraint = true;			
			inx.AddField(1, "SXW_ID", false, false);
			table.AddIndex(inx);		
						
			DBCheckConstraint cc = new DBCheckConstraint();
			DBForeignKey fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = "FK_CD_SXW_StaXWag_STA_Stanowiska";
			fk._parent_column = "SXW_STAID";
			fk._referenced_object = "STA_Stanowiska";
			fk._referenced_column = "STA_ID";
			table.AddForeignKey(fk);			
			fk = new DBForeignKey();
			fk._name = "FK_CD_SXW_StaXWag_WAG_Wagi";
			fk._parent_column = "SXW_WAGID";
			fk._referenced_object = "WAG_Wagi";
			fk._referenced_column = "WAG_ID";
			table.AddForeignKey(fk);			
			// SXW_WATID is TINYINT, so only type ids from 0 to 255 can be stored and linked
			// through this key.
			fk = new DBForeignKey();
			fk._name = "FK_CD_SXW_StaXWag_WAT_WagiTypy";
			fk._parent_column = "SXW_WATID";
			fk._referenced_object = "WAT_WagiTypy";
			fk._referenced_column = "WAT_ID";
			table.AddForeignKey(fk);
			
			return table;
		}
	}
}
