/*
 * Builds the schema description of SGL_StronyGalerie: four non-nullable columns, a clustered
 * primary key on SGL_ID and no foreign keys, returned as a new DBTable.
 */
namespace GarleVia
{
    public class T_SGL
    {
        public static DBTable CreateTable()
        {
            DBTable dbTable = new DBTable();
            dbTable._Name = "SGL_StronyGalerie";

            DBColumn dbColumn = new DBColumn();
            dbColumn = new DBColumn();
            // No column here sets a prefix, friendly name or description; SGL_ID is still the sole
            // primary key field.
            dbColumn._name = "SGL_ID";
            dbColumn._type = DBTypes.INT;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "SGL_Nazwa";
            dbColumn._type = DBTypes.NVARCHAR_50_;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            // SGL_TypGalerii is a TINYINT with no foreign key. Its SQL Server range is 0 through
            // 255, and nothing in this schema limits which of those values are used.
            dbColumn._name = "SGL_TypGalerii";
            dbColumn._type = DBTypes.TINYINT;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "SGL_Timestamp";
            dbColumn._type = DBTypes.TIMESTAMP;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);


            DBIndex dbIndex = new DBIndex();
            dbIndex = new DBIndex();
            dbIndex._name = "PK_SGL_StronyGalerie";
            dbIndex._is_unique = true;
            dbIndex._is_primary_key = true;
            dbIndex._is_clustered = true;
            dbIndex._is_constraint = true;
            dbIndex.AddField(1, "SGL_ID", false, false);
            dbTable.AddIndex(dbIndex);

            DBCheckConstraint dbCheck = new DBCheckConstraint();
            DBForeignKey dbFKey = new DBForeignKey();

            return dbTable;
        }

    }
}
