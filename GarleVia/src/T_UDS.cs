namespace GarleVia
{
	
	using GarleVia;
	
   
	// Table create
	public class T_UDS
    {
        public static DBTable CreateTable()
        {
            DBTable _t = new DBTable();
            _t._Name = @"UDS_UsunieteDlaSystemowZewnetrznych";
            
            // Fields
            DBColumn _c;
            
            _c = new DBColumn();
            _c._name = "UDS_TabelaNazwa";
            _c._type = DBTypes.NVARCHAR_250_;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "UDS_TabelaID";
            _c._type = DBTypes.BIGINT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "UDS_StanWysylki";
            _c._type = DBTypes.TINYINT;
            _c._is_nullable = false; 
            _c._default_value = @"((0))";
            _t.AddColumn(_c);
            
            // Indexes
            DBIndex _i;
            
            _i = new DBIndex();
            _i._name = "PK_UDS_UsunieteDlaSystemowZewnetrznych";
            _i._is_unique = true;
            _i._is_primary_key = true;
            _i._is_clustered = true;
            _i._is_constraint = true;
            _i._index_fill_factor = 70;
            _i.AddField(1, "UDS_TabelaNazwa", false, false);
            _i.AddField(2, "UDS_TabelaID", false, false);
            _t.AddIndex(_i);
            
            // Check constraints
            DBCheckConstraint _chk_const;
            
            // Foreign keys
            DBForeignKey _f_key;
            // column descriptions ---------
            // ---------- ---------
            
            return _t;
        }
    }
}
