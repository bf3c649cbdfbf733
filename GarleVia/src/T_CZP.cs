/*
 * Builds a DBTable that describes CZP_CzasPracy. Each row ties an operator (OPR), a sales station
 * (SSP), a sales document header (DSN) and an optional operator work station (SPO) to an arrival
 * time and a departure time, with a sent flag. CreateTable adds the columns, then three
 * single-column indexes and the primary key, then one check constraint on the two times, then four
 * foreign keys, and returns the table.
 */
using TortaDor;

namespace GarleVia
{
    public class T_CZP
    {
        static public DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "CZP_CzasPracy";


            DBColumn column = new DBColumn();
            column = new DBColumn();
            // CZP_ID is an INT with no identity flag, and it is the only field of the clustered
            // primary key.
            column._name = "CZP_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CZP_OPRID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CZP_SSPID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // CZP_DSNID is a BIGINT, while the other reference columns are INT. It is required,
            // indexed by IX_CZP_DSNID, and references DSN_DokumentySprzedazyNaglowki.DSN_ID.
            column._name = "CZP_DSNID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // CZP_SPOID has a foreign key to SPO_StanowiskaPracyOperatorow but no index. Its
            // nullability is left to the DBColumn default.
            column._name = "CZP_SPOID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            // Arrival is required. Departure on the next column is not marked non-nullable, and
            // CK_CZP_WyjsciePoPrzyjsciu explicitly accepts a NULL departure.
            column._name = "CZP_DataPrzyjscia";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CZP_DataWyjscia";
            column._type = DBTypes.SMALLDATETIME;
            table.AddColumn(column);
            column = new DBColumn();
            // CZP_CzyWyslane defaults to 0, so rows inserted without it start with the flag
            // cleared.
            column._name = "CZP_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CZP_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);


            // The indexes on DSNID, OPRID and SSPID are all non-unique, so an operator or a
            // station can have any number of rows.
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_CZP_DSNID";
            index.AddField(1, "CZP_DSNID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_CZP_OPRID";
            index.AddField(1, "CZP_OPRID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_CZP_SSPID";
            index.AddField(1, "CZP_SSPID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_CZP_CzasPracy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "CZP_ID", false, false);
            table.AddIndex(index);


            DBCheckConstraint checkConstraint = new DBCheckConstraint();
            checkConstraint = new DBCheckConstraint();
            // If departure is NULL the row passes. Otherwise departure must be at or after
            // arrival: arrival 08:00 with departure 08:00 passes, and with departure 07:59 it is
            // rejected.
            checkConstraint._name = "CK_CZP_WyjsciePoPrzyjsciu";
            checkConstraint._text = "([CZP_DataWyjscia] IS NULL OR [CZP_dataWyjscia]>=[CZP_DataPrzyjscia])";
            table.AddCheckConstraint(checkConstraint);


            // Four foreign keys link DSNID, OPRID, SPOID and SSPID to the ID column of each parent
            // table.
            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CZP_CzasPracy_DSN_DokumentySprzedazyNaglowki";
            foreignKey._parent_column = "CZP_DSNID";
            foreignKey._referenced_object = "DSN_DokumentySprzedazyNaglowki";
            foreignKey._referenced_column = "DSN_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CZP_CzasPracy_OPR_Operatorzy";
            foreignKey._parent_column = "CZP_OPRID";
            foreignKey._referenced_object = "OPR_Operatorzy";
            foreignKey._referenced_column = "OPR_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CZP_CzasPracy_SPO_StanowiskaPracyOperatorow";
            foreignKey._parent_column = "CZP_SPOID";
            foreignKey._referenced_object = "SPO_StanowiskaPracyOperatorow";
            foreignKey._referenced_column = "SPO_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CZP_CzasPracy_SSP_StanowiskaSprzedazy";
            foreignKey._parent_column = "CZP_SSPID";
            foreignKey._referenced_object = "SSP_StanowiskaSprzedazy";
            foreignKey._referenced_column = "SSP_ID";
            table.AddForeignKey(foreignKey);



            return table;


        }


    }
}
