/*
 * Builds a DBTable description for UPR_UrzadzeniaProgramowalne. Each row records a device's
 * number, name, programming station, kind, port and address, together with barcode settings that
 * have defaults. Three foreign keys connect the station, kind and barcode-type columns to
 * STA_Stanowiska, UPT_UrzadzeniaProgramowalneTypy and AKT_ArtykulyKodyKreskoweTypy. A clustered
 * primary key sits on UPR_ID.
 */
namespace GarleVia
{
    public class T_UPR
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "UPR_UrzadzeniaProgramowalne";

            DBColumn col = new DBColumn();

            col = new DBColumn();
            col._name = "UPR_ID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = " ID";
            table.AddColumn(col);

            col = new DBColumn();
            // UPR_Numer defaults to ((0)), so a row inserted without a number gets 0. No index
            // here keeps the number unique.
            col._name = "UPR_Numer";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Numer urządzenia w systemie";
            table.AddColumn(col);

            // UPR_Nazwa and UPR_Adres use VARCHAR rather than NVARCHAR, so in SQL Server they
            // store non-Unicode text under the column's code page.
            col = new DBColumn();
            col._name = "UPR_Nazwa";
            col._type = DBTypes.VARCHAR_50_;
            col._is_nullable = false;
            col._friendly_name = "Nazwa";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "UPR_STAID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Stanowisko programowania";
            table.AddColumn(col);

            // UPR_UPTID is the only SMALLINT column in these files. It is required, so every
            // device must name a kind.
            col = new DBColumn();
            col._name = "UPR_UPTID";
            col._type = DBTypes.SMALLINT;
            col._is_nullable = false;
            col._friendly_name = "Rodzaj";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "UPR_Port";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Port";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "UPR_Adres";
            col._type = DBTypes.VARCHAR_200_;
            col._friendly_name = "Adres IP lub opis komunikacji";
            table.AddColumn(col);

            // The barcode defaults are 21 for the start and 5 for the length. Per the
            // descriptions, these are the start of a weighed barcode and the length the device
            // prints; both columns are required TINYINT.
            col = new DBColumn();
            col._name = "UPR_PoczatekKodu";
            col._type = DBTypes.TINYINT;
            col._is_nullable = false;
            col._default_value = "((21))";
            col._friendly_name = "Początek kodu";
            col._description = "Początek kodu kreskowego ważonego domyślnie 21";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "UPR_DlugoscKodu";
            col._type = DBTypes.TINYINT;
            col._is_nullable = false;
            col._default_value = "((5))";
            col._friendly_name = "Długość kodu kreskowego";
            col._description = "Długość kodu kreskowego drukowanego przez urządzenie";
            table.AddColumn(col);

            // UPR_AKTID leaves nullability unset and links to AKT_ArtykulyKodyKreskoweTypy through
            // the first foreign key below.
            col = new DBColumn();
            col._name = "UPR_AKTID";
            col._type = DBTypes.TINYINT;
            col._friendly_name = "Typ kodu kreskowego";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "UPR_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);

            DBIndex inx = new DBIndex();
            inx = new DBIndex();
            // The clustered unique primary key covers UPR_ID alone, so no index here keeps
            // UPR_Numer or UPR_Nazwa unique.
            inx._name = "PK_UPR_UptXSta";
            inx._is_unique = true;
            inx._is_primary_key = true;
            inx._is_clustered = true;
            inx._is_constraint = true;
            inx.AddField(1, "UPR_ID", false, false);
            table.AddIndex(inx);

            DBCheckConstraint chck = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();

            fk = new DBForeignKey();
            fk._name = "FK_UPR_UrzadzeniaProgramowalne_AKT_ArtykulyKodyKreskoweTypy";
            fk._parent_column = "UPR_AKTID";
            fk._referenced_object = "AKT_ArtykulyKodyKreskoweTypy";
            fk._referenced_column = "AKT_ID";
            table.AddForeignKey(fk);

            // The station key uses UPR_STAID, a required column, so once the key is applied each
            // device row must reference an existing STA_Stanowiska row.
            fk = new DBForeignKey();
            fk._name = "FK_UPR_UrzadzeniaProgramowalne_STA_Stanowiska";
            fk._parent_column = "UPR_STAID";
            fk._referenced_object = "STA_Stanowiska";
            fk._referenced_column = "STA_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_UPR_UrzadzeniaProgramowalne_UPT_UrzadzeniaProgramowalneTypy";
            fk._parent_column = "UPR_UPTID";
            fk._referenced_object = "UPT_UrzadzeniaProgramowalneTypy";
            fk._referenced_column = "UPT_ID";
            table.AddForeignKey(fk);

            return table;
        }
    }
}
