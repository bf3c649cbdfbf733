/*
 * Assembles the ZAR_ZadaniaRodzaje table definition and returns it. The table has two non-nullable
 * columns: a SMALLINT key and an NVARCHAR(50) name. A clustered primary key covers the key column.
 * No check constraints or foreign keys are added, so the objects created under those headings stay
 * unfilled.
 */
namespace GarleVia
{
    using GarleVia; 

    public class T_ZAR
    {
        public static DBTable CreateTable()
        {
            DBTable dBTable = new DBTable();
            dBTable._Name = "ZAR_ZadaniaRodzaje";

            //COLUMNS 
            DBColumn dBColumn = new DBColumn();
            dBColumn = new DBColumn();
            dBColumn._name = "ZAR_ID";
            dBColumn._type = DBTypes.SMALLINT;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);
            dBColumn = new DBColumn();
            dBColumn._name = "ZAR_Nazwa";
            dBColumn._type = DBTypes.NVARCHAR_50_;
            dBColumn._is_nullable = false;
            dBTable.AddColumn(dBColumn);

            //INDEXES 
            DBIndex dBIndex = new DBIndex();
            dBIndex = new DBIndex();
            dBIndex._name = "PK_ZAR_ZadaniaRodzaje";
            dBIndex._is_unique = true;
            dBIndex._is_primary_key = true;
            dBIndex._is_clustered = true;
            dBIndex._is_constraint = true;
            // The primary key has ZAR_ID as its only field, so no two rows may share a ZAR_ID.
            dBIndex.AddField(1, "ZAR_ID", false, false);
            dBTable.AddIndex(dBIndex);

            //CHECK CONSTRAINTS 
            DBCheckConstraint dBCheckConstraint = new DBCheckConstraint();
            //FOREIGN KEYS 
            DBForeignKey dBForeignKey = new DBForeignKey();


            return dBTable;
        }
    }
}
