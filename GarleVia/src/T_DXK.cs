/*
 * Builds the DBTable description of DXK_DKBXDKB in CreateTable: five non-nullable columns, two
 * lookup indexes plus the clustered primary key, and two foreign keys into
 * DKB_DokumentyKasowoBankowe, all returned as one object. Each column, index and key is added to
 * the table right after its properties are set, because the same variable is then reused for the
 * next one.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using TortaDor;
using LorroVia;

namespace GarleVia
{
    /// <summary>
    /// Links two cash and bank documents as a parent and a child.
    /// </summary>
    public class T_DXK
    {
        public static DBTable CreateTable()
        {

            DBTable TableDXK = new DBTable();
            TableDXK._Name = "DXK_DKBXDKB";

            DBColumn ColumnDXK = new DBColumn();

            ColumnDXK = new DBColumn();
            // BIGINT surrogate key of the link row, used only by the primary key below.
            ColumnDXK._name = "DXK_ID";
            ColumnDXK._type = DBTypes.BIGINT;
            ColumnDXK._is_nullable = false;
            TableDXK.AddColumn(ColumnDXK);
            ColumnDXK = new DBColumn();
            // Parent and child both reference DKB_DokumentyKasowoBankowe and are non-nullable, so
            // every link needs two existing documents.
            ColumnDXK._name = "DXK_DKBIDNadrzedny";
            ColumnDXK._type = DBTypes.BIGINT;
            ColumnDXK._is_nullable = false;
            TableDXK.AddColumn(ColumnDXK);
            ColumnDXK = new DBColumn();
            ColumnDXK._name = "DXK_DKBIDPodrzedny";
            ColumnDXK._type = DBTypes.BIGINT;
            ColumnDXK._is_nullable = false;
            TableDXK.AddColumn(ColumnDXK);
            ColumnDXK = new DBColumn();
            ColumnDXK._name = "DXK_CzyWyslane";
            ColumnDXK._type = DBTypes.BIT;
            ColumnDXK._is_nullable = false;
            // The default ((0)) means a link inserted without this flag starts as not sent.
            ColumnDXK._default_value = "((0))";
            TableDXK.AddColumn(ColumnDXK);
            ColumnDXK = new DBColumn();
            ColumnDXK._name = "DXK_Timestamp";
            // TIMESTAMP is the SQL Server rowversion type: the server sets it on every insert and
            // update, and inserts may not supply a value.
            ColumnDXK._type = DBTypes.TIMESTAMP;
            ColumnDXK._is_nullable = false;
            TableDXK.AddColumn(ColumnDXK);

            DBIndex IndexDXK = new DBIndex();

            // Separate indexes on each side support lookups from parent to children and from child
            // to parent.
            IndexDXK = new DBIndex();
            IndexDXK._name = "IX_DXK_DKBXDKB_Nadrzedny";
            IndexDXK.AddField(1, "DXK_DKBIDNadrzedny", false, false);
            TableDXK.AddIndex(IndexDXK);
            IndexDXK = new DBIndex();
            IndexDXK._name = "IX_DXK_DKBXDKB_Podrzedny";
            IndexDXK.AddField(1, "DXK_DKBIDPodrzedny", false, false);
            TableDXK.AddIndex(IndexDXK);
            IndexDXK = new DBIndex();
            // SQL Server allows one clustered index per table and it is this primary key on
            // DXK_ID, so the two lookup indexes above are nonclustered.
            IndexDXK._name = "PK_DXK_DKBXDKB";
            IndexDXK._is_unique = true;
            IndexDXK._is_primary_key = true;
            IndexDXK._is_clustered = true;
            IndexDXK._is_constraint = true;
            IndexDXK.AddField(1, "DXK_ID", false, false);
            TableDXK.AddIndex(IndexDXK);

            // No check prevents a document from being linked to itself or the same pair from being
            // stored twice.
            DBCheckConstraint CheckDXK = new DBCheckConstraint();


            DBForeignKey ForeignKeyDXK = new DBForeignKey();

            ForeignKeyDXK = new DBForeignKey();
            // The two foreign keys both point at DKB_ID and differ only by the Nadrzedny and
            // Podrzedny suffix, which keeps the constraint names unique.
            ForeignKeyDXK._name = "FK_CD_DXK_DKBXDKB_DKB_DokumentyKasowoBankowe_Nadrzedny";
            ForeignKeyDXK._parent_column = "DXK_DKBIDNadrzedny";
            ForeignKeyDXK._referenced_object = "DKB_DokumentyKasowoBankowe";
            ForeignKeyDXK._referenced_column = "DKB_ID";
            TableDXK.AddForeignKey(ForeignKeyDXK);
            ForeignKeyDXK = new DBForeignKey();
            ForeignKeyDXK._name = "FK_CD_DXK_DKBXDKB_DKB_DokumentyKasowoBankowe_Podrzedny";
            ForeignKeyDXK._parent_column = "DXK_DKBIDPodrzedny";
            ForeignKeyDXK._referenced_object = "DKB_DokumentyKasowoBankowe";
            ForeignKeyDXK._referenced_column = "DKB_ID";
            TableDXK.AddForeignKey(ForeignKeyDXK);

            return TableDXK;
        }
    }
}
