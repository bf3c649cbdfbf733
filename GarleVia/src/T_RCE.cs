/*
 * Builds the RCE_RodzajeCzytnikowEAN table and returns it. It has a non-null INT RCE_ID, a
 * non-null NVARCHAR_50_ RCE_Nazwa and a clustered primary key on RCE_ID, with no other indexes and
 * no foreign keys.
 */
namespace GarleVia
{
    public class T_RCE
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "RCE_RodzajeCzytnikowEAN";
            DBColumn c = new DBColumn();
            c = new DBColumn();
            c._name = "RCE_ID";
            c._type = DBTypes.INT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "RCE_Nazwa";
            c._type = DBTypes.NVARCHAR_50_;
            c._is_nullable = false;

            t.AddColumn(c);

            DBIndex i = new DBIndex();
            i = new DBIndex();
            // The key name is a literal string, not derived from _Name. Code that drops or
            // rebuilds this key must use this exact name.
            i._name = "PK_RCE_RodzajCzytnikowEAN";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "RCE_ID", false, false);

            t.AddIndex(i);

            DBCheckConstraint ch = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();

            return t;
        }
    }
}
