/*
 * Describes ESZ_EwidencjaStratZewnetrznaKomunikacja as a DBTable whose rows each hold a named
 * parameter and its numeric value, tied to one EST_EwidencjaStratTypyStrat row through ESZ_ESTID.
 * CreateTable declares the columns, a clustered primary key on ESZ_ID and that one foreign key.
 */
using System.Windows.Forms;
namespace GarleVia
{
public class T_ESZ
{
    public static DBTable CreateTable()
    {
        DBTable _Result = new DBTable();
        _Result._Name = "ESZ_EwidencjaStratZewnetrznaKomunikacja";
        DBColumn _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            // Both hidden columns have friendly names that begin with a space, and these are
            // stored exactly as given.
            _DBColumn._name = "ESZ_ID"; _DBColumn._type = DBTypes.INT;  _DBColumn._is_nullable = false; _DBColumn._column_prefix = DBColumnPrefixes.HIDE;  _DBColumn._friendly_name = " ID"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "ESZ_ESTID"; _DBColumn._type = DBTypes.INT;  _DBColumn._is_nullable = false; _DBColumn._column_prefix = DBColumnPrefixes.HIDE;  _DBColumn._friendly_name = " Powiązanie"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // ESZ_Parametr holds up to 200 Unicode characters and is required.
            _DBColumn._name = "ESZ_Parametr"; _DBColumn._type = DBTypes.NVARCHAR_200_; _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Parametr"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // DECIMAL_19_9_ leaves 10 digits before the point and 9 after it, so the largest value
            // is 9999999999.999999999.
            _DBColumn._name = "ESZ_Wartosc"; _DBColumn._type = DBTypes.DECIMAL_19_9_;  _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Wartość parametru"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "ESZ_Timestamp"; _DBColumn._type = DBTypes.TIMESTAMP; _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
        DBIndex _DBIndex = new DBIndex();
            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_ESZ_EwidencjaStratZewnetrznaKomunikacja";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
                _DBIndex.AddField(1, "ESZ_ID", false, false);
                _Result.AddIndex(_DBIndex);
        DBCheckConstraint _DBCheckConstraint = new DBCheckConstraint();
            _DBCheckConstraint = new DBCheckConstraint();
        DBForeignKey _DBForeignKey = new DBForeignKey();
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_ESZ_EwidencjaStratZewnetrznaKomunikacja_EST_EwidencjaStratTypyStrat";
            // ESZ_ESTID is required, so every parameter row needs an existing EST_ID; no index on
            // ESZ_ESTID is declared here.
            _DBForeignKey._parent_column = "ESZ_ESTID"; _DBForeignKey._referenced_object = "EST_EwidencjaStratTypyStrat"; _DBForeignKey._referenced_column = "EST_ID"; _Result.AddForeignKey(_DBForeignKey);
        return _Result;
    }//public static DBTable createTable()
}

}//namespace
