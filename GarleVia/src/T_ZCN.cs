
/*
 * Describes ZCN_ZamowieniaCentralneNaglowki as a DBTable with nine columns keyed by a BIGINT
 * identifier. The only index is a clustered primary key, and two foreign keys point to LOK_Lokale
 * and OPR_Operatorzy. Columns are built one by one into a reused local and passed to AddColumn,
 * and the index and keys follow the same pattern.
 */
namespace GarleVia
{
    public class T_ZCN
    {
        public static DBTable CreateTable()
        {
            DBTable d_table = new DBTable();

            d_table._Name = "ZCN_ZamowieniaCentralneNaglowki";

            DBColumn di_column;
            di_column = new DBColumn();
            di_column._name = "ZCN_ID";
            di_column._type = DBTypes.BIGINT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            // ZCN_LOKID is the only column that leaves _is_nullable unset. ZCN_OPRID, the other
            // foreign-key column, is explicitly non-nullable, so a row must name an operator while
            // the LOK reference follows DBColumn's default.
            di_column._name = "ZCN_LOKID";
            di_column._type = DBTypes.INT;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZCN_OPRID";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZCN_Data";
            di_column._type = DBTypes.SMALLDATETIME;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            // The number is stored twice, as an INT in ZCN_NrDokumentu and as text of up to 50
            // characters here; nothing in this builder derives one from the other.
            di_column._name = "ZCN_NrDokumentu";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZCN_PelnyNrDokumentu";
            di_column._type = DBTypes.NVARCHAR_50_;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZCN_Opis";
            di_column._type = DBTypes.NVARCHAR_1000_;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            // Unlike BIL_CzyWyslane, this flag has no default, so being non-nullable, every insert
            // must supply it.
            di_column._name = "ZCN_CzyWyslane";
            di_column._type = DBTypes.BIT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZCN_Timestamp";
            di_column._type = DBTypes.TIMESTAMP;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            DBIndex di_index;
            di_index = new DBIndex();
            // ZCN_ID is BIGINT, so the clustered primary key sits on an eight-byte key.
            di_index._name = "PK_ZCN_ZamowieniaCentralneNaglowki";
            di_index._is_unique = true;
            di_index._is_primary_key = true;
            di_index._is_clustered = true;
            di_index._is_constraint = true;
            di_index.AddField(1, "ZCN_ID", false, false);
            d_table.AddIndex(di_index);

            DBCheckConstraint di_check;

            DBForeignKey di_fk;
            di_fk = new DBForeignKey();

            // ZCN_OPRID must match an existing OPR_ID, and ZCN_LOKID, when set, must match an
            // existing LOK_ID.
            di_fk = new DBForeignKey();
            di_fk._name = "FK_ZCN_ZamowieniaCentralneNaglowki_LOK_Lokale";
            di_fk._parent_column = "ZCN_LOKID";
            di_fk._referenced_object = "LOK_Lokale";
            di_fk._referenced_column = "LOK_ID";
            d_table.AddForeignKey(di_fk);

            di_fk = new DBForeignKey();
            di_fk._name = "FK_ZCN_ZamowieniaCentralneNaglowki_OPR_Operatorzy";
            di_fk._parent_column = "ZCN_OPRID";
            di_fk._referenced_object = "OPR_Operatorzy";
            di_fk._referenced_column = "OPR_ID";
            d_table.AddForeignKey(di_fk);

            return d_table;
        }


    }
}
