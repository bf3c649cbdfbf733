/*
 * Describes NAP_RodzajeNapiwkow, a two-column list of named kinds, as a DBTable with a clustered
 * primary key on NAP_ID and no foreign keys.
 */
using System.Windows.Forms;
namespace GarleVia
{
public class T_NAP
{
    public static DBTable CreateTable()
    {
        DBTable _Result = new DBTable();
        _Result._Name = "NAP_RodzajeNapiwkow";
        DBColumn _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            // NAP_ID is TINYINT, so at most 256 kinds fit (0 to 255). It has no default, so each
            // insert must supply it.
            _DBColumn._name = "NAP_ID"; _DBColumn._type = DBTypes.TINYINT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "NAP_Nazwa"; _DBColumn._type = DBTypes.NVARCHAR_50_; _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
        DBIndex _DBIndex = new DBIndex();
            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_NAP_RodzajeNapiwkow";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
                _DBIndex.AddField(1, "NAP_ID", false, false);
                _Result.AddIndex(_DBIndex);
        DBCheckConstraint _DBCheckConstraint = new DBCheckConstraint();
            _DBCheckConstraint = new DBCheckConstraint();
        DBForeignKey _DBForeignKey = new DBForeignKey();
            _DBForeignKey = new DBForeignKey();
        return _Result;
    }//public static DBTable createTable()
}

}//namespace
