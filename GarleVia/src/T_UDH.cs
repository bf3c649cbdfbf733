/*
 * Builds the schema description of table UDH_UslugiDodatkoweHotel. CreateTable adds ten columns,
 * an index on UDH_ARTID, a clustered primary key on UDH_ID and two foreign keys, then returns the
 * DBTable. Every row must reference an ART_Artykuly row through UDH_ARTID and may reference
 * FRB_FormyRabatowania through UDH_FRBID. Among the NOT NULL columns, only UDH_ID, UDH_Nazwa and
 * UDH_ARTID lack a default; the BIT flags and UDH_IloscMiejsc fall back to 0.
 */
namespace GarleVia {
    using System;
    using System.Data.SqlClient;

    public class T_UDH {

        public static DBTable CreateTable() {
            DBTable tbl = new DBTable();

            tbl._Name = "UDH_UslugiDodatkoweHotel";

            DBColumn Col;

            Col = new DBColumn();
            Col._name = "UDH_ID";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            Col._column_prefix = DBColumnPrefixes.HIDE;
            Col._friendly_name = "<H>";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "UDH_Nazwa";
            Col._type = DBTypes.VARCHAR_50_;
            Col._is_nullable = false;
            Col._friendly_name = "Nazwa usługi";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "UDH_ARTID";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            Col._friendly_name = "Artykuł powiązany z usługą";
            tbl.AddColumn(Col);


            // UDH_CzyNaliczanieDobowe is a yes/no flag whose friendly name marks whether the
            // service is charged per day.
            Col = new DBColumn();
            Col._name = "UDH_CzyNaliczanieDobowe";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            Col._friendly_name = "Czy naliczanie dobowe";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "UDH_IloscMiejsc";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            Col._friendly_name = "Ilość dostępnych miejsc";
            tbl.AddColumn(Col);


            // The description states that only one of all services may have UDH_Parking set. This
            // definition adds no unique index or check for that rule.
            Col = new DBColumn();
            Col._name = "UDH_Parking";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            Col._friendly_name = "Usługa parkingowa";
            Col._description = "Usługa naliczana za parking. Zaznaczona może być tylko jedna ze wszystkich usług.";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "UDH_CzyDostepneOnline";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            Col._column_prefix = DBColumnPrefixes.HIDE;
            Col._friendly_name = "Czy dostępny w ZALTARENBooking";
            tbl.AddColumn(Col);


            // UDH_FRBID sets no nullability, unlike UDH_ARTID. A NULL here, where allowed, is not
            // checked by the foreign key below.
            Col = new DBColumn();
            Col._name = "UDH_FRBID";
            Col._type = DBTypes.INT;
            Col._friendly_name = "Rabat";
            tbl.AddColumn(Col);


            // DECIMAL(9,2) holds values up to 9,999,999.99 in either sign.
            Col = new DBColumn();
            Col._name = "UDH_WartoscMaksymalna";
            Col._type = DBTypes.DECIMAL_9_2_;
            Col._friendly_name = "Wartość maksymalna";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "UDH_Timestamp";
            Col._type = DBTypes.TIMESTAMP;
            Col._is_nullable = false;
            tbl.AddColumn(Col);




            // SQL Server does not index foreign key columns by itself, and this index covers
            // UDH_ARTID, the column of the ART_Artykuly foreign key.
            DBIndex Index;
            Index = new DBIndex();
            Index._name = "IX_UDHARTID";
            Index.AddField(1, "UDH_ARTID", false, false);
            tbl.AddIndex(Index);

            Index = new DBIndex();
            Index._name = "PK_UDH_UslugiDodatkoweHotel";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index.AddField(1, "UDH_ID", false, false);
            tbl.AddIndex(Index);



            DBForeignKey ForKey;

            // Both referenced tables must exist before these constraints are created. Their key
            // columns must be INT, like UDH_ARTID and UDH_FRBID.
            ForKey = new DBForeignKey();
            ForKey._name = "FK_UDH_UslugiDodatkoweHotel_ART_Artykuly";
            ForKey._parent_column = "UDH_ARTID";
            ForKey._referenced_object = "ART_Artykuly";
            ForKey._referenced_column = "ART_ID";
            tbl.AddForeignKey(ForKey);

            ForKey = new DBForeignKey();
            ForKey._name = "FK_UDH_UslugiDodatkoweHotel_FRB_FormyRabatowania";
            ForKey._parent_column = "UDH_FRBID";
            ForKey._referenced_object = "FRB_FormyRabatowania";
            ForKey._referenced_column = "FRB_ID";
            tbl.AddForeignKey(ForKey);

            return tbl;
        }


    }
}
