/*
 * Builds RXZ_RopXZab and returns it. Each row pairs an ROP_RodzajePobytu row with a ZAB_Zabiegi
 * row and a quantity. CreateTable adds an INT key, two INT reference columns, a decimal quantity
 * and a timestamp, all non-null. It then adds a clustered primary key on RXZ_ID and one foreign
 * key per reference column.
 */
namespace GarleVia
{
    public class T_RXZ
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "RXZ_RopXZab";
            DBColumn c = new DBColumn();
            c = new DBColumn();
            c._name = "RXZ_ID";
            c._type = DBTypes.INT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "RXZ_ROPID";
            c._type = DBTypes.INT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "RXZ_ZABID";
            c._type = DBTypes.INT;
            c._is_nullable = false;

            t.AddColumn(c);

            // RXZ_Ilosc defaults to 1, so a pairing inserted without a quantity counts once.
            // DECIMAL_9_3_ still allows fractional values such as 0.500.
            c = new DBColumn();
            c._name = "RXZ_Ilosc";
            c._type = DBTypes.DECIMAL_9_3_;
            c._is_nullable = false;
            c._default_value = "((1))";

            t.AddColumn(c);
            c = new DBColumn();
            c._name = "RXZ_Timestamp";
            c._type = DBTypes.TIMESTAMP;
            c._is_nullable = false;

            t.AddColumn(c);

            DBIndex i = new DBIndex();
            i = new DBIndex();
            i._name = "PK_RXZ_RopXZab";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "RXZ_ID", false, false);

            t.AddIndex(i);

            DBCheckConstraint ch = new DBCheckConstraint();

            // No index makes RXZ_ROPID and RXZ_ZABID unique together. The same pair can therefore
            // occur in several rows, each with its own quantity.
            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            fk._name = "FK_RXZ_RopXZab_ROP_RodzajePobytu";
            fk._parent_column = "RXZ_ROPID";
            fk._referenced_object = "ROP_RodzajePobytu";
            fk._referenced_column = "ROP_ID";
            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_RXZ_RopXZab_ZAB_Zabiegi";
            fk._parent_column = "RXZ_ZABID";
            fk._referenced_object = "ZAB_Zabiegi";
            fk._referenced_column = "ZAB_ID";
            t.AddForeignKey(fk);

            return t;
        }
    }
}
