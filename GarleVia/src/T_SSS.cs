namespace GarleVia
{
	
	using GarleVia;
	
   
	// Table create
	public class T_SSS
    {
        public static DBTable CreateTable()
        {
            DBTable _t = new DBTable();
            _t._Name = @"SSS_StanowiskaSprzedazyStruktura";
            
            // Fields
            DBColumn _c;
            
            _c = new DBColumn();
            _c._name = "SSS_ID";
            _c._type = DBTypes.INT;
            _c._is_nullable = false; 
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = @" ID";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SSS_SSGID";
            _c._type = DBTypes.SMALLINT;
            _c._is_nullable = false; 
            _c._friendly_name = @"Grupa stanowisk sprzedaży";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SSS_Nazwa";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._is_nullable = false; 
            _c._friendly_name = @"Nazwa";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SSS_Nr";
            _c._type = DBTypes.INT;
            _c._is_nullable = false; 
            _c._friendly_name = @"Numer";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SSS_Skrot";
            _c._type = DBTypes.NVARCHAR_10_;
            _c._is_nullable = false; 
            _c._friendly_name = @"Skrót";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SSS_Opis";
            _c._type = DBTypes.NVARCHAR_1000_;
            _c._is_nullable = false; 
            _c._friendly_name = @"Opis";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SSS_Timestamp";
            _c._type = DBTypes.TIMESTAMP;
            _c._is_nullable = false; 
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = @" Timestamp";
            _t.AddColumn(_c);
            
            // Indexes
            DBIndex _i;
            
            _i = new DBIndex();
            _i._name = "PK_SSS_StanowiskaSprzedazyStruktura";
            _i._is_unique = true;
            _i._is_primary_key = true;
            _i._is_clustered = true;
            _i._is_constraint = true;
            _i.AddField(1, "SSS_ID", false, false);
            _t.AddIndex(_i);
            
            // Check constraints
            DBCheckConstraint _chk_const;
            
            // Foreign keys
            DBForeignKey _f_key;
            
            _f_key = new DBForeignKey();
            _f_key._name = "FK_SSS_StanowiskaSprzedazyStruktura_SSG_StanowiskaSprzedazyGrupy";
            _f_key._parent_column = "SSS_SSGID";
            _f_key._referenced_object = "SSG_StanowiskaSprzedazyGrupy";
            _f_key._referenced_column = "SSG_ID";
            _t.AddForeignKey(_f_key);
            // column descriptions ---------
            // ---------- ---------
            
            return _t;
        }
    }
}
