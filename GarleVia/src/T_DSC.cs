/*
 * Builds the DBTable descriptor for DSC_DokumentySprzedazyCechy, whose rows link to
 * DSL_DokumentySprzedazyLinijki through the required DSC_DSLID column. The clustered index is
 * placed on that parent column instead of on the key. One foreign key enforces the link before the
 * descriptor is returned.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_DSC
    {
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "DSC_DokumentySprzedazyCechy";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = @"DSC_ID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            Table.AddColumn(col);
            // DSC_DSLID is non-null, so every row must point at an existing DSL_ID through
            // FK_DSC_DokumentySprzedazyCechy_DSL_DokumentySprzedazyLinijki.
            col = new DBColumn();
            col._name = @"DSC_DSLID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            Table.AddColumn(col);
            // The three NVARCHAR 25 columns leave _is_nullable unset, and none of them can store
            // more than 25 characters.
            col = new DBColumn();
            col._name = @"DSC_CechaP";
            col._type = DBTypes.NVARCHAR_25_;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DSC_CechaR";
            col._type = DBTypes.NVARCHAR_25_;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DSC_CechaK";
            col._type = DBTypes.NVARCHAR_25_;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DSC_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DSC_CzyWyslane";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = @"((0))";
            Table.AddColumn(col);
            DBIndex idx = new DBIndex();
            // SQL Server allows only one clustered index per table. Here that index is
            // IX_DSC_DSLID, which keeps rows for the same DSL line together, so the primary key
            // below does not set _is_clustered.
            idx = new DBIndex();
            idx._name = @"IX_DSC_DSLID";
            idx._is_clustered = true;
            idx.AddField(1, @"DSC_DSLID", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"PK_DSC_DokumentySprzedazyCechy";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_constraint = true;
            idx.AddField(1, @"DSC_ID", false, false);
            Table.AddIndex(idx);
            DBCheckConstraint constr = new DBCheckConstraint();
            DBForeignKey fKey = new DBForeignKey();
            fKey = new DBForeignKey();
            fKey._name = @"FK_DSC_DokumentySprzedazyCechy_DSL_DokumentySprzedazyLinijki";
            fKey._parent_column = @"DSC_DSLID";
            fKey._referenced_object = @"DSL_DokumentySprzedazyLinijki";
            fKey._referenced_column = @"DSL_ID";
            Table.AddForeignKey(fKey);
            return Table;
        }
    }
}
