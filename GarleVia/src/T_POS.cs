/*
 * Builds the POS_Posilki table as a DBTable and returns it. CreateTable adds nine columns, most
 * with friendly names and descriptions, and a clustered primary key on POS_ID, with no foreign
 * keys. RGZ_POSID in RGZ_RezerwacjeGoscieZywienie references POS_ID, so the two TINYINT types must
 * stay in step.
 */
namespace GarleVia
{
    public class T_POS
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "POS_Posilki";
            DBColumn c = new DBColumn();
            c = new DBColumn();
            c._name = "POS_ID";
            c._type = DBTypes.TINYINT;
            c._is_nullable = false;
            // POS_ID is TINYINT, so keys run from 0 to 255 and the table can hold at most 256
            // rows. It is flagged DBColumnPrefixes.HIDE.
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = "Indeks";
            c._description = "Identyfikator posiłku.";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "POS_Nr";
            c._type = DBTypes.TINYINT;
            c._is_nullable = false;
            c._friendly_name = "Numer";
            c._description = "Numer porządkowy posiłku.";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "POS_Skrot";
            c._type = DBTypes.NCHAR_10_;
            c._is_nullable = false;
            c._friendly_name = "Symbol";
            c._description = " Symbol - skrócona nazwa posiłku.";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "POS_Nazwa";
            c._type = DBTypes.NVARCHAR_50_;
            c._is_nullable = false;
            c._default_value = "('')";
            c._friendly_name = "Nazwa";
            c._description = " Pełna nazwa posiłku.";

            t.AddColumn(c);

            // Both BIT flags are non-null and have defaults. When an insert omits them,
            // POS_CzyDoWybraniaWHotelu starts at 1 and POS_CzyZablokowany starts at 0.
            c = new DBColumn();
            c._name = "POS_CzyDoWybraniaWHotelu";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((1))";
            c._friendly_name = "Czy do wybrania w hotelu ?";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "POS_CzyZablokowany";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((0))";
            c._friendly_name = "Czy zablokowany ?";

            t.AddColumn(c);

            // POS_GodzOd and POS_GodzDo hold whole hours and do not set _is_nullable. Their
            // descriptions make the end hour exclusive: GodzOd 13 with GodzDo 17 covers 13:00:00
            // through 16:59:59, a four-hour span.
            c = new DBColumn();
            c._name = "POS_GodzOd";
            c._type = DBTypes.TINYINT;
            c._friendly_name = "Godzina rozpoczęcia";
            c._description = "Numer godziny, w której zaczyna się wydawanie posilku (13 oznacza 13:00:00)";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "POS_GodzDo";
            c._type = DBTypes.TINYINT;
            c._friendly_name = "Godzina zakończenia";
            c._description = "Numer godziny, w której kończy się wydawanie posilku (17 oznacza 16:59:59)";

            t.AddColumn(c);
            c = new DBColumn();
            c._name = "POS_Timestamp";
            c._type = DBTypes.TIMESTAMP;
            c._is_nullable = false;

            t.AddColumn(c);

            DBIndex i = new DBIndex();
            i = new DBIndex();
            i._name = "PK_POS_Posilki";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "POS_ID", false, false);

            t.AddIndex(i);

            DBCheckConstraint ch = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();

            return t;
        }
    }
}
