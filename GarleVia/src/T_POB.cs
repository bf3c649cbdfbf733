/*
 * Builds the POB_PoleceniaBonownikow table as a DBTable and returns it. CreateTable adds eight
 * columns, a plain index on POB_Odpowiedz and a clustered primary key on POB_ID. It adds no
 * foreign keys, so POB_STAID and POB_DSRID have no declared link in this definition.
 */
namespace GarleVia
{
    public class T_POB
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "POB_PoleceniaBonownikow";
            DBColumn c = new DBColumn();
            c = new DBColumn();
            c._name = "POB_ID";
            c._type = DBTypes.INT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "POB_STAID";
            c._type = DBTypes.INT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "POB_DSRID";
            c._type = DBTypes.BIGINT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "POB_Polecenie";
            c._type = DBTypes.TINYINT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "POB_Dane";
            c._type = DBTypes.VARCHAR_2000_;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            // POB_Odpowiedz, unlike POB_Dane, does not set _is_nullable, so it takes whatever
            // DBColumn defaults to. The index IX_POB_ODpowiedz below names this column by the same
            // string, so a rename must change both.
            c._name = "POB_Odpowiedz";
            c._type = DBTypes.VARCHAR_2000_;

            t.AddColumn(c);

           c = new DBColumn();
            c._name = "POB_CzyZakonczone";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            // An insert that omits POB_CzyZakonczone gets 0 from this default expression. The
            // column is non-null, so without the default such an insert would be rejected.
            c._default_value = "((0))";

            t.AddColumn(c);
            c = new DBColumn();
            // The column name is spelled POB_Timstamp. Any query or index that refers to it must
            // use this exact spelling.
            c._name = "POB_Timstamp";
            c._type = DBTypes.TIMESTAMP;

            t.AddColumn(c);

            DBIndex i = new DBIndex();
            i = new DBIndex();
            i._name = "IX_POB_ODpowiedz";
            i.AddField(1, "POB_Odpowiedz", false, false);

            t.AddIndex(i);


            i = new DBIndex();
            i._name = "PK_POB_PoleceniaBonownikow";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "POB_ID", false, false);

            t.AddIndex(i);

            DBCheckConstraint ch = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();

            return t;
        }
    }
}
