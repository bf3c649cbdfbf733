/*
 * Creates a DBTable description for TID_TabeleID keyed by table name, with no check constraints or
 * foreign keys added.
 */
namespace GarleVia
{
    public class T_TID
    {
        public static DBTable CreateTable()
        {
            DBTable Tabela = new DBTable();
            Tabela._Name = "TID_TabeleID";

DBColumn K = new DBColumn();
K = new DBColumn();
K._name = "TID_NazwaTabeli";
K._type = DBTypes.VARCHAR_100_;
K._is_nullable = false;
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TID_OstatnieID";
K._type = DBTypes.BIGINT;
K._is_nullable = false;
Tabela.AddColumn(K);
DBIndex I = new DBIndex();
I = new DBIndex();
I._name = "PK_TID_TabeleID";
I._is_unique = true;
I._is_primary_key = true;
I._is_clustered = true;
I._is_constraint = true;
// A fill factor of 50 leaves about half of each index leaf page free when the index is built or
// rebuilt.
I._index_fill_factor = 50;
I.AddField(1,"TID_NazwaTabeli",false,false);
Tabela.AddIndex(I);
DBCheckConstraint C = new DBCheckConstraint();
DBForeignKey F = new DBForeignKey();

            return Tabela;
        }
    }
}
