/*
 * Builds a DBTable that describes DSY_DokumentySprzedazyDowozy, which holds delivery details for a
 * row identified by DSY_DSRID: pickup time by the driver, delivery times, delivery mode and
 * payment form, a geographic id and sent flags. This definition adds columns and two unique
 * indexes only, so the returned table declares no check constraints and no foreign keys.
 */
using TortaDor;

namespace GarleVia
{
    public class T_DSY
    {
        static public DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "DSY_DokumentySprzedazyDowozy";


            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "DSY_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // DSY_DSRID is required, and the unique index IX_DSY_DSRID allows each value only
            // once, so every DSR value has at most one delivery row. It is not linked to a parent
            // table by a foreign key here.
            column._name = "DSY_DSRID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // From here on, most columns leave nullability to the DBColumn default. Only DSY_ID,
            // DSY_DSRID and DSY_CzyWyslane are set non-nullable.
            column._name = "DSY_CzasOdebraniaZamowieniaPrzezKierowce";
            column._type = DBTypes.SMALLDATETIME;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DSY_IDDlaDelivery";
            column._type = DBTypes.BIGINT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DSY_PowodNieodebrania";
            column._type = DBTypes.NVARCHAR_255_;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DSY_TerminDosterczenia";
            column._type = DBTypes.SMALLDATETIME;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DSY_RzeczywistyTerminDostarczenia";
            column._type = DBTypes.SMALLDATETIME;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DSY_TrybDoreczenia";
            column._type = DBTypes.TINYINT;
            table.AddColumn(column);
            column = new DBColumn();
            // DSY_FPLIDDoreczenia is a TINYINT, the same type as FVZ_FPLID in T_FVZ, which
            // references FPL_FormyPlatnosci.
            column._name = "DSY_FPLIDDoreczenia";
            column._type = DBTypes.TINYINT;
            table.AddColumn(column);
            column = new DBColumn();
            // DSY_CzyWyslane defaults to 0 when an insert omits it.
            column._name = "DSY_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DSY_GEOID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            // DSY_MaxTimestamp is a plain BIGINT, separate from the TIMESTAMP-typed DSY_Timestamp
            // below.
            column._name = "DSY_MaxTimestamp";
            column._type = DBTypes.BIGINT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DSY_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            table.AddColumn(column);


            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_DSY_DSRID";
            index._is_unique = true;
            index.AddField(1, "DSY_DSRID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            // DSY_ID is the only field of the clustered primary key, and it has no identity flag.
            index._name = "PK_DSY_DokumentySprzedazyDowozy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "DSY_ID", false, false);
            table.AddIndex(index);


            DBCheckConstraint checkConstraint = new DBCheckConstraint();


            DBForeignKey foreignKey = new DBForeignKey();



            return table;


        }


    }
}
