
/*
 * Returns a DBTable in which each row links one TKL line to one DSL line and carries two flags for
 * that link. Columns are added first, then the clustered primary key, then one foreign key for
 * each side.
 */
namespace GarleVia
{
    /// <summary>
    /// Builds the link table between holiday camp stay lines (TKL) and sales document lines (DSL).
    /// </summary>
    public class T_TXD
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "TXD_TklXDsl";

            { //TXD_ID
                DBColumn column = new DBColumn();
                column._name = "TXD_ID";
                column._type = DBTypes.BIGINT;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //TXD_TKLID
                DBColumn column = new DBColumn();
                column._name = "TXD_TKLID";
                // The link columns are BIGINT, and SQL Server creates a foreign key only when the
                // referenced key has the same type, so TKL_ID and DSL_ID must be BIGINT too.
                column._type = DBTypes.BIGINT;
                // Both link columns are NOT NULL, so a row cannot exist with only one side filled
                // in.
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //TXD_DSLID
                DBColumn column = new DBColumn();
                column._name = "TXD_DSLID";
                column._type = DBTypes.BIGINT;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //TXD_CzyZaliczka
                DBColumn column = new DBColumn();
                column._name = "TXD_CzyZaliczka";
                column._type = DBTypes.BIT;
                // This flag and TXD_CzyWyslane below have no default, so every insert must set
                // both or it fails.
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //TXD_CzyWyslane
                DBColumn column = new DBColumn();
                column._name = "TXD_CzyWyslane";
                column._type = DBTypes.BIT;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //TXD_Timestamp
                DBColumn column = new DBColumn();
                column._name = "TXD_Timestamp";
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //PK_TXD_TklXDsl
                DBIndex index = new DBIndex();
                index._name = "PK_TXD_TklXDsl";
                index._is_unique = true;
                index._is_primary_key = true;
                index._is_clustered = true;
                index._is_constraint = true;
                // Only TXD_ID is unique. The TKL and DSL pair is not, so the same two lines may be
                // linked by more than one row.
                index.AddField(1, "TXD_ID");
                table.AddIndex(index);
            }

            { //FK_TXD_TklXDsl_DSL_DokumentySprzedazyLinijki
                DBForeignKey key = new DBForeignKey();
                key._name = "FK_TXD_TklXDsl_DSL_DokumentySprzedazyLinijki";
                key._parent_column = "TXD_DSLID";
                key._referenced_object = "DSL_DokumentySprzedazyLinijki";
                key._referenced_column = "DSL_ID";
                table.AddForeignKey(key);
            }

            { //FK_TXD_TklXDsl_TKL_TurnusyKolonijneLinijki
                DBForeignKey key = new DBForeignKey();
                key._name = "FK_TXD_TklXDsl_TKL_TurnusyKolonijneLinijki";
                key._parent_column = "TXD_TKLID";
                key._referenced_object = "TKL_TurnusyKolonijneLinijki";
                key._referenced_column = "TKL_ID";
                table.AddForeignKey(key);
            }

            return table;
        }
    }
}
