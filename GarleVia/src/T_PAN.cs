/*
 * Describes PAN_Panstwa as a DBTable; per its friendly names, it lists countries with a currency,
 * a VAT flag, a default flag and a short code. CreateTable adds a clustered primary key on PAN_ID
 * and one foreign key from PAN_WALID to WAL_Waluty.
 */
using System.Windows.Forms;
namespace GarleVia
{
public class T_PAN
{
    public static DBTable CreateTable()
    {
        DBTable _Result = new DBTable();
        _Result._Name = "PAN_Panstwa";
        DBColumn _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            _DBColumn._name = "PAN_ID"; _DBColumn._type = DBTypes.SMALLINT;  _DBColumn._is_nullable = false; _DBColumn._column_prefix = DBColumnPrefixes.HIDE;  _DBColumn._friendly_name = " ID"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // PAN_Nazwa and PAN_Skrot use VARCHAR rather than NVARCHAR, so they hold non-Unicode
            // text in the database collation's code page.
            _DBColumn._name = "PAN_Nazwa"; _DBColumn._type = DBTypes.VARCHAR_50_; _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Nazwa"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "PAN_CzyVAT"; _DBColumn._type = DBTypes.BIT;  _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Czy jest podatek VAT ?"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // PAN_WALID is a required TINYINT that points at WAL_ID, the same key type DMD_WALID
            // uses.
            _DBColumn._name = "PAN_WALID"; _DBColumn._type = DBTypes.TINYINT;  _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Waluta w państwie"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // PAN_CzyDomyslne defaults to 0, and nothing in this definition limits how many rows
            // may have it set to 1.
            _DBColumn._name = "PAN_CzyDomyslne"; _DBColumn._type = DBTypes.BIT;  _DBColumn._default_value = "((0))"; _DBColumn._friendly_name = "Czy domyślne ?"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // ('PL') is a quoted SQL string literal, so a row inserted without PAN_Skrot gets PL,
            // which fits within VARCHAR(10).
            _DBColumn._name = "PAN_Skrot"; _DBColumn._type = DBTypes.VARCHAR_10_; _DBColumn._is_nullable = false;  _DBColumn._default_value = "('PL')";  _DBColumn._friendly_name = "Skrót nazwy państwa"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "PAN_Timestamp"; _DBColumn._type = DBTypes.TIMESTAMP; _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
        DBIndex _DBIndex = new DBIndex();
            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_PAN_Panstwa";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
                _DBIndex.AddField(1, "PAN_ID", false, false);
                _Result.AddIndex(_DBIndex);
        DBCheckConstraint _DBCheckConstraint = new DBCheckConstraint();
            _DBCheckConstraint = new DBCheckConstraint();
        DBForeignKey _DBForeignKey = new DBForeignKey();
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_PAN_Panstwa_WAL_Waluty";
            _DBForeignKey._parent_column = "PAN_WALID"; _DBForeignKey._referenced_object = "WAL_Waluty"; _DBForeignKey._referenced_column = "WAL_ID"; _Result.AddForeignKey(_DBForeignKey);
        return _Result;
    }//public static DBTable createTable()
}

}//namespace
