namespace GarleVia
{
    using GarleVia; 

    public class T_ZPP
    {
        public static DBTable CreateTable()
        {
            DBTable dBTable = new DBTable();
            dBTable._Name = "ZPP_ZamowieniaProdukcjiPracownicy";

            //COLUMNS 
            DBColumn dBColumn = new DBColumn();
            dBColumn = new DBColumn();
            dBColumn._name = "ZPP_ID";
            dBColumn._type = DBTypes.BIGINT;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZPP_ZPNID";
            dBColumn._type = DBTypes.BIGINT;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZPP_OPRID";
            dBColumn._type = DBTypes.INT;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZPP_ARTID";
            dBColumn._type = DBTypes.INT;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZPP_Zawartosc";
            dBColumn._type = DBTypes.DECIMAL_9_3_;
            dBColumn._is_nullable = false;
            // Content and produced quantity are both DECIMAL(9,3), with three decimal places, and
            // both are required.
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZPP_IloscProdukowana";
            dBColumn._type = DBTypes.DECIMAL_9_3_;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZPP_Uwagi";
            dBColumn._type = DBTypes.NVARCHAR_1000_;
            dBColumn._is_nullable = false;
            // Remarks are non-nullable and have no default, so every insert must supply a value
            // for ZPP_Uwagi.
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZPP_CzyWyslane";
            dBColumn._type = DBTypes.BIT;
            dBColumn._is_nullable = false;
            // ZPP_CzyWyslane is the only column here with a default, 0, so a row inserted without
            // it starts with the flag cleared.
            dBColumn._default_value = "((0))";
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZPP_DataWykonania";
            dBColumn._type = DBTypes.SMALLDATETIME;
            // There is no _is_nullable assignment, so the execution date keeps DBColumn's initial
            // nullability.
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZPP_ZPLID";
            dBColumn._type = DBTypes.BIGINT;
            dBColumn._is_nullable = false;
            // ZPP_ZPLID is required, so every row names a production order line as well as the
            // header given in ZPP_ZPNID.
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZPP_Timestamp";
            // SQL Server sets a timestamp (rowversion) column on each insert and update, so
            // inserts cannot supply it.
            dBColumn._type = DBTypes.TIMESTAMP;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);

            //INDEXES 
            DBIndex dBIndex = new DBIndex();
            dBIndex = new DBIndex();
            dBIndex._name = "IX_ZPP_ZPLID";
            // These two indexes set only a name and one field, so their uniqueness and clustering
            // follow DBIndex's initial values.
            dBIndex.AddField(1, "ZPP_ZPLID", false, false);
            dBTable.AddIndex(dBIndex);

            dBIndex = new DBIndex();
            dBIndex._name = "IX_ZPP_ZPNID";
            dBIndex.AddField(1, "ZPP_ZPNID", false, false);
            dBTable.AddIndex(dBIndex);

            dBIndex = new DBIndex();
            dBIndex._name = "PK_ZPP_ZamowieniaProdukcjiPracownicy";
            dBIndex._is_unique = true;
            dBIndex._is_primary_key = true;
            dBIndex._is_clustered = true;
            dBIndex._is_constraint = true;
            // The primary key is the only index flagged as unique, clustered and a constraint.
            dBIndex.AddField(1, "ZPP_ID", false, false);
            dBTable.AddIndex(dBIndex);

            //CHECK CONSTRAINTS 
            DBCheckConstraint dBCheckConstraint = new DBCheckConstraint();
            //FOREIGN KEYS 
            DBForeignKey dBForeignKey = new DBForeignKey();
            dBForeignKey = new DBForeignKey();
            dBForeignKey._name = "FK_ZPP_ZamowieniaProdukcjiPracownicy_ART_Artykuly";
            // Each foreign key ties one ID column of this table to the ID of the named table. The
            // operator, article, header and line must therefore exist before a row refers to them.
            dBForeignKey._parent_column = "ZPP_ARTID";
            dBForeignKey._referenced_object = "ART_Artykuly";
            dBForeignKey._referenced_column = "ART_ID";
            dBTable.AddForeignKey(dBForeignKey);

            dBForeignKey = new DBForeignKey();
            dBForeignKey._name = "FK_ZPP_ZamowieniaProdukcjiPracownicy_OPR_Operatorzy";
            dBForeignKey._parent_column = "ZPP_OPRID";
            dBForeignKey._referenced_object = "OPR_Operatorzy";
            dBForeignKey._referenced_column = "OPR_ID";
            dBTable.AddForeignKey(dBForeignKey);

            dBForeignKey = new DBForeignKey();
            dBForeignKey._name = "FK_ZPP_ZamowieniaProdukcjiPracownicy_ZPL_ZamowieniaProdukcjiLinijki";
            dBForeignKey._parent_column = "ZPP_ZPNID";
            dBForeignKey._referenced_object = "ZPN_ZamowieniaProdukcjiNaglowki";
            dBForeignKey._referenced_column = "ZPN_ID";
            dBTable.AddForeignKey(dBForeignKey);

            dBForeignKey = new DBForeignKey();
            dBForeignKey._name = "FK_ZPP_ZamowieniaProdukcjiPracownicy_ZPL_ZamowieniaProdukcjiLinijki1";
            dBForeignKey._parent_column = "ZPP_ZPLID";
            dBForeignKey._referenced_object = "ZPL_ZamowieniaProdukcjiLinijki";
            dBForeignKey._referenced_column = "ZPL_ID";
            dBTable.AddForeignKey(dBForeignKey);


            return dBTable;
        }
    }
}
