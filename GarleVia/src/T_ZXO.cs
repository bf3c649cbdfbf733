/*
 * Describes the ZXO_ZabXOpr table, which links a ZAB_Zabiegi row to an OPR_Operatorzy row. Each
 * pair carries its own settings: a daily maximum, a rest time, a cleaning flag and a level from
 * PKW_PoziomKwalifikacji. CreateTable fills in eight columns, a composite index, a clustered
 * primary key and three foreign keys, then returns the DBTable.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace GarleVia
{
    public class T_ZXO
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "ZXO_ZabXOpr";

            DBColumn col = new DBColumn();            		
            col = new DBColumn();
			col._name = "ZXO_ID";		
			col._type = DBTypes.INT;
					
			col._is_nullable = false;
			// HIDE is applied to the ID and to four of the setting columns. Only ZXO_ZABID,
			// ZXO_OPRID and the timestamp set no prefix.
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = "<H>";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "ZXO_ZABID";		
			col._type = DBTypes.INT;
					
			col._is_nullable = false;
			col._friendly_name = "Zabieg";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "ZXO_OPRID";		
			col._type = DBTypes.INT;
					
			col._is_nullable = false;
			col._friendly_name = "Operator";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "ZXO_MaksymalnaIloscDziennie";		
			col._type = DBTypes.INT;
					
			col._is_nullable = false;
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = "Maksymalna ilość dziennie";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "ZXO_PKWID";		
			// ZXO_PKWID is the one column here that leaves _is_nullable unset, although its
			// foreign key to PKW_PoziomKwalifikacji is still declared below.
			col._type = DBTypes.INT;
					
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = "Kwalifikacje";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "ZXO_CzasOdpoczynkuMinut";		
			// SMALLINT holds -32768 to 32767, so a rest time in minutes tops out at 32767, which
			// is about 22.7 days.
			col._type = DBTypes.SMALLINT;
					
			col._is_nullable = false;
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = "Czas odpoczynku";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "ZXO_CzySprzatanie";		
			col._type = DBTypes.BIT;
					
			col._is_nullable = false;
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = "Czy sprzątanie";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "ZXO_Timestamp";		
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;
			table.AddColumn(col);			
			DBIndex inx = new DBIndex();            
			inx = new DBIndex();
			// The index is keyed first on ZXO_ZABID and then on ZXO_OPRID. It is not unique, so
			// the same pair may be stored more than once.
			inx._name = "IX_ZXODodatkowy";					
			inx.AddField(1, "ZXO_ZABID", false, false);
			inx.AddField(2, "ZXO_OPRID", false, false);
			table.AddIndex(inx);				
			inx = new DBIndex();
			inx._name = "PK_ZXO_ZasXOpr";
			inx._is_unique = true;
			inx._is_primary_key = true;
			inx._is_clustered = true;
			inx._is_constraint = true;			
			inx.AddField(1, "ZXO_ID", false, false);
			table.AddIndex(inx);		
						
			DBCheckConstraint cc = new DBCheckConstraint();
			DBForeignKey fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = "FK_ZXO_ZasXOpr_OPR_Operatorzy";
			fk._parent_column = "ZXO_OPRID";
			fk._referenced_object = "OPR_Operatorzy";
			fk._referenced_column = "OPR_ID";
			table.AddForeignKey(fk);			
			fk = new DBForeignKey();
			fk._name = "FK_ZXO_ZasXOpr_PKW_PoziomKwalifikacji";
			fk._parent_column = "ZXO_PKWID";
			fk._referenced_object = "PKW_PoziomKwalifikacji";
			fk._referenced_column = "PKW_ID";
			table.AddForeignKey(fk);			
			fk = new DBForeignKey();
			fk._name = "FK_ZXO_ZasXOpr_ZAB_Zabiegi";
			fk._parent_column = "ZXO_ZABID";
			fk._referenced_object = "ZAB_Zabiegi";
			fk._referenced_column = "ZAB_ID";
			table.AddForeignKey(fk);
			
			return table;
		}
	}
}
