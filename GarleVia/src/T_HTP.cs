/*
 * Builds the in-memory description of HTP_HistoriaTestowPromocji: one non-nullable BIGINT key
 * column, HTP_ID, with a clustered primary-key constraint on it, returned as a new DBTable.
 */
namespace GarleVia
{
    /// <summary>
    /// Describes the HTP_HistoriaTestowPromocji table. Only its key is known: the branch-sync trigger of
    /// 030 (AutoTrigger_HTP_HistoriaTestowPromocji_Insert_Komunikacja) matches HTP_ID with KMR_TabelaID,
    /// a bigint.
    /// </summary>
    public class T_HTP
    {
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "HTP_HistoriaTestowPromocji";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = @"HTP_ID";
            col._type = DBTypes.BIGINT;
            // A primary-key column in SQL Server cannot hold null, so this flag has to stay false.
            col._is_nullable = false;
            Table.AddColumn(col);
            DBIndex idx = new DBIndex();
            idx = new DBIndex();
            idx._name = @"PK_HTP_HistoriaTestowPromocji";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            // The key has a single field, HTP_ID, at position 1, so uniqueness rests on that value
            // alone.
            idx.AddField(1, @"HTP_ID", false, false);
            Table.AddIndex(idx);
            DBCheckConstraint constr = new DBCheckConstraint();
            DBForeignKey fKey = new DBForeignKey();
            return Table;
        }
    }
}
