namespace GarleVia
{
	
	using GarleVia;
	
   
	// Table create
	public class T_ZCL
    {
        public static DBTable CreateTable()
        {
            DBTable _t = new DBTable();
            _t._Name = @"ZCL_ZamowieniaCentralneLinijki";
            
            // Fields
            DBColumn _c;
            
            _c = new DBColumn();
            _c._name = "ZCL_ID";
            _c._type = DBTypes.BIGINT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_ZCNID";
            _c._type = DBTypes.BIGINT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_ARTID";
            _c._type = DBTypes.INT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_MAGID";
            _c._type = DBTypes.INT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_DataDostawy";
            _c._type = DBTypes.SMALLDATETIME;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_Ilosc";
            _c._type = DBTypes.DECIMAL_9_3_;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_Zawartosc";
            _c._type = DBTypes.DECIMAL_9_3_;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_Opis";
            _c._type = DBTypes.NVARCHAR_200_;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_CzyWyslane";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_JM";
            _c._type = DBTypes.CHAR_3_;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_IloscPrzyjetaDoRealizacji";
            _c._type = DBTypes.DECIMAL_9_3_;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_ZOSID";
            _c._type = DBTypes.BIGINT;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_DZLID";
            _c._type = DBTypes.BIGINT;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_Cena";
            _c._type = DBTypes.DECIMAL_9_2_;
            _c._is_nullable = false; 
            _c._default_value = @"((0))";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_KONID";
            _c._type = DBTypes.INT;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_DataAnulacji";
            _c._type = DBTypes.SMALLDATETIME;
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_JMZ";
            _c._type = DBTypes.CHAR_3_;
            _c._is_nullable = false; 
            _c._default_value = @"('szt')";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_WielkoscOpakowania";
            _c._type = DBTypes.DECIMAL_9_3_;
            _c._is_nullable = false; 
            _c._default_value = @"((0))";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_CzyOpakowanieObojetne";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false; 
            _c._default_value = @"((0))";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "ZCL_Timestamp";
            _c._type = DBTypes.TIMESTAMP;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            // Indexes
            DBIndex _i;
            
            _i = new DBIndex();
            _i._name = "IX_ZCL_ARTID";
            _i.AddField(1, "ZCL_ARTID", false, false);
            _t.AddIndex(_i);
            
            _i = new DBIndex();
            _i._name = "IX_ZCL_ZCNID";
            _i.AddField(1, "ZCL_ZCNID", false, false);
            _t.AddIndex(_i);
            
            _i = new DBIndex();
            _i._name = "PK_ZCL_ZamowieniaCentralneLinijki";
            _i._is_unique = true;
            _i._is_primary_key = true;
            _i._is_clustered = true;
            _i._is_constraint = true;
            _i.AddField(1, "ZCL_ID", false, false);
            _t.AddIndex(_i);
            
            // Check constraints
            DBCheckConstraint _chk_const;
            
            // Foreign keys
            DBForeignKey _f_key;
            
            _f_key = new DBForeignKey();
            _f_key._name = "FK_ZCL_ZamowieniaCentralneLinijki_ART_Artykuly";
            _f_key._parent_column = "ZCL_ARTID";
            _f_key._referenced_object = "ART_Artykuly";
            _f_key._referenced_column = "ART_ID";
            _t.AddForeignKey(_f_key);
            
            _f_key = new DBForeignKey();
            _f_key._name = "FK_ZCL_ZamowieniaCentralneLinijki_KON_Kontrahenci";
            _f_key._parent_column = "ZCL_KONID";
            _f_key._referenced_object = "KON_Kontrahenci";
            _f_key._referenced_column = "KON_ID";
            _t.AddForeignKey(_f_key);
            
            _f_key = new DBForeignKey();
            _f_key._name = "FK_ZCL_ZamowieniaCentralneLinijki_MAG_Magazyny";
            _f_key._parent_column = "ZCL_MAGID";
            _f_key._referenced_object = "MAG_Magazyny";
            _f_key._referenced_column = "MAG_ID";
            _t.AddForeignKey(_f_key);
            
            _f_key = new DBForeignKey();
            _f_key._name = "FK_ZCL_ZamowieniaCentralneLinijki_ZCN_ZamowieniaCentralneNaglowki";
            _f_key._parent_column = "ZCL_ZCNID";
            _f_key._referenced_object = "ZCN_ZamowieniaCentralneNaglowki";
            _f_key._referenced_column = "ZCN_ID";
            _t.AddForeignKey(_f_key);
            
            _f_key = new DBForeignKey();
            _f_key._name = "FK_ZCL_ZamowieniaCentralneLinijki_ZOS_ZapytaniaOfertoweSzczegoly";
            _f_key._parent_column = "ZCL_ZOSID";
            _f_key._referenced_object = "ZOS_ZapytaniaOfertoweSzczegoly";
            _f_key._referenced_column = "ZOS_ID";
            _t.AddForeignKey(_f_key);
            // column descriptions ---------
            // ---------- ---------
            
            return _t;
        }
    }
}
