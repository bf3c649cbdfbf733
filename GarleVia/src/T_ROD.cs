/*
 * Builds the schema description of ROD_RodzajeZasobowDlugoscPobytu. It has an ID, a reference to
 * ROZ_RodzajeZasobow, a date pair with a minimum stay length and a timestamp. It also declares a
 * clustered primary key and one foreign key, all returned as a new DBTable.
 */
namespace GarleVia
{
    public class T_ROD
    {
        public static DBTable CreateTable()
        {
            DBTable dbTable = new DBTable();
            dbTable._Name = "ROD_RodzajeZasobowDlugoscPobytu";

            DBColumn dbColumn = new DBColumn();
            dbColumn = new DBColumn();
            dbColumn._name = "ROD_ID";
            dbColumn._type = DBTypes.INT;
            dbColumn._is_nullable = false;
            dbColumn._column_prefix = DBColumnPrefixes.HIDE;
            dbColumn._friendly_name = " ID";
            dbTable.AddColumn(dbColumn);

            // Both ROD_ID and ROD_ROZID carry the HIDE prefix and are non-nullable. Every row must
            // therefore point at a ROZ row through the foreign key below.
            dbColumn = new DBColumn();
            dbColumn._name = "ROD_ROZID";
            dbColumn._type = DBTypes.INT;
            dbColumn._is_nullable = false;
            dbColumn._column_prefix = DBColumnPrefixes.HIDE;
            dbColumn._friendly_name = " ROZ_ID";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            // The two dates are non-nullable SMALLDATETIME values, which SQL Server keeps only to
            // the minute, so seconds are dropped.
            dbColumn._name = "ROD_DataOd";
            dbColumn._type = DBTypes.SMALLDATETIME;
            dbColumn._is_nullable = false;
            dbColumn._friendly_name = "Data od";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "ROD_DataDo";
            dbColumn._type = DBTypes.SMALLDATETIME;
            dbColumn._is_nullable = false;
            dbColumn._friendly_name = "Data do";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            // TINYINT limits the minimum stay to 0 through 255 in SQL Server, so a value such as
            // 300 cannot be stored.
            dbColumn._name = "ROD_MinDlugoscPobytu";
            dbColumn._type = DBTypes.TINYINT;
            dbColumn._is_nullable = false;
            dbColumn._friendly_name = "Min długość pobytu";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "ROD_Timestamp";
            dbColumn._type = DBTypes.TIMESTAMP;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);


            DBIndex dbIndex = new DBIndex();
            dbIndex = new DBIndex();
            dbIndex._name = "PK_ROD_RodzajeZasobowDlugoscPobytu";
            dbIndex._is_unique = true;
            dbIndex._is_primary_key = true;
            dbIndex._is_clustered = true;
            dbIndex._is_constraint = true;
            dbIndex.AddField(1, "ROD_ID", false, false);
            dbTable.AddIndex(dbIndex);

            DBCheckConstraint dbCheck = new DBCheckConstraint();
            DBForeignKey dbFKey = new DBForeignKey();
            dbFKey = new DBForeignKey();
            // This single foreign key ties ROD_ROZID to ROZ_RodzajeZasobow.ROZ_ID; no other index
            // is declared on ROD_ROZID.
            dbFKey._name = "FK_ROD_RodzajeZasobowDlugoscPobytu_ROZ_RodzajeZasobow";
            dbFKey._parent_column = "ROD_ROZID";
            dbFKey._referenced_object = "ROZ_RodzajeZasobow";
            dbFKey._referenced_column = "ROZ_ID";
            dbTable.AddForeignKey(dbFKey);

            return dbTable;
        }

    }
}
