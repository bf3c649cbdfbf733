namespace GarleVia
{
	
	using GarleVia;
	
   
	// Table create
	public class T_UPN
    {
        public static DBTable CreateTable()
        {
            DBTable _t = new DBTable();
            _t._Name = @"UPN_UsunieteParagonyNaglowki";
            
            // Fields
            DBColumn _c;
            
            _c = new DBColumn();
            _c._name = "UPN_ID";
            _c._type = DBTypes.BIGINT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "UPN_DSSID";
            _c._type = DBTypes.BIGINT;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "UPN_DSRID";
            _c._type = DBTypes.BIGINT;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "UPN_FVNID";
            _c._type = DBTypes.BIGINT;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "UPN_DSNID";
            _c._type = DBTypes.BIGINT;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "UPN_RZNID";
            _c._type = DBTypes.BIGINT;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "UPN_DataUsuniecia";
            _c._type = DBTypes.SMALLDATETIME;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "UPN_Opis";
            _c._type = DBTypes.NVARCHAR_200_;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "UPN_OPRID";
            _c._type = DBTypes.INT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "UPN_STAID";
            _c._type = DBTypes.INT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "UPN_CzyWyslane";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false; 
            _c._default_value = @"((0))";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "UPN_Timestamp";
            _c._type = DBTypes.TIMESTAMP;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            // Indexes
            DBIndex _i;
            
            _i = new DBIndex();
            _i._name = "PK_UPN_UsunieteParagonyNaglowki";
            _i._is_unique = true;
            _i._is_primary_key = true;
            _i._is_clustered = true;
            _i._is_constraint = true;
            _i.AddField(1, "UPN_ID", false, false);
            _t.AddIndex(_i);
            
            // Check constraints
            DBCheckConstraint _chk_const;
            
            // Foreign keys
            DBForeignKey _f_key;
            
            _f_key = new DBForeignKey();
            _f_key._name = "FK_UPN_UsunieteParagonyNaglowki_OPR_Operatorzy";
            _f_key._parent_column = "UPN_OPRID";
            _f_key._referenced_object = "OPR_Operatorzy";
            _f_key._referenced_column = "OPR_ID";
            _t.AddForeignKey(_f_key);
            
            _f_key = new DBForeignKey();
            _f_key._name = "FK_UPN_UsunieteParagonyNaglowki_STA_Stanowiska";
            _f_key._parent_column = "UPN_STAID";
            _f_key._referenced_object = "STA_Stanowiska";
            _f_key._referenced_column = "STA_ID";
            _t.AddForeignKey(_f_key);
            // column descriptions ---------
            // ---------- ---------
            
            return _t;
        }
    }
}
