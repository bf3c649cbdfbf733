/*
 * Describes the DWN_DokumentyWypozyczeniaNaglowki table as a DBTable: fifteen columns, a
 * two-column lookup index, a clustered primary key on DWN_ID and foreign keys to KON_Kontrahenci,
 * MAG_Magazyny and OPR_Operatorzy. CreateTable only builds this description and returns it. The
 * index and the keys refer to columns by their name strings, so each must exactly match a column
 * declared above.
 */
using System.Windows.Forms;
namespace GarleVia
{
public class T_DWN
{
    public static DBTable CreateTable()
    {
        DBTable _Result = new DBTable();
        _Result._Name = "DWN_DokumentyWypozyczeniaNaglowki";
        DBColumn _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            _DBColumn._name = "DWN_ID"; _DBColumn._type = DBTypes.BIGINT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // DWN_DWNIDPozyczki has the same BIGINT type as DWN_ID and is the leading column of
            // IX_DWN_IDPozyczkiIRodzaj; no foreign key is declared on it here.
            _DBColumn._name = "DWN_DWNIDPozyczki"; _DBColumn._type = DBTypes.BIGINT; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DWN_KONID"; _DBColumn._type = DBTypes.INT; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DWN_OPRID"; _DBColumn._type = DBTypes.INT; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DWN_MAGID"; _DBColumn._type = DBTypes.INT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // DWN_OPRIDWykonal is required, but unlike DWN_OPRID it gets no foreign key to
            // OPR_Operatorzy in this table.
            _DBColumn._name = "DWN_OPRIDWykonal"; _DBColumn._type = DBTypes.INT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // The three SMALLDATETIME columns keep only minutes, so SQL Server rounds stored
            // times: 10:15:29 becomes 10:15 and 10:15:30 becomes 10:16.
            _DBColumn._name = "DWN_Data"; _DBColumn._type = DBTypes.SMALLDATETIME;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DWN_Nr"; _DBColumn._type = DBTypes.INT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DWN_PelnyNrDokumentu"; _DBColumn._type = DBTypes.NVARCHAR_50_; _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DWN_Wprowadzono"; _DBColumn._type = DBTypes.SMALLDATETIME;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DWN_Zmieniono"; _DBColumn._type = DBTypes.SMALLDATETIME; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DWN_Opis"; _DBColumn._type = DBTypes.NVARCHAR_1000_; _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // The friendly name lists the allowed meanings: 1 is a normal document, 2 a return
            // document and 3 a settlement document. The "((1))" default makes a row that omits
            // DWN_Rodzaj a normal document. The column itself is a TINYINT (0 to 255), and no
            // check constraint narrows it here.
            _DBColumn._name = "DWN_Rodzaj"; _DBColumn._type = DBTypes.TINYINT;  _DBColumn._is_nullable = false;  _DBColumn._default_value = "((1))";  _DBColumn._friendly_name = "1 - normalny dokument 2 - dokument zwrotu 3 - dokument rozliczenia"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // DWN_CzyWyslane defaults to 0, so a new row starts with this flag cleared unless the
            // insert sets it.
            _DBColumn._name = "DWN_CzyWyslane"; _DBColumn._type = DBTypes.BIT;  _DBColumn._is_nullable = false;  _DBColumn._default_value = "((0))"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "DWN_Timestamp"; _DBColumn._type = DBTypes.TIMESTAMP; _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
        DBIndex _DBIndex = new DBIndex();
            _DBIndex = new DBIndex();
            _DBIndex._name = "IX_DWN_IDPozyczkiIRodzaj";
                // The field numbers set the key order, with DWN_DWNIDPozyczki first. The index can
                // therefore seek on that column alone or on both columns together, but it cannot
                // seek on DWN_Rodzaj by itself.
                _DBIndex.AddField(1, "DWN_DWNIDPozyczki", false, false);
                _DBIndex.AddField(2, "DWN_Rodzaj", false, false);
                _Result.AddIndex(_DBIndex);
            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_DWN_DokumentyWypozyczeniaNaglowki";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
                // The primary key is declared after the lookup index and uses DWN_ID alone as its
                // single clustered key field.
                _DBIndex.AddField(1, "DWN_ID", false, false);
                _Result.AddIndex(_DBIndex);
        DBCheckConstraint _DBCheckConstraint = new DBCheckConstraint();
            _DBCheckConstraint = new DBCheckConstraint();
        DBForeignKey _DBForeignKey = new DBForeignKey();
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_DWN_DokumentyWypozyczeniaNaglowki_KON_Kontrahenci";
            // DWN_KONID and DWN_OPRID are INT, so KON_ID and OPR_ID must have matching types for
            // these keys to be created.
            _DBForeignKey._parent_column = "DWN_KONID"; _DBForeignKey._referenced_object = "KON_Kontrahenci"; _DBForeignKey._referenced_column = "KON_ID"; _Result.AddForeignKey(_DBForeignKey);
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_DWN_DokumentyWypozyczeniaNaglowki_MAG_Magazyny";
            _DBForeignKey._parent_column = "DWN_MAGID"; _DBForeignKey._referenced_object = "MAG_Magazyny"; _DBForeignKey._referenced_column = "MAG_ID"; _Result.AddForeignKey(_DBForeignKey);
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_DWN_DokumentyWypozyczeniaNaglowki_OPR_Operatorzy";
            _DBForeignKey._parent_column = "DWN_OPRID"; _DBForeignKey._referenced_object = "OPR_Operatorzy"; _DBForeignKey._referenced_column = "OPR_ID"; _Result.AddForeignKey(_DBForeignKey);
        return _Result;
    }//public static DBTable createTable()
}

}//namespace
