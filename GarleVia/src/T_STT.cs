namespace GarleVia
{
	
	using GarleVia;
	
   
	// Table create
	public class T_STT
    {
        public static DBTable CreateTable()
        {
            DBTable _t = new DBTable();
            _t._Name = @"STT_StronyTlumaczenia";
            
            // Fields
            DBColumn _c;
            
            _c = new DBColumn();
            _c._name = "STT_ID";
            _c._type = DBTypes.INT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "STT_JEZID";
            _c._type = DBTypes.TINYINT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "STT_STYID";
            _c._type = DBTypes.INT;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "STT_SMEID";
            _c._type = DBTypes.INT;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "STT_SSEID";
            _c._type = DBTypes.INT;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "STT_Tytul";
            _c._type = DBTypes.NVARCHAR_1000_;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "STT_Tresc";
            _c._type = DBTypes.NVARCHAR_MAX_;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "STT_Timestamp";
            _c._type = DBTypes.TIMESTAMP;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            // Indexes
            DBIndex _i;
            
            _i = new DBIndex();
            _i._name = "PK_STT_StronyTlumaczenia";
            _i._is_unique = true;
            _i._is_primary_key = true;
            _i._is_clustered = true;
            _i._is_constraint = true;
            _i.AddField(1, "STT_ID", false, false);
            _t.AddIndex(_i);
            
            // Check constraints
            DBCheckConstraint _chk_const;
            
            // Foreign keys
            DBForeignKey _f_key;
            
            _f_key = new DBForeignKey();
            _f_key._name = "FK_STT_StronyTlumaczenia_JEZ_Jezyki";
            _f_key._parent_column = "STT_JEZID";
            _f_key._referenced_object = "JEZ_Jezyki";
            _f_key._referenced_column = "JEZ_ID";
            _t.AddForeignKey(_f_key);
            
            _f_key = new DBForeignKey();
            _f_key._name = "FK_STT_StronyTlumaczenia_SME_StronyMenu";
            _f_key._parent_column = "STT_SMEID";
            _f_key._referenced_object = "SME_StronyMenu";
            _f_key._referenced_column = "SME_ID";
            _t.AddForeignKey(_f_key);
            
            _f_key = new DBForeignKey();
            _f_key._name = "FK_STT_StronyTlumaczenia_SSE_StronySekcje";
            _f_key._parent_column = "STT_SSEID";
            _f_key._referenced_object = "SSE_StronySekcje";
            _f_key._referenced_column = "SSE_ID";
            _t.AddForeignKey(_f_key);
            
            _f_key = new DBForeignKey();
            _f_key._name = "FK_STT_StronyTlumaczenia_STY_Strony";
            _f_key._parent_column = "STT_STYID";
            _f_key._referenced_object = "STY_Strony";
            _f_key._referenced_column = "STY_ID";
            _t.AddForeignKey(_f_key);
            // column descriptions ---------
            // ---------- ---------
            
            return _t;
        }
    }
}
