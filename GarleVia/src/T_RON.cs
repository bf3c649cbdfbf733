/*
 * Returns a new DBTable describing RON_RezerwacjeOczekujaceNaglowki, a header table with sixteen
 * columns and a clustered primary key on RON_ID. Seven foreign keys link its rows to
 * OPR_Operatorzy, JEZ_Jezyki, ROP_RodzajePobytu, FRB_FormyRabatowania and RZN_RezerwacjeNaglowki,
 * and twice to KON_Kontrahenci. No column gets a friendly name, description or column prefix.
 */
using System.Windows.Forms;

using TortaDor;

namespace GarleVia
{
    public class T_RON
    {
        public static DBTable CreateTable()
        {
            DBTable _DBTable = new DBTable();
            _DBTable._Name = "RON_RezerwacjeOczekujaceNaglowki";

            DBColumn _DBColumn;

            _DBColumn = new DBColumn();
            // RON_ID is BIGINT rather than INT. The key is only declared here, and nothing in this
            // definition produces its values.
            _DBColumn._name = "RON_ID";
            _DBColumn._type = DBTypes.BIGINT;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RON_OPRID";
            _DBColumn._type = DBTypes.INT;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            // RON_JEZID is TINYINT and leaves _is_nullable unset, as do RON_KONIDPosrednika,
            // RON_FRBID and RON_RZNID. The other link columns set it to false, so whatever
            // DBColumn defaults to decides whether these four links are optional.
            _DBColumn._name = "RON_JEZID";
            _DBColumn._type = DBTypes.TINYINT;
            _DBTable.AddColumn(_DBColumn);

            // RON_Nr is a required plain INT, and no index in this definition makes it unique.
            _DBColumn = new DBColumn();
            _DBColumn._name = "RON_Nr";
            _DBColumn._type = DBTypes.INT;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RON_Opis";
            _DBColumn._type = DBTypes.NVARCHAR_1000_;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RON_Kontakt";
            _DBColumn._type = DBTypes.NVARCHAR_50_;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RON_KONID";
            _DBColumn._type = DBTypes.INT;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RON_KONIDPosrednika";
            _DBColumn._type = DBTypes.INT;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            // On SQL Server, SMALLDATETIME is stored to the minute, so seconds are rounded away;
            // for example, 10:15:40 becomes 10:16.
            _DBColumn._name = "RON_DataWykonania";
            _DBColumn._type = DBTypes.SMALLDATETIME;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RON_ROPID";
            _DBColumn._type = DBTypes.INT;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RON_FRBID";
            _DBColumn._type = DBTypes.INT;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RON_OpisTajny";
            _DBColumn._type = DBTypes.NVARCHAR_1000_;
            _DBTable.AddColumn(_DBColumn);

            // The default expression ((0)) starts RON_CzyMeldunekHotelowy at zero when an insert
            // omits it. RON_CzyWyslane below is also a required BIT but has no default, so as
            // declared an insert has to supply it.
            _DBColumn = new DBColumn();
            _DBColumn._name = "RON_CzyMeldunekHotelowy";
            _DBColumn._type = DBTypes.BIT;
            _DBColumn._is_nullable = false;
            _DBColumn._default_value = "((0))";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RON_CzyWyslane";
            _DBColumn._type = DBTypes.BIT;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            // RON_RZNID is BIGINT, matching RXF_RZNID in RXF_RZNxFVN, which references the same
            // RZN_RezerwacjeNaglowki.RZN_ID.
            _DBColumn._name = "RON_RZNID";
            _DBColumn._type = DBTypes.BIGINT;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "RON_Timestamp";
            _DBColumn._type = DBTypes.TIMESTAMP;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            // Indeksy
            DBIndex _DBIndex;
            
            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_RON_RezerwacjeOczekujaceNaglowki";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
            _DBIndex.AddField(1, "RON_ID", false, false);
            _DBTable.AddIndex(_DBIndex);

            // ForeignKeys
            DBForeignKey _DBForeignKey;

            // The foreign keys are listed in alphabetical order of constraint name, not in column
            // order. Each one is tied to its column only through _parent_column.
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_RON_RezerwacjeOczekujaceNaglowki_FRB_FormyRabatowania";
            _DBForeignKey._parent_column = "RON_FRBID";
            _DBForeignKey._referenced_object = "FRB_FormyRabatowania";
            _DBForeignKey._referenced_column = "FRB_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_RON_RezerwacjeOczekujaceNaglowki_JEZ_Jezyki";
            _DBForeignKey._parent_column = "RON_JEZID";
            _DBForeignKey._referenced_object = "JEZ_Jezyki";
            _DBForeignKey._referenced_column = "JEZ_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_RON_RezerwacjeOczekujaceNaglowki_KON_Kontrahenci";
            _DBForeignKey._parent_column = "RON_KONID";
            _DBForeignKey._referenced_object = "KON_Kontrahenci";
            _DBForeignKey._referenced_column = "KON_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            // This second key to KON_Kontrahenci.KON_ID comes from RON_KONIDPosrednika. Its name
            // ends in 1 because two constraints in one schema cannot share a name.
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_RON_RezerwacjeOczekujaceNaglowki_KON_Kontrahenci1";
            _DBForeignKey._parent_column = "RON_KONIDPosrednika";
            _DBForeignKey._referenced_object = "KON_Kontrahenci";
            _DBForeignKey._referenced_column = "KON_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            // RON_OPRID is required, so once this key is enforced every row must point at an
            // existing OPR_Operatorzy row.
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_RON_RezerwacjeOczekujaceNaglowki_OPR_Operatorzy";
            _DBForeignKey._parent_column = "RON_OPRID";
            _DBForeignKey._referenced_object = "OPR_Operatorzy";
            _DBForeignKey._referenced_column = "OPR_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_RON_RezerwacjeOczekujaceNaglowki_ROP_RodzajePobytu";
            _DBForeignKey._parent_column = "RON_ROPID";
            _DBForeignKey._referenced_object = "ROP_RodzajePobytu";
            _DBForeignKey._referenced_column = "ROP_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_RON_RezerwacjeOczekujaceNaglowki_RZN_RezerwacjeNaglowki";
            _DBForeignKey._parent_column = "RON_RZNID";
            _DBForeignKey._referenced_object = "RZN_RezerwacjeNaglowki";
            _DBForeignKey._referenced_column = "RZN_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            return _DBTable;
        }
    }
}
