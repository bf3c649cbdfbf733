/*
 * Builds the DBTable description for ZGO_ZasobyGodzinyOtwarcia, where each row gives an opening
 * window for a ZAS_Zasoby resource bounded by ZGO_OtwarteOd and ZGO_OtwarteDo. The description
 * includes two lookup indexes, a clustered primary key and a foreign key to ZAS_Zasoby.
 * CreateTable returns the filled object.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace GarleVia
{
    public class T_ZGO
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "ZGO_ZasobyGodzinyOtwarcia";

            DBColumn col = new DBColumn();            		
            col = new DBColumn();
			col._name = "ZGO_ID";		
			col._type = DBTypes.INT;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			// ZGO_ZASID leaves _is_nullable unset, unlike the other columns. Its friendly name is
			// a full sentence rather than a short label.
			col._name = "ZGO_ZASID";		
			col._type = DBTypes.INT;
					
			col._friendly_name = "Wskazuje zasób, którego dotyczą zdefiniowane godziny otwarcia";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "ZGO_OtwarteOd";		
			// Both bounds are SMALLDATETIME, so opening times are kept only to the minute and
			// seconds are rounded.
			col._type = DBTypes.SMALLDATETIME;
					
			col._is_nullable = false;
			col._friendly_name = "Zasób otwarty od wskazanej daty i godziny";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "ZGO_OtwarteDo";		
			col._type = DBTypes.SMALLDATETIME;
					
			col._is_nullable = false;
			col._friendly_name = "Zasób otwarty do wskazanej daty i godziny";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "ZGO_Timestamp";		
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;
			table.AddColumn(col);			
			DBIndex inx = new DBIndex();            
			inx = new DBIndex();
			// The key order is resource, then start, then end. A search on ZGO_ZASID combined with
			// a range on ZGO_OtwarteOd matches the leading columns in that order.
			inx._name = "IX_ZGO_SzukanieCzyWolny";					
			inx.AddField(1, "ZGO_ZASID", false, false);
			inx.AddField(2, "ZGO_OtwarteOd", false, false);
			inx.AddField(3, "ZGO_OtwarteDo", false, false);
			table.AddIndex(inx);			
			inx = new DBIndex();
			inx._name = "IX_ZGOZASID";					
			inx.AddField(1, "ZGO_ZASID", false, false);
			table.AddIndex(inx);				
			inx = new DBIndex();
			inx._name = "PK_ZGO_ZasobyGodzinyOtwarcia";
			inx._is_unique = true;
			inx._is_primary_key = true;
			inx._is_clustered = true;
			inx._is_constraint = true;			
			inx.AddField(1, "ZGO_ID", false, false);
			table.AddIndex(inx);		
						
			DBCheckConstraint cc = new DBCheckConstraint();
			DBForeignKey fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = "FK_ZGO_ZasobyGodzinyOtwarcia_ZAS_Zasoby";
			fk._parent_column = "ZGO_ZASID";
			fk._referenced_object = "ZAS_Zasoby";
			fk._referenced_column = "ZAS_ID";
			table.AddForeignKey(fk);
			
			return table;
		}
	}
}
