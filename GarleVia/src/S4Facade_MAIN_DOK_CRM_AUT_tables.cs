/*
 * Builds the in-memory schema definitions of three tables through static CreateTable methods, one
 * per class. Each method creates a new DBTable, names it and fills it in a fixed sequence:
 * columns, indexes, check constraints, then foreign keys. Every column, index, constraint and key
 * is a fresh object, filled field by field and then handed to the matching Add method on the
 * table. The classes share no state, so each call returns an independent table definition.
 */
namespace GarleVia
{
    /// <summary>
    /// definicja tabeli DOK_DokumentyOkresy:
    /// 	Opis:		Tabela DOK_DokumentyOkresy dla okreśłonego stanowiska sprzedaży SSP_StanowiskaSprzedazy
    ///				obejmuje daty od-do w taki sposób, że prztwarzając w programie datę momentu wystawienia dokumentu
    ///				określa się odpowiedni okres. Dzięki temu możliwa jest ciągła numeracja w obrębie całego okresu, z możliwością
    ///				uzyskania również numeracji dziennej.Tabela jest wykorzystywana do numeracji w tabelach DSR_DokumentySprzedazyRachunki
    ///				i DWM_DokumentyWydan.
    /// 		Warunek:	SSP_StanowiskaSprzedazy.SSP_TypMagazynuID = MAG_Magazyny.MAG_TypMagazynuID
    /// </summary>
    public class T_DOK
    {

        #region MEMBERS

        #endregion MEMBERS
        #region METHODS

        /// <returns>metoda zwraca definicję tabeli DOK_DokumentyOkresy</returns>
        public static DBTable CreateTable()
        {
            // A new DBTable is built on every call, so callers never share or modify a common
            // definition. _Name holds the physical table name.
            DBTable table = new DBTable();
            table._Name = "DOK_DokumentyOkresy";
            DBColumn col = new DBColumn();

            #region COLUMS

            // DOK_ID
            col = new DBColumn();
            // Each column is a new DBColumn, so no setting carries over from the previous column.
            // Columns are added in the sequence shown.
            col._name = @"DOK_ID";
            col._type = DBTypes.INT;
            // false marks the column as NOT NULL. DOK_ID has a friendly name but no description,
            // unlike the columns after it.
            col._is_nullable = false;
            col._friendly_name = @"Identyfikator okresu dokumentu sprzedaży";
            table.AddColumn(col);

            // DOK_Skrot
            col = new DBColumn();
            col._name = @"DOK_Skrot";
            // GetSQLColumnType turns NCHAR_10_ into "nchar(10)", parsing the 10 from the member
            // name.
            col._type = DBTypes.NCHAR_10_;
            col._is_nullable = false;
            col._friendly_name = @"Skrót";
            col._description = @"Skrót nazwy okresu dokumentu sprzedaży";
            table.AddColumn(col);

            // DOK_Nazwa
            col = new DBColumn();
            col._name = @"DOK_Nazwa";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            col._friendly_name = @"Nazwa";
            col._description = @"Nazwa okresu dokumentu sprzedaży";
            table.AddColumn(col);

            // DOK_MAGID
            col = new DBColumn();
            col._name = @"DOK_MAGID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = @"Kasa";
            col._description = @"Identyfikator SSP_StanowiskaSprzedazy, której dotyczy dany okres dokumentów sprzedaży, relacja do tabeli SSP_StanowiskaSprzedazy";
            table.AddColumn(col);

            // DOK_DataKonca
            col = new DBColumn();
            col._name = @"DOK_DataKonca";
            // SMALLDATETIME is written as "smalldatetime" with no size. The check constraint
            // CK_DOK_DataWiekszaOdPoczatku further down limits this column's values from below.
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            col._friendly_name = @"Data do";
            col._description = @"Data końca okresu";
            table.AddColumn(col);

            // DOK_CzyZamkniety
            col = new DBColumn();
            col._name = @"DOK_CzyZamkniety";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            // The default is stored as the expression string "((0))", with both pairs of
            // parentheses, and is not a numeric value.
            col._default_value="((0))";
            col._friendly_name = @"Zamk.";
            col._description = @"Flaga określająca czy okres jest zamknięty automatycznie";
            table.AddColumn(col);

            // DOK_CzyWyslane
            col = new DBColumn();
            col._name = @"DOK_CzyWyslane";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value="((0))";
            // This column carries the HIDE prefix and the literal friendly name "<H>" in place of
            // a readable label, and it has no description.
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = "<H>";
            table.AddColumn(col);

            // DOK_Opis
            col = new DBColumn();
            col._name = @"DOK_Opis";
            // _is_nullable is never assigned for DOK_Opis, so it keeps DBColumn's default. Every
            // other DOK column is set to false explicitly.
            col._type = DBTypes.NVARCHAR_1000_;
            col._friendly_name = @"Opis";
            col._description = @"Opis okresu dokumentu sprzedaży";
            table.AddColumn(col);

            // DOK_Timestamp
            col = new DBColumn();
            col._name = @"DOK_Timestamp";
            // TIMESTAMP maps to "timestamp" with precision 0, so no size is emitted.
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);


            #endregion COLUMNS
            #region INDEXES

            DBIndex dbi = new DBIndex();

            
            //INDEKS:  IX_DOKMAGID 
            dbi = new DBIndex();
            // Only the name and one key column are set. Unique, primary-key, clustered,
            // no-recompute and constraint stay false, and the fill factor stays 0; DBIndex.IsEqual
            // compares every one of these values.
            dbi._name = @"IX_DOKMAGID";
            // Key position 1, ascending, not an included column. A second AddField with position 1
            // would overwrite the column and direction of this field rather than add another.
            dbi.AddField(1,"DOK_MAGID",false,false);
            table.AddIndex(dbi);


            //INDEKS:  PK_DOK_DokumentyOkresy 
            dbi = new DBIndex();
            dbi._name = @"PK_DOK_DokumentyOkresy";
            // The primary key is unique, clustered and a constraint all at once. Each flag is set
            // explicitly because the DBIndex defaults are false.
            dbi._is_unique = true;
            dbi._is_primary_key = true;
            dbi._is_clustered = true;
            dbi._is_constraint = true;
            dbi.AddField(1,"DOK_ID",false,false);
            table.AddIndex(dbi);


            #endregion INDEXES
            #region CONSTRAINTS 
	//		TABELA: DOK_DokumentyOkresy TYPE: C   NAME: CK_DOK_DataWiekszaOdPoczatku   ( [DOK_DataKonca]>'2009.01.01' )  
	//		TABELA: DOK_DokumentyOkresy TYPE: C   NAME: CK_DOK_IDWiekszeODZera   ( [DOK_ID]>(0) )


            DBCheckConstraint cns = new DBCheckConstraint();

            //Name:   CK_DOK_DataWiekszaOdPoczatku
			//Text:   ( [DOK_DataKonca]>'2009.01.01' )
            cns = new DBCheckConstraint();
            cns._name = @"CK_DOK_DataWiekszaOdPoczatku";
            // The constraint text is stored without the spaces shown in the comment above it.
            cns._text = @"([DOK_DataKonca]>'2009.01.01')";
            table.AddCheckConstraint(cns);


            //Name:   CK_DOK_IDWiekszeODZera
			//Text:   ( [DOK_ID]>(0) )
            cns = new DBCheckConstraint();
            cns._name = @"CK_DOK_IDWiekszeODZera";
            // Requires DOK_ID to be greater than zero, so zero and negative identifiers are
            // rejected.
            cns._text = @"([DOK_ID]>(0))";
            table.AddCheckConstraint(cns);


            #endregion CONSTRAINTS 
            #region FOREIGN KEY

			//TABELA: DOK_DokumentyOkresy TYPE: F    NAME: FK_DOK_DokumentyOkresy_MAG_Magazyny   RELATION: DOK_DokumentyOkresy.DOK_MAGID = MAG_Magazyny.MAG_ID 

            DBForeignKey frnk = new DBForeignKey();
            frnk = new DBForeignKey();
            // _parent_column names the column in this table, and _referenced_object and
            // _referenced_column name the target table and column.
            frnk._name = @"FK_DOK_DokumentyOkresy_MAG_Magazyny";
            frnk._parent_column = @"DOK_MAGID";
            frnk._referenced_object = @"MAG_Magazyny";
            frnk._referenced_column = @"MAG_ID";
            table.AddForeignKey(frnk);



            #endregion FOREIGN KEY

            return table;
        }

        #endregion METHODS
    }// class T_DOK




    /// <summary>
    /// 	Opis:		TABELA: CRO_CRMOperatorzy Zawiera informację w kontekście CRM (CRM_CRMNaglowki)
    ///				czy przekazać Komunikat/Emaila i/lub SMSa do danego Operatora. OPR_Operatorzy
    /// </summary>
    public class T_CRO
    {

        #region MEMBERS

        #endregion MEMBERS
        #region METHODS

        /// <returns>metoda zwraca definicję tabeli CRO_CRMOperatorzy</returns>
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            // Builds a new CRO_CRMOperatorzy definition on each call. Unlike DOK, none of its
            // columns gets a friendly name or a description.
            table._Name = "CRO_CRMOperatorzy";
            DBColumn col = new DBColumn();

            #region COLUMS

            // CRO_ID
            col = new DBColumn();
            col._name = @"CRO_ID";
            // CRO_ID and CRO_CRMID are BIGINT, while CRO_OPRID below is INT.
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            table.AddColumn(col);

            // CRO_CRMID
            col = new DBColumn();
            col._name = @"CRO_CRMID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            table.AddColumn(col);

            // CRO_OPRID
            col = new DBColumn();
            col._name = @"CRO_OPRID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            table.AddColumn(col);

            // CRO_DataDopisania
            col = new DBColumn();
            col._name = @"CRO_DataDopisania";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            table.AddColumn(col);

            // CRO_CzyWysylacEmail
            col = new DBColumn();
            col._name = @"CRO_CzyWysylacEmail";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            table.AddColumn(col);

            // CRO_CzyWysylacSMS
            col = new DBColumn();
            col._name = @"CRO_CzyWysylacSMS";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            table.AddColumn(col);

            // CRO_WykonanoPrzypomnienie
            col = new DBColumn();
            col._name = @"CRO_WykonanoPrzypomnienie";
            // No _is_nullable assignment here, so CRO_WykonanoPrzypomnienie keeps DBColumn's
            // default, unlike the other CRO columns.
            col._type = DBTypes.SMALLDATETIME;
            table.AddColumn(col);

            // CRO_WyswietlonePrzypomnienie
            col = new DBColumn();
            col._name = @"CRO_WyswietlonePrzypomnienie";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            // CRO_WyswietlonePrzypomnienie is the only CRO column given a default, "((0))".
            col._default_value = "((0))";
            table.AddColumn(col);

            // CRO_CzyWyslane
            col = new DBColumn();
            col._name = @"CRO_CzyWyslane";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            // CRO_CzyWyslane is NOT NULL with no default, whereas DOK_CzyWyslane and
            // AUT_CzyWyslane both default to "((0))".
            table.AddColumn(col);

            // CRO_Timestamp
            col = new DBColumn();
            col._name = @"CRO_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);


            #endregion COLUMNS
            #region INDEXES

            DBIndex dbi = new DBIndex();


            //INDEKS:  PK_CRO_CRMOperatorzy 
            dbi = new DBIndex();
            // The clustered primary key on CRO_ID is the only index this table defines.
            dbi._name = @"PK_CRO_CRMOperatorzy";
            dbi._is_unique = true;
            dbi._is_primary_key = true;
            dbi._is_clustered = true;
            dbi._is_constraint = true;
            dbi.AddField(1,"CRO_ID",false,false);
            table.AddIndex(dbi);


            #endregion INDEXES
            #region CONSTRAINTS 


            DBCheckConstraint cns = new DBCheckConstraint();


            #endregion CONSTRAINTS 
            #region FOREIGN KEY

			//TABELA: CRO_CRMOperatorzy TYPE: F    NAME: FK_CRO_CRMOperatorzy_CRM_CRMNaglowki   RELATION: CRO_CRMOperatorzy.CRO_CRMID = CRM_CRMNaglowki.CRM_ID 
			//TABELA: CRO_CRMOperatorzy TYPE: F    NAME: FK_CRO_CRMOperatorzy_OPR_Operatorzy   RELATION: CRO_CRMOperatorzy.CRO_OPRID = OPR_Operatorzy.OPR_ID 

            DBForeignKey frnk = new DBForeignKey();
            frnk = new DBForeignKey();
            // First of two keys: CRO_CRMID refers to CRM_CRMNaglowki.CRM_ID.
            frnk._name = @"FK_CRO_CRMOperatorzy_CRM_CRMNaglowki";
            frnk._parent_column = @"CRO_CRMID";
            frnk._referenced_object = @"CRM_CRMNaglowki";
            frnk._referenced_column = @"CRM_ID";
            table.AddForeignKey(frnk);


            frnk = new DBForeignKey();
            // Second key: CRO_OPRID refers to OPR_Operatorzy.OPR_ID.
            frnk._name = @"FK_CRO_CRMOperatorzy_OPR_Operatorzy";
            frnk._parent_column = @"CRO_OPRID";
            frnk._referenced_object = @"OPR_Operatorzy";
            frnk._referenced_column = @"OPR_ID";
            table.AddForeignKey(frnk);



            #endregion FOREIGN KEY

            return table;
        }

        #endregion METHODS
    }// class T_CRO



    /// <summary>
    /// TABLICA:	AUT_Autoryzacje
    ///
    /// OPIS:		Tablica przechowuje informacje o autoryzacjach, przeprowadzonych na klikaniach (DSL)
    ///				i na rachunkach (DSR), opisane przez 28 nowych operacji, których czytelne nazwy grupuje menu Sprzedaż/Autoryzacje.
    ///				Funkcionalność została wprowadzona JIRA PTS/56.

    /// </summary>
    public class T_AUT
    {
        #region MEMBERS
        #endregion MEMBERS

        /// <returns>metoda zwraca definicję tabeli AUT_Autoryzacje</returns>
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            // Builds a new AUT_Autoryzacje definition on each call. Its columns have friendly
            // names but no separate descriptions.
            table._Name = "AUT_Autoryzacje";
            DBColumn col = new DBColumn();


            #region COLUMS

            // AUT_ID
            col = new DBColumn();
            col._name = @"AUT_ID";
            // AUT_ID is BIGINT and is the key column of the clustered primary key defined below.
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            col._friendly_name = @"Identyfikator tabeli";
            table.AddColumn(col);

            // AUT_OPRIDAutoryzowanego
            col = new DBColumn();
            col._name = @"AUT_OPRIDAutoryzowanego";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = @"Identyfikaor operatora autoryzowanego";
            table.AddColumn(col);

            // AUT_OPRIDAutoryzujacego
            col = new DBColumn();
            col._name = @"AUT_OPRIDAutoryzujacego";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = @"Identyfikaor operatora autoryzujacego";
            table.AddColumn(col);

            // AUT_OPUID
            col = new DBColumn();
            col._name = @"AUT_OPUID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = @"Identyfikaor uprawnienia które pdlega autoryzacji";
            table.AddColumn(col);

            // AUT_STAID
            col = new DBColumn();
            col._name = @"AUT_STAID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = @"Identyfikator stanowiska";
            table.AddColumn(col);

            // AUT_DSRID
            col = new DBColumn();
            // No _is_nullable assignment, so AUT_DSRID keeps DBColumn's default. Its friendly name
            // says it is filled only when the authorization concerns a bill.
            col._name = @"AUT_DSRID";
            col._type = DBTypes.BIGINT;
            col._friendly_name = @"Identyfikator nagłówka rachunku, wypełniany jeśli autoryzacja dotyczy rachunku";
            table.AddColumn(col);

            // AUT_DSLID
            col = new DBColumn();
            // Set up like AUT_DSRID, with no nullability assignment. Its friendly name says it is
            // filled only when the authorization concerns a bill line.
            col._name = @"AUT_DSLID";
            col._type = DBTypes.BIGINT;
            col._friendly_name = @"Identyfikator linijki rachunku, wypełniany jeśli autoryzacja dotyczy pozycji rachunku";
            table.AddColumn(col);


            // AUT_Data
            col = new DBColumn();
            col._name = @"AUT_Data";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            col._friendly_name = @"Data autoryzacji";
            table.AddColumn(col);

            // AUT_CzyWyslane
            col = new DBColumn();
            col._name = @"AUT_CzyWyslane";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            table.AddColumn(col);

            // AUT_Timestamp
            col = new DBColumn();
            col._name = @"AUT_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);



            #endregion COLUMNS
            #region INDEXES

            //INDEKS:   IX_AUT_DSLID 
            //TYPE:     Nonclustered 
            //UNIQUE:   no 
            //FIELDS:   AUT_DSLID 
            DBIndex dbi = new DBIndex();
            // Non-unique single-column index on AUT_DSLID. Every flag keeps its false default, so
            // the index is non-clustered, matching the TYPE line above.
            dbi._name = @"IX_AUT_DSLID";
            dbi.AddField(1,"AUT_DSLID",false,false);
            table.AddIndex(dbi);


            //INDEKS:   IX_AUT_DSRID 
            //TYPE:     Nonclustered 
            //UNIQUE:   no 
            //FIELDS:   AUT_DSRID 
            dbi = new DBIndex();
            // A fresh DBIndex is needed here. Calling AddField(1, ...) on the previous object
            // would overwrite its key column instead of starting a second index.
            dbi._name = @"IX_AUT_DSRID";
            dbi.AddField(1,"AUT_DSRID",false,false);
            table.AddIndex(dbi);




            //INDEKS:   PK_AUT_Autoryzacje 
            //TYPE:     Clustered, PrimaryKey
            dbi = new DBIndex();
            // Primary key on AUT_ID with unique, clustered and constraint set, built the same way
            // as the DOK and CRO primary keys.
            dbi._name = @"PK_AUT_Autoryzacje";
            dbi._is_unique = true;
            dbi._is_primary_key = true;
            dbi._is_clustered = true;
            dbi._is_constraint = true;
            dbi.AddField(1,"AUT_ID",false,false);
            table.AddIndex(dbi);




            #endregion INDEXES
            #region CONSTRAINTS 

            // CONSTRAINTS ///////////////////////
            DBCheckConstraint cns = new DBCheckConstraint();

            #endregion CONSTRAINTS 
            #region FOREIGN KEY

            DBForeignKey fk = new DBForeignKey();
			//TABELA: AUT_Autoryzacje TYPE: F    NAME: FK_CD_AUT_Autoryzacje_DSL_DokumentySprzedazyLinijki   RELATION: AUT_Autoryzacje.AUT_DSLID = DSL_DokumentySprzedazyLinijki.DSL_ID 
			//TABELA: AUT_Autoryzacje TYPE: F    NAME: FK_CD_AUT_Autoryzacje_DSR_DokumentySprzedazyRachunki   RELATION: AUT_Autoryzacje.AUT_DSRID = DSR_DokumentySprzedazyRachunki.DSR_ID 
			//TABELA: AUT_Autoryzacje TYPE: F    NAME: FK_CD_AUT_Autoryzacje_OPR_Operatorzy   RELATION: AUT_Autoryzacje.AUT_OPRIDAutoryzowanego = OPR_Operatorzy.OPR_ID 
			//TABELA: AUT_Autoryzacje TYPE: F    NAME: FK_CD_AUT_Autoryzacje_OPR_Operatorzy1   RELATION: AUT_Autoryzacje.AUT_OPRIDAutoryzujacego = OPR_Operatorzy.OPR_ID 
			//TABELA: AUT_Autoryzacje TYPE: F    NAME: FK_CD_AUT_Autoryzacje_OPU_OperatorzyUprawnienia   RELATION: AUT_Autoryzacje.AUT_OPUID = OPU_OperatorzyUprawnienia.OPU_ID 
			//TABELA: AUT_Autoryzacje TYPE: F    NAME: FK_CD_AUT_Autoryzacje_STA_Stanowiska   RELATION: AUT_Autoryzacje.AUT_STAID = STA_Stanowiska.STA_ID 

            fk = new DBForeignKey();
            // Six foreign keys follow, each on a separate column of this table.
            fk._name = @"FK_CD_AUT_Autoryzacje_DSL_DokumentySprzedazyLinijki";
            fk._parent_column = @"AUT_DSLID";
            fk._referenced_object = @"DSL_DokumentySprzedazyLinijki";
            fk._referenced_column = @"DSL_ID";
            table.AddForeignKey(fk);


            fk = new DBForeignKey();
            fk._name = @"FK_CD_AUT_Autoryzacje_DSR_DokumentySprzedazyRachunki";
            fk._parent_column = @"AUT_DSRID";
            fk._referenced_object = @"DSR_DokumentySprzedazyRachunki";
            fk._referenced_column = @"DSR_ID";
            table.AddForeignKey(fk);


            fk = new DBForeignKey();
            // Two keys point at OPR_Operatorzy.OPR_ID, one for the authorized operator and one for
            // the authorizing operator.
            fk._name = @"FK_CD_AUT_Autoryzacje_OPR_Operatorzy";
            fk._parent_column = @"AUT_OPRIDAutoryzowanego";
            fk._referenced_object = @"OPR_Operatorzy";
            fk._referenced_column = @"OPR_ID";
            table.AddForeignKey(fk);


            fk = new DBForeignKey();
            // The "1" suffix keeps this key's name distinct from the previous key on
            // OPR_Operatorzy.
            fk._name = @"FK_CD_AUT_Autoryzacje_OPR_Operatorzy1";
            fk._parent_column = @"AUT_OPRIDAutoryzujacego";
            fk._referenced_object = @"OPR_Operatorzy";
            fk._referenced_column = @"OPR_ID";
            table.AddForeignKey(fk);


            fk = new DBForeignKey();
            fk._name = @"FK_CD_AUT_Autoryzacje_OPU_OperatorzyUprawnienia";
            fk._parent_column = @"AUT_OPUID";
            fk._referenced_object = @"OPU_OperatorzyUprawnienia";
            fk._referenced_column = @"OPU_ID";
            table.AddForeignKey(fk);


            fk = new DBForeignKey();
            fk._name = @"FK_CD_AUT_Autoryzacje_STA_Stanowiska";
            fk._parent_column = @"AUT_STAID";
            fk._referenced_object = @"STA_Stanowiska";
            fk._referenced_column = @"STA_ID";
            table.AddForeignKey(fk);



            #endregion FOREIGN KEY

            // The table is returned with its columns, indexes and six foreign keys, and no check
            // constraints.
            return table;
        }


    }// class T_AUT




}
