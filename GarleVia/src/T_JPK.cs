/*
 * Builds the DBTable descriptor for JPK_JednolitePlikiKontrolne. It holds a name, a required
 * binary body in an IMAGE column, a required date range, three amount columns that leave
 * _is_nullable unset, a correction counter and a sent flag. The INT JPK_ID is the clustered
 * primary key, and no other indexes, constraints or foreign keys are added.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_JPK
    {
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "JPK_JednolitePlikiKontrolne";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = @"JPK_ID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"JPK_Nazwa";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            Table.AddColumn(col);
            // IMAGE is SQL Server's older large-binary type, holding up to 2^31-1 bytes. It cannot
            // be indexed or compared with =.
            col = new DBColumn();
            col._name = @"JPK_Tresc";
            col._type = DBTypes.IMAGE;
            col._is_nullable = false;
            Table.AddColumn(col);
            // JPK_DataOd and JPK_DataDo are required SMALLDATETIME values, stored to the minute.
            col = new DBColumn();
            col._name = @"JPK_DataOd";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"JPK_DataDo";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            Table.AddColumn(col);
            // DECIMAL 19,2 keeps two decimal places and up to 17 digits before the point. For
            // example, 12345.678 is stored as 12345.68.
            col = new DBColumn();
            col._name = @"JPK_KwotaBrutto";
            col._type = DBTypes.DECIMAL_19_2_;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"JPK_KwotaNetto";
            col._type = DBTypes.DECIMAL_19_2_;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"JPK_KwotaVAT";
            col._type = DBTypes.DECIMAL_19_2_;
            Table.AddColumn(col);
            // Because of the ((0)) default, a row inserted without JPK_NrKorekty gets 0. As a
            // TINYINT, the counter cannot go above 255.
            col = new DBColumn();
            col._name = @"JPK_NrKorekty";
            col._type = DBTypes.TINYINT;
            col._is_nullable = false;
            col._default_value = @"((0))";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"JPK_CzyWyslane";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = @"((0))";
            Table.AddColumn(col);
            // SQL Server generates JPK_Timestamp on each insert and update, so writes do not
            // supply it.
            col = new DBColumn();
            col._name = @"JPK_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            Table.AddColumn(col);
            DBIndex idx = new DBIndex();
            // The primary key is named PK_JPK_Pliki, and that name must stay unique among the
            // constraints in the schema.
            idx = new DBIndex();
            idx._name = @"PK_JPK_Pliki";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, @"JPK_ID", false, false);
            Table.AddIndex(idx);
            DBCheckConstraint constr = new DBCheckConstraint();
            DBForeignKey fKey = new DBForeignKey();
            return Table;
        }
    }
}
