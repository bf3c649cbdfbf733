/*
 * Builds the DBTable descriptor for HIW_HistoriaWersji. Every column is required: an INT key, a
 * SMALLDATETIME, an INT HIW_STAID and four NVARCHAR text columns. Two indexes are added,
 * IX_HID_STAID on HIW_STAID and the clustered primary key on HIW_ID. No check constraints or
 * foreign keys are added.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_HIW
    {
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "HIW_HistoriaWersji";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = @"HIW_ID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"HIW_Data";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            Table.AddColumn(col);
            // HIW_STAID is indexed but has no foreign key, so the database does not check its
            // values against another table.
            col = new DBColumn();
            col._name = @"HIW_STAID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"HIW_WersjaProgramu";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"HIW_WersjaBazyDaych";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            Table.AddColumn(col);
            // HIW_WersjaSQL allows 500 characters, against 50 for the other three text columns,
            // and it is not indexed.
            col = new DBColumn();
            col._name = @"HIW_WersjaSQL";
            col._type = DBTypes.NVARCHAR_500_;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"HIW_WersjaPlikowWBazie";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            Table.AddColumn(col);
            DBIndex idx = new DBIndex();
            // IX_HID_STAID is a single-column index, so lookups by HIW_STAID can seek on it
            // instead of scanning the clustered key.
            idx = new DBIndex();
            idx._name = @"IX_HID_STAID";
            idx.AddField(1, @"HIW_STAID", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"PK_HIW_HistoriaWersji";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, @"HIW_ID", false, false);
            Table.AddIndex(idx);
            DBCheckConstraint constr = new DBCheckConstraint();
            DBForeignKey fKey = new DBForeignKey();
            return Table;
        }
    }
}
