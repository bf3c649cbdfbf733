/*
 * Builds the DBTable descriptor for DST_DokumentySprzedazyTeksty. The two parent references,
 * DST_DSNID and DST_ZGZID, each get a plain index and a foreign key. The BIGINT DST_ID carries the
 * clustered primary key. CreateTable returns after adding both foreign keys and no check
 * constraints.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_DST
    {
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "DST_DokumentySprzedazyTeksty";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = @"DST_ID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            Table.AddColumn(col);
            // No check constraint relates DST_DSNID and DST_ZGZID, so this definition places no
            // rule on which of the two a row fills.
            col = new DBColumn();
            col._name = @"DST_DSNID";
            col._type = DBTypes.BIGINT;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DST_ZGZID";
            col._type = DBTypes.INT;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DST_DataWpisu";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            Table.AddColumn(col);
            // DST_Opis is NVARCHAR 3000, so a single text entry is limited to 3000 characters.
            // Like DST_DataDokumentu, it leaves _is_nullable unset.
            col = new DBColumn();
            col._name = @"DST_Opis";
            col._type = DBTypes.NVARCHAR_3000_;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DST_DataDokumentu";
            col._type = DBTypes.SMALLDATETIME;
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DST_CzyWyslane";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = @"((0))";
            Table.AddColumn(col);
            col = new DBColumn();
            col._name = @"DST_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            Table.AddColumn(col);
            DBIndex idx = new DBIndex();
            // Each parent column is indexed on its own. This lets lookups, and the foreign-key
            // checks made when a parent row is deleted, find the matching DST rows without
            // scanning the table.
            idx = new DBIndex();
            idx._name = @"IX_DST_DSNID";
            idx.AddField(1, @"DST_DSNID", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"IX_DST_ZGZID";
            idx.AddField(1, @"DST_ZGZID", false, false);
            Table.AddIndex(idx);
            idx = new DBIndex();
            idx._name = @"PK_DST_DokumentySprzedazyTeksty";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, @"DST_ID", false, false);
            Table.AddIndex(idx);
            DBCheckConstraint constr = new DBCheckConstraint();
            DBForeignKey fKey = new DBForeignKey();
            // A DST_ZGZID value must match an existing ZGZ_ID in ZGZ_ZywienieGrupyZywieniowe. The
            // foreign key does not check NULL values.
            fKey = new DBForeignKey();
            fKey._name = @"FK_CD_DST_DokumentySprzedazyTeksty_ZGZ_ZywienieGrupyZywieniowe";
            fKey._parent_column = @"DST_ZGZID";
            fKey._referenced_object = @"ZGZ_ZywienieGrupyZywieniowe";
            fKey._referenced_column = @"ZGZ_ID";
            Table.AddForeignKey(fKey);
            // Likewise, a non-NULL DST_DSNID must match a DSN_ID in
            // DSN_DokumentySprzedazyNaglowki.
            fKey = new DBForeignKey();
            fKey._name = @"FK_DST_DokumentySprzedazyTeksty_DSN_DokumentySprzedazyNaglowki";
            fKey._parent_column = @"DST_DSNID";
            fKey._referenced_object = @"DSN_DokumentySprzedazyNaglowki";
            fKey._referenced_column = @"DSN_ID";
            Table.AddForeignKey(fKey);
            return Table;
        }
    }
}
