/*
 * Builds the DBTable descriptor for ERR_ErrorsSQL. It has a required BIGINT key and SMALLDATETIME,
 * followed by four columns that leave _is_nullable unset. Only the clustered primary key is added,
 * with no timestamp, flags, check constraints or foreign keys.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_ERR
    {
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "ERR_ErrorsSQL";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = @"ERR_ID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            Table.AddColumn(col);
            // ERR_Data is SMALLDATETIME, so it records time to the minute, and two rows written in
            // the same minute get the same value.
            col = new DBColumn();
            col._name = @"ERR_Data";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"ERR_NumerBledu";
            col._type = DBTypes.INT;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"ERR_NazwaProcedury";
            col._type = DBTypes.NVARCHAR_100_;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"ERR_Linijka";
            col._type = DBTypes.INT;
            Table.AddColumn(col);
            col = new DBColumn();
            // NVARCHAR 4000 is the largest fixed NVARCHAR length SQL Server accepts, so a longer
            // message cannot be stored whole.
            col._name = @"ERR_Komunikat";
            col._type = DBTypes.NVARCHAR_4000_;
            Table.AddColumn(col);
            DBIndex idx = new DBIndex();
            idx = new DBIndex();
            idx._name = @"PK_ERR_ErrorsSQL";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, @"ERR_ID", false, false);
            Table.AddIndex(idx);
            DBCheckConstraint constr = new DBCheckConstraint();
            DBForeignKey fKey = new DBForeignKey();
            return Table;
        }
    }
}
