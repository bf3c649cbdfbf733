/*
 * Builds the DBTable descriptor for DAS_DashBoardKomunikacja. It has a non-null BIGINT key, a
 * DAS_Tabela and DAS_DanaID pair, four BIT flags that default to 0, and a server-maintained
 * TIMESTAMP. Two indexes are added before the descriptor is returned, and the method adds no check
 * constraints or foreign keys.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_DAS
    {
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "DAS_DashBoardKomunikacja";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = @"DAS_ID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            Table.AddColumn(col);
            // DAS_Tabela and DAS_DanaID form the pair that IX_DAS_TabelaIDana indexes. Neither
            // column has a foreign key, so the database does not check their values against any
            // other table.
            col = new DBColumn();
            col._name = @"DAS_Tabela";
            col._type = DBTypes.VARCHAR_50_;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DAS_DanaID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            Table.AddColumn(col);
            // ((0)) is the doubled-parenthesis form in which SQL Server reports default
            // expressions. An insert that leaves out any of the four flags stores 0 in it.
            col = new DBColumn();
            col._name = @"DAS_CzyDashBoard";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = @"((0))";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DAS_CzyHouseKeeping";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = @"((0))";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DAS_CzyDokumenty";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = @"((0))";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DAS_CzyS4HBooking";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = @"((0))";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DAS_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            Table.AddColumn(col);
            DBIndex idx = new DBIndex();
            // This is a composite index whose AddField positions 1 and 2 put DAS_Tabela first. A
            // lookup by DAS_Tabela alone, or by both columns, can seek on it, but a lookup by
            // DAS_DanaID alone cannot.
            idx = new DBIndex();
            idx._name = @"IX_DAS_TabelaIDana";
            idx.AddField(1, @"DAS_Tabela", false, false);
            idx.AddField(2, @"DAS_DanaID", false, false);
            Table.AddIndex(idx);
            // idx is replaced with a new DBIndex before the primary key is defined, so the two
            // indexes stay separate objects.
            idx = new DBIndex();
            idx._name = @"PK_DAS_DashBoardKomunikacja";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, @"DAS_ID", false, false);
            Table.AddIndex(idx);
            DBCheckConstraint constr = new DBCheckConstraint();
            DBForeignKey fKey = new DBForeignKey();
            return Table;
        }
    }
}
