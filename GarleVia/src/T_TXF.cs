namespace GarleVia
{
	
	using GarleVia;
	
   
	// Table create
	public class T_TXF
    {
        public static DBTable CreateTable()
        {
            DBTable _t = new DBTable();
            _t._Name = @"TXF_TklXFvn";
            
            // Fields
            DBColumn _c;
            
            _c = new DBColumn();
            _c._name = "TXF_ID";
            _c._type = DBTypes.BIGINT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "TXF_TKLID";
            _c._type = DBTypes.BIGINT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "TXF_FVNID";
            _c._type = DBTypes.BIGINT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "TXF_CzyWyslane";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "TXF_CZyZaliczka";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "TXF_Timestamp";
            _c._type = DBTypes.TIMESTAMP;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            // Indexes
            DBIndex _i;
            
            _i = new DBIndex();
            _i._name = "PK_TXF_TklXFvn";
            _i._is_unique = true;
            _i._is_primary_key = true;
            _i._is_clustered = true;
            _i._is_constraint = true;
            _i.AddField(1, "TXF_ID", false, false);
            _t.AddIndex(_i);
            
            // Check constraints
            DBCheckConstraint _chk_const;
            
            // Foreign keys
            DBForeignKey _f_key;
            
            _f_key = new DBForeignKey();
            _f_key._name = "FK_TXF_TklXFvn_FVN_FakturyVATNaglowki";
            _f_key._parent_column = "TXF_FVNID";
            _f_key._referenced_object = "FVN_FakturyVATNaglowki";
            _f_key._referenced_column = "FVN_ID";
            _t.AddForeignKey(_f_key);
            // column descriptions ---------
            // ---------- ---------
            
            return _t;
        }
    }
}
