/*
 * Builds RPA_RozliczenieProdukcjiAsygnaty and returns it. Each row belongs to one
 * RPL_RozliczenieProdukcjiLinijki row and names one ART_Artykuly row with a quantity, unit, cost
 * and two flags. CreateTable adds nine non-null columns, an index on RPA_RPLID and a clustered
 * primary key on RPA_ID. It then adds two foreign keys, one to each parent table.
 */
namespace GarleVia
{
    public class T_RPA
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "RPA_RozliczenieProdukcjiAsygnaty";
            DBColumn c = new DBColumn();
            c = new DBColumn();
            c._name = "RPA_ID";
            c._type = DBTypes.BIGINT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "RPA_RPLID";
            c._type = DBTypes.BIGINT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "RPA_ARTID";
            c._type = DBTypes.INT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "RPA_Ilosc";
            c._type = DBTypes.DECIMAL_9_3_;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            // RPA_JMZ is a fixed-length NCHAR_3_. Shorter values are padded with spaces to three
            // characters, and comparisons in code have to allow for that padding.
            c._name = "RPA_JMZ";
            c._type = DBTypes.NCHAR_3_;
            c._is_nullable = false;

            t.AddColumn(c);

            // DECIMAL_9_2_ holds values up to 9999999.99. The cost keeps two decimals while
            // RPA_Ilosc keeps three, so the two are stored at different scales.
            c = new DBColumn();
            c._name = "RPA_Koszt";
            c._type = DBTypes.DECIMAL_9_2_;
            c._is_nullable = false;

            t.AddColumn(c);

            // These two BIT flags are non-null and have no default. Every insert must supply
            // RPA_CzyNa1Porcje and RPA_CzyWyslane explicitly, unlike the RGZ flags, which default
            // to 0.
            c = new DBColumn();
            c._name = "RPA_CzyNa1Porcje";
            c._type = DBTypes.BIT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "RPA_CzyWyslane";
            c._type = DBTypes.BIT;
            c._is_nullable = false;

            t.AddColumn(c);
            c = new DBColumn();
            c._name = "RPA_Timestamp";
            c._type = DBTypes.TIMESTAMP;
            c._is_nullable = false;

            t.AddColumn(c);

            DBIndex i = new DBIndex();
            i = new DBIndex();
            i._name = "IX_RPA_RPLID";
            i.AddField(1, "RPA_RPLID", false, false);

            t.AddIndex(i);


            i = new DBIndex();
            i._name = "PK_RPA_RozliczenieProdukcjiAsygnaty";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "RPA_ID", false, false);

            t.AddIndex(i);

            DBCheckConstraint ch = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            fk._name = "FK_RPA_RozliczenieProdukcjiAsygnaty_ART_Artykuly";
            fk._parent_column = "RPA_ARTID";
            fk._referenced_object = "ART_Artykuly";
            fk._referenced_column = "ART_ID";
            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_RPA_RozliczenieProdukcjiAsygnaty_RPL_RozliczenieProdukcjiLinijki";
            fk._parent_column = "RPA_RPLID";
            fk._referenced_object = "RPL_RozliczenieProdukcjiLinijki";
            fk._referenced_column = "RPL_ID";
            t.AddForeignKey(fk);

            return t;
        }
    }
}
