/*
 * Builds an in-memory description of the DMD_DokumentyMagazynoweKosztyDodatkowe table and returns
 * it; nothing here opens a connection or runs SQL. CreateTable fills a DBTable in a fixed order:
 * columns first, then a clustered primary key, then foreign keys to FVN_FakturyVATNaglowki,
 * KOD_KosztyDodatkowe, KON_Kontrahenci and WAL_Waluty. The index and the foreign keys name their
 * columns as plain strings, so a renamed column has to be renamed in every one of those places
 * too.
 */
using System.Windows.Forms;
namespace GarleVia
{
public class T_DMD
{
    /// <summary>
    /// A new DBTable is created on each call, so changes a caller makes to one result do not reach
    /// the result of another call.
    /// </summary>
    public static DBTable CreateTable()
    {
        DBTable _Result = new DBTable();
        _Result._Name = "DMD_DokumentyMagazynoweKosztyDodatkowe";
        DBColumn _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            // Each column starts from a fresh DBColumn, and only the fields set on its line are
            // changed; a column with no _is_nullable line, such as DMD_KONID, keeps whatever
            // DBColumn starts with.
            _DBColumn._name = "DMD_ID"; _DBColumn._type = DBTypes.BIGINT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DMD_DMNID"; _DBColumn._type = DBTypes.BIGINT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DMD_KODID"; _DBColumn._type = DBTypes.INT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DMD_KONID"; _DBColumn._type = DBTypes.INT; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // DMD_Kwota and DMD_KwotaPrzeliczona share DECIMAL_19_6_: 19 digits in all with 6
            // after the point, which leaves 13 before it, so the largest value is
            // 9999999999999.999999.
            _DBColumn._name = "DMD_Kwota"; _DBColumn._type = DBTypes.DECIMAL_19_6_;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // DMD_WALID is a TINYINT, the same type PAN_WALID uses, and the WAL_Waluty foreign key
            // below ties it to WAL_ID.
            _DBColumn._name = "DMD_WALID"; _DBColumn._type = DBTypes.TINYINT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DMD_KwotaPrzeliczona"; _DBColumn._type = DBTypes.DECIMAL_19_6_;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DMD_FVNID"; _DBColumn._type = DBTypes.BIGINT; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DMD_Opis"; _DBColumn._type = DBTypes.NVARCHAR_50_; _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DMD_DMLID"; _DBColumn._type = DBTypes.BIGINT; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // "((1))" is kept as SQL default-expression text, so a row inserted without
            // DMD_CzyDoliczacDoCeny gets 1. DMD_CzyWyslane below has no default and is not
            // nullable, so every insert must supply it.
            _DBColumn._name = "DMD_CzyDoliczacDoCeny"; _DBColumn._type = DBTypes.BIT;  _DBColumn._is_nullable = false;  _DBColumn._default_value = "((1))"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DMD_CzyWyslane"; _DBColumn._type = DBTypes.BIT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DMD_Timestamp"; _DBColumn._type = DBTypes.TIMESTAMP; _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
        DBIndex _DBIndex = new DBIndex();
            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_DMD_DokumentyMagazynoweKosztyDodatkowe";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
                // DMD_ID at position 1 is the only key field, so it alone identifies a row and
                // sets the clustered row order.
                _DBIndex.AddField(1, "DMD_ID", false, false);
                _Result.AddIndex(_DBIndex);
        DBCheckConstraint _DBCheckConstraint = new DBCheckConstraint();
            _DBCheckConstraint = new DBCheckConstraint();
        DBForeignKey _DBForeignKey = new DBForeignKey();
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_DMD_DokumentyMagazynoweKosztyDodatkowe_FVN_FakturyVATNaglowki";
            // DMD_FVNID is BIGINT, and the FVN_ID key it points at must have a matching type for
            // the key to be created. DMD_DMNID and DMD_DMLID get no foreign key in this table.
            _DBForeignKey._parent_column = "DMD_FVNID"; _DBForeignKey._referenced_object = "FVN_FakturyVATNaglowki"; _DBForeignKey._referenced_column = "FVN_ID"; _Result.AddForeignKey(_DBForeignKey);
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_DMD_DokumentyMagazynoweKosztyDodatkowe_KOD_KosztyDodatkowe";
            _DBForeignKey._parent_column = "DMD_KODID"; _DBForeignKey._referenced_object = "KOD_KosztyDodatkowe"; _DBForeignKey._referenced_column = "KOD_ID"; _Result.AddForeignKey(_DBForeignKey);
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_DMD_DokumentyMagazynoweKosztyDodatkowe_KON_Kontrahenci";
            _DBForeignKey._parent_column = "DMD_KONID"; _DBForeignKey._referenced_object = "KON_Kontrahenci"; _DBForeignKey._referenced_column = "KON_ID"; _Result.AddForeignKey(_DBForeignKey);
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_DMD_DokumentyMagazynoweKosztyDodatkowe_WAL_Waluty";
            // The foreign keys are added in name order, and each names its parent column, the
            // referenced table and that table's key column.
            _DBForeignKey._parent_column = "DMD_WALID"; _DBForeignKey._referenced_object = "WAL_Waluty"; _DBForeignKey._referenced_column = "WAL_ID"; _Result.AddForeignKey(_DBForeignKey);
        return _Result;
    }//public static DBTable createTable()
}

}//namespace
