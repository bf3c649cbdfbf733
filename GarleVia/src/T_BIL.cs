
/*
 * Describes BIL_Bilety as a DBTable with sixteen columns, four single-column secondary indexes, a
 * clustered primary key on BIL_ID and foreign keys to BRS_BramkiStrefy and
 * DSL_DokumentySprzedazyLinijki. Each column, index and key is a fresh object assigned to a reused
 * local and then handed to the table. Some columns are marked non-nullable explicitly. The rest
 * never set _is_nullable and so take DBColumn's default for that flag.
 */
namespace GarleVia
{
    public class T_BIL
    {
        public static DBTable CreateTable()
        {
            DBTable d_table = new DBTable();

            d_table._Name = "BIL_Bilety";

            DBColumn di_column;
            di_column = new DBColumn();
            di_column._name = "BIL_ID";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "BIL_Nazwa";
            di_column._type = DBTypes.NVARCHAR_50_;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "BIL_Kod";
            di_column._type = DBTypes.NVARCHAR_50_;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "BIL_Wydany";
            di_column._type = DBTypes.SMALLDATETIME;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            // BIL_WaznyOd and BIL_WaznyDo leave _is_nullable unset, as do the entry and exit
            // dates, BIL_IloscMinut and both BRS reference columns, so their nullability comes
            // from DBColumn's default.
            di_column = new DBColumn();
            di_column._name = "BIL_WaznyOd";
            di_column._type = DBTypes.SMALLDATETIME;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "BIL_WaznyDo";
            di_column._type = DBTypes.SMALLDATETIME;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "BIL_DataWejscia";
            di_column._type = DBTypes.SMALLDATETIME;
            // The default is kept as raw SQL text in the doubled-parenthesis form SQL Server uses
            // for default definitions. BIL_CzyWyslane uses the same "((0))".
            di_column._default_value = "((0))";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "BIL_DataWyjscia";
            di_column._type = DBTypes.SMALLDATETIME;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "BIL_IloscMinut";
            di_column._type = DBTypes.SMALLINT;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "BIL_BRSID";
            di_column._type = DBTypes.INT;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "BIL_CzyWydrukowany";
            di_column._type = DBTypes.BIT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "BIL_CzyKodAutomatyczny";
            di_column._type = DBTypes.BIT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "BIL_DSLID";
            di_column._type = DBTypes.BIGINT;
            d_table.AddColumn(di_column);

            // Unlike BIL_BRSID, this column gets no foreign key, so its values are not checked
            // against BRS_BramkiStrefy.
            di_column = new DBColumn();
            di_column._name = "BIL_BRSIDPoprzednia";
            di_column._type = DBTypes.INT;
            d_table.AddColumn(di_column);

            // This column is non-nullable with a 0 default, so an insert that omits BIL_CzyWyslane
            // stores 0.
            di_column = new DBColumn();
            di_column._name = "BIL_CzyWyslane";
            di_column._type = DBTypes.BIT;
            di_column._is_nullable = false;
            di_column._default_value = "((0))";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "BIL_Timestamp";
            di_column._type = DBTypes.TIMESTAMP;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            // None of the four secondary indexes sets _is_unique, so they do not make BIL_Kod or
            // any other indexed column unique.
            DBIndex di_index;
            di_index = new DBIndex();
            di_index._name = "IX_BIL_CzyWydrukowany";
            di_index.AddField(1, "BIL_CzyWydrukowany", false, false);
            d_table.AddIndex(di_index);

            di_index = new DBIndex();
            di_index._name = "IX_BIL_DataWyjscia";
            di_index.AddField(1, "BIL_DataWyjscia", false, false);
            d_table.AddIndex(di_index);

            di_index = new DBIndex();
            di_index._name = "IX_BIL_DSLID";
            di_index.AddField(1, "BIL_DSLID", false, false);
            d_table.AddIndex(di_index);

            di_index = new DBIndex();
            di_index._name = "IX_BIL_Kod";
            di_index.AddField(1, "BIL_Kod", false, false);
            d_table.AddIndex(di_index);

            di_index = new DBIndex();
            di_index._name = "PK_BIL_Bilety";
            di_index._is_unique = true;
            di_index._is_primary_key = true;
            di_index._is_clustered = true;
            di_index._is_constraint = true;
            di_index.AddField(1, "BIL_ID", false, false);
            d_table.AddIndex(di_index);

            DBCheckConstraint di_check;
            DBForeignKey di_fk;
            di_fk = new DBForeignKey();

            // Neither key sets a referential action. BIL_BRSID and BIL_DSLID, when filled, must
            // match an existing BRS_ID and DSL_ID respectively.
            di_fk = new DBForeignKey();
            di_fk._name = "FK_BIL_Bilety_BRS_BramkiStrefy";
            di_fk._parent_column = "BIL_BRSID";
            di_fk._referenced_object = "BRS_BramkiStrefy";
            di_fk._referenced_column = "BRS_ID";
            d_table.AddForeignKey(di_fk);

            di_fk = new DBForeignKey();
            di_fk._name = "FK_BIL_Bilety_DSL_DokumentySprzedazyLinijki";
            di_fk._parent_column = "BIL_DSLID";
            di_fk._referenced_object = "DSL_DokumentySprzedazyLinijki";
            di_fk._referenced_column = "DSL_ID";
            d_table.AddForeignKey(di_fk);

            return d_table;
        }
    }
}
