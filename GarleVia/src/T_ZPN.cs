/*
 * Builds the schema description of table ZPN_ZamowieniaProdukcjiNaglowki. CreateTable adds
 * twenty-six columns, four indexes, two check constraints and nine foreign keys, then returns the
 * DBTable. Each row carries three dates, a required production location and operator, and an INT
 * document number alongside its full text form. Each row also has optional links to LOK_Lokale,
 * KON_Kontrahenci, warehouses, a payment form and one of two follow-up documents. The check
 * constraints restrict which of ZPN_LOKID, ZPN_KONID, ZPN_DMNIDTransferu and ZPN_DSNIDWz may be
 * filled together.
 */
namespace GarleVia {
    using System;
    using System.Data.SqlClient;

    public class T_ZPN {

        public static DBTable CreateTable() {
            DBTable tbl = new DBTable();

            tbl._Name = "ZPN_ZamowieniaProdukcjiNaglowki";

            DBColumn Col;

            Col = new DBColumn();
            Col._name = "ZPN_ID";
            Col._type = DBTypes.BIGINT;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            // SMALLDATETIME stores values to the minute, rounding seconds.
            Col = new DBColumn();
            Col._name = "ZPN_DataZamowienia";
            Col._type = DBTypes.SMALLDATETIME;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_DataProdukcji";
            Col._type = DBTypes.SMALLDATETIME;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_DataRealizacji";
            Col._type = DBTypes.SMALLDATETIME;
            tbl.AddColumn(Col);


            // ZPN_LOKID and ZPN_KONID are tested by the second check constraint. A row with both
            // set fails both of its clauses and is rejected.
            Col = new DBColumn();
            Col._name = "ZPN_LOKID";
            Col._type = DBTypes.INT;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_KONID";
            Col._type = DBTypes.INT;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_LOKIDProdukcji";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_Opis";
            Col._type = DBTypes.NVARCHAR_1000_;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_OPRID";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_NrDokumentu";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_PelnyNrDokumentu";
            Col._type = DBTypes.NVARCHAR_50_;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            // ZPN_DMNIDTransferu and ZPN_DSNIDWz are the two follow-up links, and the first check
            // constraint allows at most one of them to be set.
            Col = new DBColumn();
            Col._name = "ZPN_DMNIDTransferu";
            Col._type = DBTypes.BIGINT;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_DSNIDWz";
            Col._type = DBTypes.BIGINT;
            tbl.AddColumn(Col);


            // ZPN_NumerDostawy is 1, not 0, when an insert omits it. TINYINT caps it at 255.
            Col = new DBColumn();
            Col._name = "ZPN_NumerDostawy";
            Col._type = DBTypes.TINYINT;
            Col._is_nullable = false;
            Col._default_value = "((1))";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_OPRIDZatwierdzil";
            Col._type = DBTypes.INT;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_DataZatwierdzenia";
            Col._type = DBTypes.SMALLDATETIME;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_CzyPobrane";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_MAGID";
            Col._type = DBTypes.INT;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_CzyDoWysylki";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_LOKIDOdbioru";
            Col._type = DBTypes.INT;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_AdresWysylki";
            Col._type = DBTypes.NVARCHAR_200_;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_FPLID";
            Col._type = DBTypes.TINYINT;
            tbl.AddColumn(Col);


            // DECIMAL(19,2) keeps exactly two decimal places.
            Col = new DBColumn();
            Col._name = "ZPN_KwotaZaliczki";
            Col._type = DBTypes.DECIMAL_19_2_;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_MAGIDOdbioru";
            Col._type = DBTypes.INT;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZPN_Timestamp";
            Col._type = DBTypes.TIMESTAMP;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            // ZPN_CzyWyslane sets neither nullability nor a default, unlike the other BIT flags in
            // this table, which are NOT NULL with default 0.
            Col = new DBColumn();
            Col._name = "ZPN_CzyWyslane";
            Col._type = DBTypes.BIT;
            tbl.AddColumn(Col);




            // IX_ZPN_LOKID indexes ZPN_LOKIDProdukcji, not ZPN_LOKID. ZPN_LOKID is covered instead
            // as the leading column of IX_ZPNOdbiorca.
            DBIndex Index;
            Index = new DBIndex();
            Index._name = "IX_ZPN_LOKID";
            Index.AddField(1, "ZPN_LOKIDProdukcji", false, false);
            tbl.AddIndex(Index);

            Index = new DBIndex();
            Index._name = "IX_ZPNDATAPRODUKCJI";
            Index.AddField(1, "ZPN_DataProdukcji", false, false);
            tbl.AddIndex(Index);

            // Because ZPN_LOKID leads this index, it serves seeks on ZPN_LOKID alone or on both
            // columns, but not on ZPN_KONID alone.
            Index = new DBIndex();
            Index._name = "IX_ZPNOdbiorca";
            Index.AddField(1, "ZPN_LOKID", false, false);
            Index.AddField(2, "ZPN_KONID", false, false);
            tbl.AddIndex(Index);

            Index = new DBIndex();
            Index._name = "PK_ZPN_ZamowieniaProdukcjiNaglowki";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index.AddField(1, "ZPN_ID", false, false);
            tbl.AddIndex(Index);



            DBCheckConstraint CheckCon;

            // ZPN_DMNIDTransferu 10 with ZPN_DSNIDWz 20 makes both IS NULL tests false, so the
            // write is rejected. Either one alone, or neither, passes.
            CheckCon = new DBCheckConstraint();
            CheckCon._name = "CK_MozliwyAlboTransferAlboWz";
            CheckCon._text = "([ZPN_DMNIDTransferu] IS NULL OR [ZPN_DSNIDWz] IS NULL)";
            tbl.AddCheckConstraint(CheckCon);

            // AND binds tighter than OR, so this reads as (LOKID and transfer both NULL) OR (KONID
            // and WZ both NULL). With LOKID 5, KONID NULL, transfer 10 and WZ NULL, the first pair
            // fails but the second passes, so the row is accepted. LOKID 5 with WZ 20 fails both
            // pairs, and so does KONID 7 with transfer 10.
            CheckCon = new DBCheckConstraint();
            CheckCon._name = "CK_TransferMozliwyTylkoPrzyDefinicjiLokaluAWzPrzyKontrahencie";
            CheckCon._text = "([ZPN_LOKID] IS NULL AND [ZPN_DMNIDTransferu] IS NULL OR [ZPN_KONID] IS NULL AND [ZPN_DSNIDWz] IS NULL)";
            tbl.AddCheckConstraint(CheckCon);

            DBForeignKey ForKey;

            // Only ZPN_DSNIDWz among the two follow-up links gets a foreign key.
            // ZPN_DMNIDTransferu has none in this definition.
            ForKey = new DBForeignKey();
            ForKey._name = "FK_ZPN_ZamowieniaProdukcjiNaglowki_DSN_DokumentySprzedazyNaglowki";
            ForKey._parent_column = "ZPN_DSNIDWz";
            ForKey._referenced_object = "DSN_DokumentySprzedazyNaglowki";
            ForKey._referenced_column = "DSN_ID";
            tbl.AddForeignKey(ForKey);

            ForKey = new DBForeignKey();
            ForKey._name = "FK_ZPN_ZamowieniaProdukcjiNaglowki_FPL_FormyPlatnosci";
            ForKey._parent_column = "ZPN_FPLID";
            ForKey._referenced_object = "FPL_FormyPlatnosci";
            ForKey._referenced_column = "FPL_ID";
            tbl.AddForeignKey(ForKey);

            ForKey = new DBForeignKey();
            ForKey._name = "FK_ZPN_ZamowieniaProdukcjiNaglowki_KON_Kontrahenci";
            ForKey._parent_column = "ZPN_KONID";
            ForKey._referenced_object = "KON_Kontrahenci";
            ForKey._referenced_column = "KON_ID";
            tbl.AddForeignKey(ForKey);

            ForKey = new DBForeignKey();
            ForKey._name = "FK_ZPN_ZamowieniaProdukcjiNaglowki_LOK_Lokale";
            ForKey._parent_column = "ZPN_LOKID";
            ForKey._referenced_object = "LOK_Lokale";
            ForKey._referenced_column = "LOK_ID";
            tbl.AddForeignKey(ForKey);

            // LOK_Lokale is referenced by three columns and MAG_Magazyny by two. The numeric
            // suffixes keep the constraint names distinct, since SQL Server requires constraint
            // names to be unique within a schema.
            ForKey = new DBForeignKey();
            ForKey._name = "FK_ZPN_ZamowieniaProdukcjiNaglowki_LOK_Lokale1";
            ForKey._parent_column = "ZPN_LOKIDProdukcji";
            ForKey._referenced_object = "LOK_Lokale";
            ForKey._referenced_column = "LOK_ID";
            tbl.AddForeignKey(ForKey);

            ForKey = new DBForeignKey();
            ForKey._name = "FK_ZPN_ZamowieniaProdukcjiNaglowki_LOK_Lokale2";
            ForKey._parent_column = "ZPN_LOKIDOdbioru";
            ForKey._referenced_object = "LOK_Lokale";
            ForKey._referenced_column = "LOK_ID";
            tbl.AddForeignKey(ForKey);

            ForKey = new DBForeignKey();
            ForKey._name = "FK_ZPN_ZamowieniaProdukcjiNaglowki_MAG_Magazyny";
            ForKey._parent_column = "ZPN_MAGID";
            ForKey._referenced_object = "MAG_Magazyny";
            ForKey._referenced_column = "MAG_ID";
            tbl.AddForeignKey(ForKey);

            ForKey = new DBForeignKey();
            ForKey._name = "FK_ZPN_ZamowieniaProdukcjiNaglowki_MAG_Magazyny1";
            ForKey._parent_column = "ZPN_MAGIDOdbioru";
            ForKey._referenced_object = "MAG_Magazyny";
            ForKey._referenced_column = "MAG_ID";
            tbl.AddForeignKey(ForKey);

            // ZPN_OPRID is checked against OPR_Operatorzy, but ZPN_OPRIDZatwierdzil, also an INT,
            // has no foreign key in this definition.
            ForKey = new DBForeignKey();
            ForKey._name = "FK_ZPN_ZamowieniaProdukcjiNaglowki_OPR_Operatorzy";
            ForKey._parent_column = "ZPN_OPRID";
            ForKey._referenced_object = "OPR_Operatorzy";
            ForKey._referenced_column = "OPR_ID";
            tbl.AddForeignKey(ForKey);

            return tbl;
        }


    }
}
