/*
 * Builds the DBTable description of DXS_DslXDss. Each row links one DXS_DSLID to one DXS_DSSID and
 * carries price and VAT columns. The table has a non-unique index on each link column, a clustered
 * primary key on DXS_ID, and foreign keys to DSL_DokumentySprzedazyLinijki and
 * DSS_DokumentySprzedazyScalanie. Columns, then indexes, then keys are added to one fresh table
 * that is returned.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using TortaDor;

namespace GarleVia
{
    public class T_DXS
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "DXS_DslXDss";

            DBColumn column = new DBColumn();

            //DXS_ID
            column = new DBColumn();
            column._name = "DXS_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);

            //DXS_DSLID
            column = new DBColumn();
            // DXS_DSLID and DXS_DSSID are both required, so a row cannot exist with only one side
            // of the link.
            column._name = "DXS_DSLID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);

            //DXS_DSSID
            column = new DBColumn();
            column._name = "DXS_DSSID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);

            //DXS_CenaOryginalna
            column = new DBColumn();
            // Required and without a default, so each insert must give it; DXS_CenaNominalna below
            // falls back to 0 when left out.
            column._name = "DXS_CenaOryginalna";
            column._type = DBTypes.DECIMAL_9_2_;
            column._is_nullable = false;
            table.AddColumn(column);

            //DXS_CenaNominalna
            column = new DBColumn();
            column._name = "DXS_CenaNominalna";
            column._type = DBTypes.DECIMAL_9_2_;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);

            //DXS_VATProcent
            column = new DBColumn();
            // Required and without a default, like DXS_VATSymbol.
            column._name = "DXS_VATProcent";
            column._type = DBTypes.DECIMAL_9_4_;
            column._is_nullable = false;
            table.AddColumn(column);

            //DXS_VATSymbol
            column = new DBColumn();
            column._name = "DXS_VATSymbol";
            // A CHAR column is fixed-length, so SQL Server pads shorter values with spaces, for
            // example "A" is stored as "A" followed by two spaces.
            column._type = DBTypes.CHAR_3_;
            column._is_nullable = false;
            table.AddColumn(column);

            //DXS_CzyWyslane
            column = new DBColumn();
            // Non-null with no default, so every insert must set it.
            column._name = "DXS_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            table.AddColumn(column);

            //DXS_Timestamp
            column = new DBColumn();
            column._name = "DXS_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);

            //INDEXES--------------
            //IX_DXS_DSLID
            DBIndex index = new DBIndex();
            // Neither link index is unique, and no index covers the pair, so the same DSL line can
            // appear with several DSS rows and the same pair can appear twice.
            index = new DBIndex();
            index._name = "IX_DXS_DSLID";
            index.AddField(DBIndexColumnType.ASC, "DXS_DSLID", false, false);
            table.AddIndex(index);

            //IX_DXS_DSSID
            index = new DBIndex();
            index._name = "IX_DXS_DSSID";
            index.AddField(DBIndexColumnType.ASC, "DXS_DSSID", false, false);
            table.AddIndex(index);

            //PK_DSS_DslXDss
            index = new DBIndex();
            // Clustered and unique on DXS_ID, which makes it the only uniqueness rule in this
            // table.
            index._name = "PK_DSS_DslXDss";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(DBIndexColumnType.ASC, "DXS_ID", false, false);
            table.AddIndex(index);

            DBCheckConstraint check = new DBCheckConstraint();

            //FK--------------
            DBForeignKey key = new DBForeignKey();

            //FK_DSS_DslXDss_DSL_DokumentySprzedazyLinijki
            key = new DBForeignKey();
            // Once created, DXS_DSLID must match an existing DSL_ID and DXS_DSSID an existing
            // DSS_ID; both referenced tables must exist first.
            key._name = "FK_DSS_DslXDss_DSL_DokumentySprzedazyLinijki";
            key._parent_column = "DXS_DSLID";
            key._referenced_object = "DSL_DokumentySprzedazyLinijki";
            key._referenced_column = "DSL_ID";
            table.AddForeignKey(key);

            //FK_DSS_DslXDss_DSS_DokumentySprzedazyScalanie
            key = new DBForeignKey();
            key._name = "FK_DSS_DslXDss_DSS_DokumentySprzedazyScalanie";
            key._parent_column = "DXS_DSSID";
            key._referenced_object = "DSS_DokumentySprzedazyScalanie";
            key._referenced_column = "DSS_ID";
            table.AddForeignKey(key);

            return table;
        }
    }
}
