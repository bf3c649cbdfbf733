namespace GarleVia
{
	
	using GarleVia;
	
   
	// Table create
	public class T_RST
    {
        public static DBTable CreateTable()
        {
            DBTable _t = new DBTable();
            _t._Name = @"RST_RezerwacjeStatusy";
            
            // Fields
            DBColumn _c;
            
            _c = new DBColumn();
            _c._name = "RST_ID";
            _c._type = DBTypes.INT;
            _c._is_nullable = false; 
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = @"ID";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "RST_Nazwa";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._is_nullable = false; 
            _c._friendly_name = @"Nazwa";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "RST_CzyDomyslny";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false; 
            _c._default_value = @"((0))";
            _c._friendly_name = @"Domyślny status";
            _c._description = @" Domyślny status rezerwacji jest ustawiany przy tworzeniu nowej rezerwacji";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "RST_Timestamp";
            _c._type = DBTypes.TIMESTAMP;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            // Indexes
            DBIndex _i;
            
            _i = new DBIndex();
            _i._name = "PK_RST_RezerwacjeStatusy";
            _i._is_unique = true;
            _i._is_primary_key = true;
            _i._is_clustered = true;
            _i._is_constraint = true;
            _i.AddField(1, "RST_ID", false, false);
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
