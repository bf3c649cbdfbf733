/*
 * Builds a DBTable description of SCN_SchematyDekretacjiNaglowki with nineteen columns, a
 * clustered primary key on SCN_ID, five single-column indexes, one check constraint and eight
 * foreign keys. It is the only one of these tables that adds a check constraint. Several of its
 * columns carry fixed default expressions that decide what a row holds when an insert leaves them
 * out. Each call returns a new DBTable.
 */
namespace GarleVia
{
    public class T_SCN
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "SCN_SchematyDekretacjiNaglowki";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "SCN_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            // SCN_Nazwa is required NVARCHAR_50_ with no default; no unique index covers it, so
            // two schemas may carry the same name.
            column = new DBColumn();
            column._name = "SCN_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // SCN_DORID is a required TINYINT and SCN_DOGID an optional SMALLINT; both are parents
            // of foreign keys below, so their types must match DOR_ID and DOG_ID.
            column._name = "SCN_DORID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SCN_LOKID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SCN_MAGID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SCN_SSPID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SCN_DOGID";
            column._type = DBTypes.SMALLINT;
            column._friendly_name = "Grupa dokumentów";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SCN_FVRID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            // SCN_KodDokumentu and SCN_RejestrDocelowy are required NVARCHAR_50_ columns without
            // defaults, while SCN_Kategoria next to them does not set _is_nullable.
            column._name = "SCN_KodDokumentu";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SCN_RejestrDocelowy";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SCN_Kategoria";
            column._type = DBTypes.NVARCHAR_100_;
            table.AddColumn(column);
            // Of the non-nullable flags and codes from here on, four default to ((0)) and
            // SCN_CzyWysylacParagonyDoFaktur defaults to ((1)). A row inserted with none of them
            // set therefore starts with that one flag on and the rest at zero.
            column = new DBColumn();
            column._name = "SCN_CzyFakturyKosztowe";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = @"((0))";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SCN_RodzajZaliczki";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._default_value = @"((0))";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SCN_CzyKsiegowanieRachunkami";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = @"((0))";
            table.AddColumn(column);
            column = new DBColumn();
            // SCN_RodzajFiskalizacji is a TINYINT code whose friendly name lists the values 0, 1
            // and 2; its default ((0)) selects the value that name lists first.
            column._name = "SCN_RodzajFiskalizacji";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._default_value = @"((0))";
            column._friendly_name = "Rodzaj fiskalizacji - 0 oba 1 tylko fiskalne 2 tylko niefiskalne";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SCN_CzyWysylacParagonyDoFaktur";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = @"((1))";
            table.AddColumn(column);
            column = new DBColumn();
            // SCN_FVSID and SCN_WALID are TINYINT columns that do not set _is_nullable; they
            // reference FVS_ID and WAL_ID below.
            column._name = "SCN_FVSID";
            column._type = DBTypes.TINYINT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SCN_WALID";
            column._type = DBTypes.TINYINT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SCN_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            // The five secondary indexes each hold one column and do not set _is_unique, so
            // several schemas can share a SCN_DORID, SCN_SSPID or other indexed value. They cover
            // five of the eight foreign key columns.
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_SCN_DOGID";
            index.AddField(1, "SCN_DOGID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_SCN_LOKID";
            index.AddField(1, "SCN_LOKID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_SCN_MAGID";
            index.AddField(1, "SCN_MAGID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_SCNDORID";
            index.AddField(1, "SCN_DORID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_SCNSSPID";
            index.AddField(1, "SCN_SSPID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_SCN_SchematyDekretacjiNaglowki";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "SCN_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint check_constraint = new DBCheckConstraint();
            check_constraint = new DBCheckConstraint();
            // The constraint text ([SCN_ID]>(0)) admits only positive identifiers: SCN_ID 1
            // passes, while 0 or -3 fails, so code that creates rows must not use zero as an ID.
            check_constraint._name = "CK_SCN_IDWiekszeOdZera";
            check_constraint._text = "([SCN_ID]>(0))";
            table.AddCheckConstraint(check_constraint);
            // Eight foreign keys follow, one for each referencing column. Among their parent
            // columns only SCN_DORID sets _is_nullable to false; the rest keep DBColumn's default.
            DBForeignKey foreign_key = new DBForeignKey();
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_SCN_SchematyDekretacjiNaglowki_DOG_DokumentyGrupy";
            foreign_key._parent_column = "SCN_DOGID";
            foreign_key._referenced_object = "DOG_DokumentyGrupy";
            foreign_key._referenced_column = "DOG_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_SCN_SchematyDekretacjiNaglowki_DOR_DokumentyRodzaje";
            foreign_key._parent_column = "SCN_DORID";
            foreign_key._referenced_object = "DOR_DokumentyRodzaje";
            foreign_key._referenced_column = "DOR_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_SCN_SchematyDekretacjiNaglowki_FVR_FakturyVATRejestry";
            foreign_key._parent_column = "SCN_FVRID";
            foreign_key._referenced_object = "FVR_FakturyVATRejestry";
            foreign_key._referenced_column = "FVR_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_SCN_SchematyDekretacjiNaglowki_FVS_FakturyVATSprzedazyRodzaje";
            foreign_key._parent_column = "SCN_FVSID";
            foreign_key._referenced_object = "FVS_FakturyVATSprzedazyRodzaje";
            foreign_key._referenced_column = "FVS_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_SCN_SchematyDekretacjiNaglowki_LOK_Lokale";
            foreign_key._parent_column = "SCN_LOKID";
            foreign_key._referenced_object = "LOK_Lokale";
            foreign_key._referenced_column = "LOK_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_SCN_SchematyDekretacjiNaglowki_MAG_Magazyny";
            foreign_key._parent_column = "SCN_MAGID";
            foreign_key._referenced_object = "MAG_Magazyny";
            foreign_key._referenced_column = "MAG_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_SCN_SchematyDekretacjiNaglowki_SSP_StanowiskaSprzedazy";
            foreign_key._parent_column = "SCN_SSPID";
            foreign_key._referenced_object = "SSP_StanowiskaSprzedazy";
            foreign_key._referenced_column = "SSP_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_SCN_SchematyDekretacjiNaglowki_WAL_Waluty";
            foreign_key._parent_column = "SCN_WALID";
            foreign_key._referenced_object = "WAL_Waluty";
            foreign_key._referenced_column = "WAL_ID";
            table.AddForeignKey(foreign_key);
            return table;
        }
    }
}
