/*
 * Builds a DBTable description of STN_SrodkiTrwaleNaglowki with twelve columns, a clustered
 * primary key on the BIGINT STN_ID, and one foreign key from STN_STGID to STG_ID. Every column
 * except STN_DataPrzyjeciaDoUzytkowania is declared non-nullable, and none has a default
 * expression, so an insert must supply almost every value itself. Each call returns a new DBTable.
 */
namespace GarleVia
{
    public class T_STN
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "STN_SrodkiTrwaleNaglowki";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "STN_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // STN_Nr is a required INT alongside STN_ID. No unique index is declared on it, on
            // STN_Nazwa or on STN_NumerInwentarzowy, so this definition does not reject repeated
            // values in those columns.
            column._name = "STN_Nr";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "STN_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // STN_NumerInwentarzowy and STN_Klasyfikacja are VARCHAR_50_, which holds non-Unicode
            // text, while the other text columns here are NVARCHAR.
            column._name = "STN_NumerInwentarzowy";
            column._type = DBTypes.VARCHAR_50_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "STN_STGID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "STN_Klasyfikacja";
            column._type = DBTypes.VARCHAR_50_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "STN_NumerSeryjny";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // STN_Opis is required even though it is long text, unlike RSN_Opis, which leaves
            // nullability at DBColumn's default.
            column._name = "STN_Opis";
            column._type = DBTypes.NVARCHAR_1000_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "STN_DataZakupu";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // STN_DataPrzyjeciaDoUzytkowania is the only column in this table that leaves
            // _is_nullable unset; STN_DataZakupu just above it is required.
            column._name = "STN_DataPrzyjeciaDoUzytkowania";
            column._type = DBTypes.SMALLDATETIME;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "STN_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "STN_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_STN_SrodkiTrwaleNaglowki";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "STN_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint check_constraint = new DBCheckConstraint();
            // The single foreign key ties STN_STGID, a required TINYINT, to STG_ID in
            // STG_SrodkiTrwaleGrupy, so the column's type must match that key.
            DBForeignKey foreign_key = new DBForeignKey();
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_STN_SrodkiTrwaleNaglowki_STN_SrodkiTrwaleNaglowki";
            foreign_key._parent_column = "STN_STGID";
            foreign_key._referenced_object = "STG_SrodkiTrwaleGrupy";
            foreign_key._referenced_column = "STG_ID";
            table.AddForeignKey(foreign_key);
            return table;
        }
    }
}
