/*
 * Describes OGU_OperatorzyGrupyUprawnien, which its descriptions call the list of operator
 * permission groups, as a DBTable with a clustered primary key on OGU_ID. No foreign keys, check
 * constraints or timestamp column are declared.
 */
using System.Windows.Forms;
namespace GarleVia
{
public class T_OGU
{
    public static DBTable CreateTable()
    {
        DBTable _Result = new DBTable();
        _Result._Name = "OGU_OperatorzyGrupyUprawnien";
        DBColumn _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            // OGU_ID and OGU_Nr are both TINYINT (0 to 255). OGU_Nr is described as the group's
            // enumerator value in the application, so it must match that value, while OGU_ID is
            // the row key.
            _DBColumn._name = "OGU_ID"; _DBColumn._type = DBTypes.TINYINT;  _DBColumn._is_nullable = false; _DBColumn._column_prefix = DBColumnPrefixes.HIDE;  _DBColumn._friendly_name = "Indeks";  _DBColumn._description = " Identyfikator grupy uprawnień."; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "OGU_Nr"; _DBColumn._type = DBTypes.TINYINT;  _DBColumn._is_nullable = false; _DBColumn._column_prefix = DBColumnPrefixes.HIDE;  _DBColumn._friendly_name = "Numer";  _DBColumn._description = " Numer grupy uprawnień (enumerator w aplikacji)."; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // NCHAR_10_ is fixed length, so a symbol shorter than 10 characters is stored padded
            // with trailing spaces.
            _DBColumn._name = "OGU_Skrot"; _DBColumn._type = DBTypes.NCHAR_10_; _DBColumn._is_nullable = false; _DBColumn._column_prefix = DBColumnPrefixes.HIDE;  _DBColumn._friendly_name = "Symbol";  _DBColumn._description = " Skrót nazwy grupy uprawnień."; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "OGU_Nazwa"; _DBColumn._type = DBTypes.NVARCHAR_50_; _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Nazwa";  _DBColumn._description = " Nazwa grupy uprawnień."; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // OGU_Opis is the only column in this table that has no _is_nullable line.
            _DBColumn._name = "OGU_Opis"; _DBColumn._type = DBTypes.NVARCHAR_1000_;  _DBColumn._friendly_name = "Opis"; _DBColumn._description = " Opis grupy uprawnień."; _Result.AddColumn(_DBColumn);
        DBIndex _DBIndex = new DBIndex();
            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_OGU_OperatorzyGrupyUprawnien";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
                _DBIndex.AddField(1, "OGU_ID", false, false);
                _Result.AddIndex(_DBIndex);
        DBCheckConstraint _DBCheckConstraint = new DBCheckConstraint();
            _DBCheckConstraint = new DBCheckConstraint();
        DBForeignKey _DBForeignKey = new DBForeignKey();
            _DBForeignKey = new DBForeignKey();
        return _Result;
    }//public static DBTable createTable()
}

}//namespace
