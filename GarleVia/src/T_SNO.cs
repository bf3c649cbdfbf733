/*
 * Builds SNO_SpisyZNaturyOdczyty and returns it. Each row belongs to one SNL_SpisyZNaturyLinijki
 * row through SNO_SNLID and holds SNO_Kod, SNO_Waga, SNO_Opis, SNO_Ilosc, SNO_Zawartosc and
 * SNO_DataOdczytu. CreateTable adds nine non-null columns, an index on SNO_SNLID and a clustered
 * primary key on SNO_ID. It then adds one foreign key to the parent table.
 */
namespace GarleVia
{
    public class T_SNO
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "SNO_SpisyZNaturyOdczyty";
            DBColumn c = new DBColumn();
            c = new DBColumn();
            c._name = "SNO_ID";
            c._type = DBTypes.BIGINT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SNO_SNLID";
            c._type = DBTypes.BIGINT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SNO_Kod";
            c._type = DBTypes.NVARCHAR_50_;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            // The numeric columns use three scales. SNO_Waga keeps four decimals, up to
            // 99999.9999. SNO_Ilosc keeps nine decimals, up to 9999999999.999999999. SNO_Zawartosc
            // keeps three decimals, up to 999999.999. Copying a value between them can lose
            // digits.
            c._name = "SNO_Waga";
            c._type = DBTypes.DECIMAL_9_4_;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SNO_Opis";
            c._type = DBTypes.NVARCHAR_50_;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SNO_Ilosc";
            c._type = DBTypes.DECIMAL_19_9_;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SNO_Zawartosc";
            c._type = DBTypes.DECIMAL_9_3_;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            // SMALLDATETIME stores time only to the minute. Two readings taken in the same minute
            // cannot be ordered by this column.
            c._name = "SNO_DataOdczytu";
            c._type = DBTypes.SMALLDATETIME;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SNO_Timestamp";
            c._type = DBTypes.TIMESTAMP;
            c._is_nullable = false;

            t.AddColumn(c);

            DBIndex i = new DBIndex();
            i = new DBIndex();
            // SNO_SNLID is the only reference column, and this index gives it its own index
            // alongside the foreign key below.
            i._name = "IX_SNO_SNLID";
            i.AddField(1, "SNO_SNLID", false, false);

            t.AddIndex(i);


            i = new DBIndex();
            i._name = "PK_SNO_SpisyZNaturyOdczyty";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "SNO_ID", false, false);

            t.AddIndex(i);

            DBCheckConstraint ch = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            fk._name = "FK_SNO_SpisyZNaturyOdczyty_SNL_SpisyZNaturyLinijki";
            fk._parent_column = "SNO_SNLID";
            fk._referenced_object = "SNL_SpisyZNaturyLinijki";
            fk._referenced_column = "SNL_ID";
            t.AddForeignKey(fk);

            return t;
        }
    }
}
