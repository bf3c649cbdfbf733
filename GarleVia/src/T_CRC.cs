/*
 * Builds an in-memory DBTable description of the CRC_CRMCykliczneZadania table and returns it
 * without opening a database connection. CreateTable works in a fixed sequence: it sets the table
 * name, adds ten non-null columns, adds the clustered primary key on CRC_ID, and returns the
 * descriptor. No check constraints or foreign keys are added to it.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_CRC
    {
        /// <summary>
        /// Static factory that builds a new DBTable on every call, so a caller can change the
        /// returned object without affecting later calls.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "CRC_CRMCykliczneZadania";
            // col is reassigned to a new DBColumn before each column is filled in, so each
            // AddColumn call receives its own object.
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = @"CRC_ID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"CRC_Nr";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            Table.AddColumn(col);
            // CRC_Od, CRC_Do, CRC_Start and CRC_Koniec are SMALLDATETIME columns, which SQL Server
            // stores to the minute. Seconds in values written to them are rounded.
            col = new DBColumn();
            col._name = @"CRC_Od";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"CRC_Do";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"CRC_Start";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"CRC_Koniec";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            // A TINYINT column holds 0 to 255, so CRC_RodzajPowtarzania accepts only values in
            // that range.
            col._name = @"CRC_RodzajPowtarzania";
            col._type = DBTypes.TINYINT;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"CRC_Dni";
            col._type = DBTypes.NVARCHAR_1000_;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            // SQL Server fills a TIMESTAMP (rowversion) column itself on every insert and update,
            // so writes never supply CRC_Timestamp.
            col._name = @"CRC_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"CRC_CzyWyslane";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            Table.AddColumn(col);
            // The primary key is also the clustered index, so rows are stored in CRC_ID order. The
            // 1 passed to AddField is the field's position within the key.
            DBIndex idx = new DBIndex();
            idx = new DBIndex();
            idx._name = @"PK_CRC_CRMCykliczneZadania";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, @"CRC_ID", false, false);
            Table.AddIndex(idx);
            DBCheckConstraint constr = new DBCheckConstraint();
            DBForeignKey fKey = new DBForeignKey();
            return Table;
        }
    }
}
