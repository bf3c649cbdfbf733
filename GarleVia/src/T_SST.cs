/*
 * Builds SST_StanowiskaSprzedazyTypy and returns it: a two-column lookup table with a TINYINT key
 * and a non-null NVARCHAR_50_ name. It has a clustered primary key on SST_ID, no other index and
 * no foreign keys.
 */
namespace GarleVia
{
    public class T_SST
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "SST_StanowiskaSprzedazyTypy";
            DBColumn c = new DBColumn();
            c = new DBColumn();
            c._name = "SST_ID";
            // As a TINYINT key, SST_ID limits the table to values 0 to 255.
            c._type = DBTypes.TINYINT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SST_Nazwa";
            c._type = DBTypes.NVARCHAR_50_;
            c._is_nullable = false;

            t.AddColumn(c);

            DBIndex i = new DBIndex();
            i = new DBIndex();
            i._name = "PK_SST_StanowiskaSprzedazyTypy";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "SST_ID", false, false);

            t.AddIndex(i);

            DBCheckConstraint ch = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();

            return t;
        }
    }
}
