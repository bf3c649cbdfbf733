/*
 * Describes the two-column KMN_KomunikacjaNiestandardowyZapis table, which pairs a table name with
 * a procedure name, as a DBTable with a clustered primary key and no foreign keys.
 */
using System.Windows.Forms;
namespace GarleVia
{
public class T_KMN
{
    public static DBTable CreateTable()
    {
        DBTable _Result = new DBTable();
        _Result._Name = "KMN_KomunikacjaNiestandardowyZapis";
        DBColumn _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            // With no separate ID column, KMN_TabelaNazwa is itself the primary key, so each table
            // name can have at most one procedure row. Both columns allow up to 250 Unicode
            // characters and have no timestamp column beside them.
            _DBColumn._name = "KMN_TabelaNazwa"; _DBColumn._type = DBTypes.NVARCHAR_250_; _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "KMN_Procedura"; _DBColumn._type = DBTypes.NVARCHAR_250_; _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
        DBIndex _DBIndex = new DBIndex();
            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_KMN_KomunikacjaNiestandardowyZapis";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
                _DBIndex.AddField(1, "KMN_TabelaNazwa", false, false);
                _Result.AddIndex(_DBIndex);
        DBCheckConstraint _DBCheckConstraint = new DBCheckConstraint();
            _DBCheckConstraint = new DBCheckConstraint();
        DBForeignKey _DBForeignKey = new DBForeignKey();
            _DBForeignKey = new DBForeignKey();
        return _Result;
    }//public static DBTable createTable()
}

}//namespace
