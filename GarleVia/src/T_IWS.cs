/*
 * Builds the DBTable descriptor for IWS_ImportZewnetrznychDanych. It has a BIGINT key, five
 * required NVARCHAR columns and a server-maintained TIMESTAMP. The only index is the clustered
 * primary key, and no constraints or foreign keys are added.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_IWS
    {
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "IWS_ImportZewnetrznychDanych";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = @"IWS_ID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            Table.AddColumn(col);
            // None of the five text columns is indexed, so a query that filters on IWS_System or
            // IWS_Tabela reads through the clustered index.
            col = new DBColumn();
            col._name = @"IWS_System";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"IWS_Tabela";
            col._type = DBTypes.NVARCHAR_100_;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"IWS_ONI";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"IWS_MY";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"IWS_IchTabela";
            col._type = DBTypes.NVARCHAR_100_;
            col._is_nullable = false;
            Table.AddColumn(col);
            // SQL Server writes IWS_Timestamp itself on every insert and update, so writes never
            // supply a value for it.
            col = new DBColumn();
            col._name = @"IWS_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            Table.AddColumn(col);
            DBIndex idx = new DBIndex();
            idx = new DBIndex();
            idx._name = @"PK_IWS_ImportZewnetrznychDanych";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, @"IWS_ID", false, false);
            Table.AddIndex(idx);
            DBCheckConstraint constr = new DBCheckConstraint();
            DBForeignKey fKey = new DBForeignKey();
            return Table;
        }
    }
}
