namespace GarleVia
{
    using GarleVia; 

    public class T_ZWF
    {
        public static DBTable CreateTable()
        {
            DBTable dBTable = new DBTable();
            dBTable._Name = "ZWF_ZadaniaWyswietlaniaFilmow";

            //COLUMNS 
            DBColumn dBColumn = new DBColumn();
            dBColumn = new DBColumn();
            dBColumn._name = "ZWF_ID";
            dBColumn._type = DBTypes.INT;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZWF_WYFID";
            dBColumn._type = DBTypes.INT;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZWF_DataZapisu";
            dBColumn._type = DBTypes.SMALLDATETIME;
            dBColumn._is_nullable = false;
            // The save date is non-nullable and has no default, so each insert must give it
            // explicitly.
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZWF_Timestamp";
            dBColumn._type = DBTypes.TIMESTAMP;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);

            //INDEXES 
            DBIndex dBIndex = new DBIndex();
            dBIndex = new DBIndex();
            dBIndex._name = "PK_ZWF_ZadaniaWyswietlaniaFilmow";
            dBIndex._is_unique = true;
            dBIndex._is_primary_key = true;
            dBIndex._is_clustered = true;
            dBIndex._is_constraint = true;
            // The clustered, unique primary key covers ZWF_ID alone and is flagged as a
            // constraint.
            dBIndex.AddField(1, "ZWF_ID", false, false);
            dBTable.AddIndex(dBIndex);

            //CHECK CONSTRAINTS 
            DBCheckConstraint dBCheckConstraint = new DBCheckConstraint();
            //FOREIGN KEYS 
            DBForeignKey dBForeignKey = new DBForeignKey();
            dBForeignKey = new DBForeignKey();
            // ZWF_WYFID must equal an existing WYF_ID, so the WYF_WyswietlaczeFilmy row has to be
            // present before a row here points at it.
            dBForeignKey._name = "FK_CD_ZWF_ZadaniaWyswietlaniaFilmow_WYF_WyswietlaczeFilmy";
            dBForeignKey._parent_column = "ZWF_WYFID";
            dBForeignKey._referenced_object = "WYF_WyswietlaczeFilmy";
            dBForeignKey._referenced_column = "WYF_ID";
            dBTable.AddForeignKey(dBForeignKey);


            return dBTable;
        }
    }
}
