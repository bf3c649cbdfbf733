namespace GarleVia
{
	
	using GarleVia;
	
   
	// Table create
	public class T_SNN
    {
        public static DBTable CreateTable()
        {
            DBTable _t = new DBTable();
            _t._Name = @"SNN_SpisyZNaturyNaglowki";
            
            // Fields
            DBColumn _c;
            
            _c = new DBColumn();
            _c._name = "SNN_ID";
            _c._type = DBTypes.BIGINT;
            _c._is_nullable = false; 
            _c._friendly_name = @"Identyfikator spisu z natury";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SNN_MAGID";
            _c._type = DBTypes.INT;
            _c._is_nullable = false; 
            _c._friendly_name = @"Magazyn";
            _c._description = @"Identyfikator magazynu na którym założono arkusz spisowy, relacja do tabeli MAGazyny";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SNN_Nr";
            _c._type = DBTypes.INT;
            _c._is_nullable = false; 
            _c._column_prefix = DBColumnPrefixes.HIDE;
            _c._friendly_name = @";Numer dokumentu (arkusza spisowego)";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SNN_NRPelny";
            _c._type = DBTypes.NVARCHAR_50_;
            _c._is_nullable = false; 
            _c._friendly_name = @"Numer";
            _c._description = @"Pełny numer dokumentu";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SNN_DataSpisu";
            _c._type = DBTypes.SMALLDATETIME;
            _c._is_nullable = false; 
            _c._friendly_name = @"Data spisu";
            _c._description = @"Data spisu z natury (data dokumentu)";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SNN_DataRozliczenia";
            _c._type = DBTypes.SMALLDATETIME;
            _c._friendly_name = @"Data rozliczenia";
            _c._description = @"Data rozliczenia spisu z natury";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SNN_OpisDokumentu";
            _c._type = DBTypes.NVARCHAR_1000_;
            _c._friendly_name = @"Opis";
            _c._description = @"Opis dokumentu";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SNN_CzyRozliczacWszystkiePozycje";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false; 
            _c._default_value = @"((1))";
            _c._friendly_name = @"Wskazuje, czy oprócz towarów znajdujących się na linijkach dokumentu spisu ma także rozliczac towary, które są na stanie (opcja brana pod uwagę podczas rozliczania spisu z natury)";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SNN_CzyPilnowacZawartosc";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false; 
            _c._default_value = @"((1))";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SNN_CzyPilnowacPartie";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false; 
            _c._default_value = @"((0))";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SNN_CzyWyslane";
            _c._type = DBTypes.BIT;
            _c._is_nullable = false; 
            _c._default_value = @"((0))";
            _t.AddColumn(_c);
            
            _c = new DBColumn();
            _c._name = "SNN_Timestamp";
            _c._type = DBTypes.TIMESTAMP;
            _c._is_nullable = false; 
            _t.AddColumn(_c);
            
            // Indexes
            DBIndex _i;
            
            _i = new DBIndex();
            _i._name = "IX_SNNMAGID";
            _i.AddField(1, "SNN_MAGID", false, false);
            _t.AddIndex(_i);
            
            _i = new DBIndex();
            _i._name = "PK_SNN_SpisyZNaturyNaglowki";
            _i._is_unique = true;
            _i._is_primary_key = true;
            _i._is_clustered = true;
            _i._is_constraint = true;
            _i.AddField(1, "SNN_ID", false, false);
            _t.AddIndex(_i);
            
            // Check constraints
            DBCheckConstraint _chk_const;
            
            // Foreign keys
            DBForeignKey _f_key;
            
            _f_key = new DBForeignKey();
            _f_key._name = "FK_SNN_SpisyZNaturyNaglowki_MAG_Magazyny";
            _f_key._parent_column = "SNN_MAGID";
            _f_key._referenced_object = "MAG_Magazyny";
            _f_key._referenced_column = "MAG_ID";
            _t.AddForeignKey(_f_key);
            // column descriptions ---------
            // ---------- ---------
            
            return _t;
        }
    }
}
