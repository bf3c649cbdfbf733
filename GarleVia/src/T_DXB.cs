/*
 * Builds the DBTable description of DXB_DslXDKB: three required BIGINT columns, a timestamp and a
 * required CzyWyslane flag, with a clustered primary key on DXB_ID. It adds no secondary index and
 * no foreign key, so this description does not tie DXB_DSLID or DXB_DKBID to any other table.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using TortaDor;

namespace GarleVia
{
    public class T_DXB
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "DXB_DslXDKB";

            DBColumn column = new DBColumn();

            //DXB_ID
            column = new DBColumn();
            column._name = "DXB_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);

            //DXB_DSLID
            column = new DBColumn();
            column._name = "DXB_DSLID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);

            //DXB_DKBID
            column = new DBColumn();
            column._name = "DXB_DKBID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);

            //DXB_Timestamp
            column = new DBColumn();
            column._name = "DXB_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);

            //DXB_CzyWyslane
            column = new DBColumn();
            // Non-null with no default value, unlike DSN_CzyWyslane, so every insert must supply
            // it.
            column._name = "DXB_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            table.AddColumn(column);

            //PK_DXB_DslXDKB
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_DXB_DslXDKB";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(DBIndexColumnType.ASC, "DXB_ID", false, false);
            table.AddIndex(index);

            DBCheckConstraint check = new DBCheckConstraint();


            DBForeignKey key = new DBForeignKey();

            return table;
        }
    }
}
