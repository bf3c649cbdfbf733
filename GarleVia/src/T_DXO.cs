/*
 * Describes DXO_DsrXObr as a DBTable in which each row links one DSR_DokumentySprzedazyRachunki
 * row to one OBR_Obrazki row. CreateTable declares five columns, a lookup index on DXO_DSRID, a
 * clustered primary key on DXO_ID and the two foreign keys that tie each link to its tables.
 */
using System.Windows.Forms;
namespace GarleVia
{
public class T_DXO
{
    public static DBTable CreateTable()
    {
        DBTable _Result = new DBTable();
        _Result._Name = "DXO_DsrXObr";
        DBColumn _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            _DBColumn._name = "DXO_ID"; _DBColumn._type = DBTypes.BIGINT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // Both link columns are required, so every row must point at one DSR row and one OBR
            // row. DXO_DSRID is BIGINT, while DXO_OBRID is INT.
            _DBColumn._name = "DXO_DSRID"; _DBColumn._type = DBTypes.BIGINT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DXO_OBRID"; _DBColumn._type = DBTypes.INT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DXO_CzyWyslane"; _DBColumn._type = DBTypes.BIT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DXO_Timestamp"; _DBColumn._type = DBTypes.TIMESTAMP; _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
        DBIndex _DBIndex = new DBIndex();
            _DBIndex = new DBIndex();
            // IX_DXO_DSRID speeds up finding all the OBR links for a given DSR row; no index is
            // declared on DXO_OBRID.
            _DBIndex._name = "IX_DXO_DSRID";
                _DBIndex.AddField(1, "DXO_DSRID", false, false);
                _Result.AddIndex(_DBIndex);
            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_DXO_DsrXObr";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
                // The primary key covers only DXO_ID, so the same DSR and OBR pair can be stored
                // in more than one row.
                _DBIndex.AddField(1, "DXO_ID", false, false);
                _Result.AddIndex(_DBIndex);
        DBCheckConstraint _DBCheckConstraint = new DBCheckConstraint();
            _DBCheckConstraint = new DBCheckConstraint();
        DBForeignKey _DBForeignKey = new DBForeignKey();
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_DXO_DsrXObr_DSR_DokumentySprzedazyRachunki";
            _DBForeignKey._parent_column = "DXO_DSRID"; _DBForeignKey._referenced_object = "DSR_DokumentySprzedazyRachunki"; _DBForeignKey._referenced_column = "DSR_ID"; _Result.AddForeignKey(_DBForeignKey);
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_DXO_DsrXObr_OBR_Obrazki";
            _DBForeignKey._parent_column = "DXO_OBRID"; _DBForeignKey._referenced_object = "OBR_Obrazki"; _DBForeignKey._referenced_column = "OBR_ID"; _Result.AddForeignKey(_DBForeignKey);
        return _Result;
    }//public static DBTable createTable()
}

}//namespace
