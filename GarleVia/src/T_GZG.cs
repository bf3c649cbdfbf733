/*
 * Builds a fresh in-memory description of GZG_GrupyZapasuGrupyTowarow on each call. It holds one
 * non-nullable BIGINT key column and a clustered primary-key constraint on that column, and it
 * returns the result as a DBTable.
 */
namespace GarleVia
{
    /// <summary>
    /// Describes the GZG_GrupyZapasuGrupyTowarow table. Only its key is known: the branch-sync triggers
    /// of 030 (AutoTrigger_GZG_GrupyZapasuGrupyTowarow_Insert/Update_Komunikacja) match GZG_ID with
    /// KMR_TabelaID, a bigint.
    /// </summary>
    public class T_GZG
    {
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "GZG_GrupyZapasuGrupyTowarow";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = @"GZG_ID";
            col._type = DBTypes.BIGINT;
            // The column must stay non-nullable, because SQL Server does not allow null in a
            // primary-key column.
            col._is_nullable = false;
            Table.AddColumn(col);
            DBIndex idx = new DBIndex();
            idx = new DBIndex();
            idx._name = @"PK_GZG_GrupyZapasuGrupyTowarow";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, @"GZG_ID", false, false);
            Table.AddIndex(idx);
            DBCheckConstraint constr = new DBCheckConstraint();
            DBForeignKey fKey = new DBForeignKey();
            // Each call builds a new DBTable, so callers never share or mutate one instance.
            return Table;
        }
    }
}
