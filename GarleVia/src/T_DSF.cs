/*
 * Builds an in-memory DBTable that describes DSF_DokumentySprzedazyPrzekazaniaRachunkow. It has
 * eight columns, all marked non-nullable, a non-unique index on DSF_DSRID, a clustered primary key
 * on DSF_ID and three foreign keys. CreateTable does not touch a database. It fills the object and
 * returns it, leaving the consumer to decide how to create or compare the table. Each column,
 * index and key is built on a fresh object and handed to the table before the variable is reused
 * for the next one.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using TortaDor;
using LorroVia;

namespace GarleVia
{
    public class T_DSF
    {
        /// <summary>
        /// Builds a new DBTable and all of its parts on every call, so a caller can change the
        /// result without affecting any later call.
        /// </summary>
        public static DBTable CreateTable()
        {

            DBTable TableDSF = new DBTable();
            TableDSF._Name = "DSF_DokumentySprzedazyPrzekazaniaRachunkow";

            DBColumn ColumnDSF = new DBColumn();

            // A new DBColumn is created before each column. This keeps the next column's _name and
            // _type assignments from writing into an object already passed to AddColumn.
            ColumnDSF = new DBColumn();
            ColumnDSF._name = "DSF_ID";
            ColumnDSF._type = DBTypes.BIGINT;
            ColumnDSF._is_nullable = false;
            TableDSF.AddColumn(ColumnDSF);
            ColumnDSF = new DBColumn();
            ColumnDSF._name = "DSF_DSRID";
            ColumnDSF._type = DBTypes.BIGINT;
            ColumnDSF._is_nullable = false;
            TableDSF.AddColumn(ColumnDSF);
            ColumnDSF = new DBColumn();
            ColumnDSF._name = "DSF_OPRIDPrzekazal";
            ColumnDSF._type = DBTypes.INT;
            ColumnDSF._is_nullable = false;
            TableDSF.AddColumn(ColumnDSF);
            ColumnDSF = new DBColumn();
            ColumnDSF._name = "DSF_OPRIDPrzyjal";
            ColumnDSF._type = DBTypes.INT;
            ColumnDSF._is_nullable = false;
            TableDSF.AddColumn(ColumnDSF);
            ColumnDSF = new DBColumn();
            ColumnDSF._name = "DSF_Czas";
            ColumnDSF._type = DBTypes.SMALLDATETIME;
            ColumnDSF._is_nullable = false;
            TableDSF.AddColumn(ColumnDSF);
            ColumnDSF = new DBColumn();
            ColumnDSF._name = "DSF_WartoscRachunku";
            ColumnDSF._type = DBTypes.DECIMAL_19_2_;
            ColumnDSF._is_nullable = false;
            TableDSF.AddColumn(ColumnDSF);
            ColumnDSF = new DBColumn();
            ColumnDSF._name = "DSF_CzyWyslane";
            ColumnDSF._type = DBTypes.BIT;
            ColumnDSF._is_nullable = false;
            TableDSF.AddColumn(ColumnDSF);
            ColumnDSF = new DBColumn();
            ColumnDSF._name = "DSF_Timestamp";
            ColumnDSF._type = DBTypes.TIMESTAMP;
            ColumnDSF._is_nullable = false;
            TableDSF.AddColumn(ColumnDSF);

            DBIndex IndexDSF = new DBIndex();

            // IX_DSF_DSRID sets no unique flag, so several rows may share one DSF_DSRID. The index
            // speeds lookups and joins on that column.
            IndexDSF = new DBIndex();
            IndexDSF._name = "IX_DSF_DSRID";
            IndexDSF.AddField(1, "DSF_DSRID", false, false);
            TableDSF.AddIndex(IndexDSF);
            IndexDSF = new DBIndex();
            // The primary key is unique, clustered and a constraint, with DSF_ID as its only
            // field. Rows are therefore stored in DSF_ID order.
            IndexDSF._name = "PK_DSF_DokumentySprzedazyPrzekazaniaRachunkow";
            IndexDSF._is_unique = true;
            IndexDSF._is_primary_key = true;
            IndexDSF._is_clustered = true;
            IndexDSF._is_constraint = true;
            IndexDSF.AddField(1, "DSF_ID", false, false);
            TableDSF.AddIndex(IndexDSF);

            DBCheckConstraint CheckDSF = new DBCheckConstraint();


            DBForeignKey ForeignKeyDSF = new DBForeignKey();

            // This key requires every DSF_DSRID to match a DSR_ID in
            // DSR_DokumentySprzedazyRachunki. SQL Server only creates it once that table exists,
            // so whatever applies this schema must create that table first.
            ForeignKeyDSF = new DBForeignKey();
            ForeignKeyDSF._name = "FK_DSF_DokumentySprzedazyPrzekazaniaRachunkow_DSR_DokumentySprzedazyRachunki";
            ForeignKeyDSF._parent_column = "DSF_DSRID";
            ForeignKeyDSF._referenced_object = "DSR_DokumentySprzedazyRachunki";
            ForeignKeyDSF._referenced_column = "DSR_ID";
            TableDSF.AddForeignKey(ForeignKeyDSF);
            ForeignKeyDSF = new DBForeignKey();
            ForeignKeyDSF._name = "FK_DSF_DokumentySprzedazyPrzekazaniaRachunkow_OPR_Operatorzy";
            ForeignKeyDSF._parent_column = "DSF_OPRIDPrzekazal";
            ForeignKeyDSF._referenced_object = "OPR_Operatorzy";
            ForeignKeyDSF._referenced_column = "OPR_ID";
            TableDSF.AddForeignKey(ForeignKeyDSF);
            // This is the second key to OPR_Operatorzy, this time from DSF_OPRIDPrzyjal. The
            // trailing 1 keeps its name apart from the key on DSF_OPRIDPrzekazal, because
            // constraint names must be unique within a schema.
            ForeignKeyDSF = new DBForeignKey();
            ForeignKeyDSF._name = "FK_DSF_DokumentySprzedazyPrzekazaniaRachunkow_OPR_Operatorzy1";
            ForeignKeyDSF._parent_column = "DSF_OPRIDPrzyjal";
            ForeignKeyDSF._referenced_object = "OPR_Operatorzy";
            ForeignKeyDSF._referenced_column = "OPR_ID";
            TableDSF.AddForeignKey(ForeignKeyDSF);

            return TableDSF;
        }
    }
}
