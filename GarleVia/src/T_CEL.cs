using TortaDor;

namespace GarleVia
{
    public class T_CEL
    {
        /// <summary>
        /// Builds the price list lines. Each line gives the price of one article in one price list,
        /// with a time-of-day range, weekday flags, quantity and optional line type and age
        /// bracket.
        /// </summary>
        static public DBTable CreateTable()
        {
            DBTable q1 = new DBTable();
            q1._Name = "CEL_CennikiLinijki";


            DBColumn q3 = new DBColumn();
            q3 = new DBColumn();
            // Not an identity column; the key must come from the caller.
            q3._name = "CEL_ID";
            q3._type = DBTypes.BIGINT;
            q3._is_nullable = false;
            q3._column_prefix = DBColumnPrefixes.HIDE;
            q3._friendly_name = " Indeks";
            q3._description = "Identyfikator linijki cennika.";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CEL_CENID";
            q3._type = DBTypes.INT;
            q3._is_nullable = false;
            q3._friendly_name = "Cennik";
            q3._description = " Identyfikator cennika, do którego należy linijka ceny.";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CEL_ARTID";
            q3._type = DBTypes.INT;
            q3._is_nullable = false;
            q3._friendly_name = "Artykuł";
            q3._description = " Identyfikator artykułu, dla którego wprowadzana jest cena.";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // SMALLINT with defaults 0 and 1440, so a new line covers the range 0 to 1440 unless
            // narrowed. The check below only forbids equal start and end values. A start greater
            // than the end, e.g. 1320 to 360, is accepted.
            q3._name = "CEL_GodzinaOd";
            q3._type = DBTypes.SMALLINT;
            q3._is_nullable = false;
            q3._default_value = "((0))";
            q3._friendly_name = "Od godziny";
            q3._description = " Godzina, od której dana cenna dla danego artykułu obowiązuje.";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CEL_GodzinaDo";
            q3._type = DBTypes.SMALLINT;
            q3._is_nullable = false;
            q3._default_value = "((1440))";
            q3._friendly_name = "Do godziny";
            q3._description = " Godzina, do której dany cennik, dla danego artykułu obowiązuje.";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // All seven weekday flags default to 1, so a new line applies every day unless days
            // are cleared. All flags at 0 is not prevented.
            q3._name = "CEL_CzyPn";
            q3._type = DBTypes.BIT;
            q3._is_nullable = false;
            q3._default_value = "((1))";
            q3._friendly_name = "Poniedziałek";
            q3._description = "Czy cena ważna w poniedziałek?";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CEL_CzyWt";
            q3._type = DBTypes.BIT;
            q3._is_nullable = false;
            q3._default_value = "((1))";
            q3._friendly_name = "Wtorek";
            q3._description = "Czy cena ważna w wtorek?";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CEL_CzySr";
            q3._type = DBTypes.BIT;
            q3._is_nullable = false;
            q3._default_value = "((1))";
            q3._friendly_name = "Środa";
            q3._description = "Czy cena ważna w środę?";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CEL_CzyCz";
            q3._type = DBTypes.BIT;
            q3._is_nullable = false;
            q3._default_value = "((1))";
            q3._friendly_name = "Czwartek";
            q3._description = "Czy cena ważna w czwartek?";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CEL_CzyPt";
            q3._type = DBTypes.BIT;
            q3._is_nullable = false;
            q3._default_value = "((1))";
            q3._friendly_name = "Piątek";
            q3._description = "Czy cena ważna w piątek?";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CEL_CzySo";
            q3._type = DBTypes.BIT;
            q3._is_nullable = false;
            q3._default_value = "((1))";
            q3._friendly_name = "Sobota";
            q3._description = "Czy cena ważna w sobotę?";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CEL_CzyNd";
            q3._type = DBTypes.BIT;
            q3._is_nullable = false;
            q3._default_value = "((1))";
            q3._friendly_name = "Niedziela";
            q3._description = "Czy cena ważna w niedzielę?";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // DECIMAL(9,3), e.g. 0.5 or 1.000, so one article can have several price lines for
            // different quantities. The check below allows zero but not negative values.
            q3._name = "CEL_Zawartosc";
            q3._type = DBTypes.DECIMAL_9_3_;
            q3._is_nullable = false;
            q3._friendly_name = "Zawartość";
            q3._description = " Zawartość artykułu (w jednostkach sprzedaży), dla której ustalana jest cena.";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // DECIMAL(9,2) caps the price at 9999999.99. The check below allows a price of 0 and
            // rejects negatives.
            q3._name = "CEL_Cena";
            q3._type = DBTypes.DECIMAL_9_2_;
            q3._is_nullable = false;
            q3._friendly_name = "Cena sprzedaży";
            q3._description = " Cena sprzedaży artykułu wyznaczona, dla określonego czasu i/lub zawartości.";
            q1.AddColumn(q3);
            // Optional net price with no constraint, so the database does not check it against the
            // gross price.
            q3 = new DBColumn();
            q3._name = "CEL_CenaNetto";
            q3._type = DBTypes.DECIMAL_9_2_;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CEL_CTLID";
            q3._type = DBTypes.INT;
            q3._friendly_name = "Typ artykułu";
            q3._description = "Typ artykułu - jego cecha (np. wielkość pizzy) dla której ustalana jest cena. Wykorzystane wyłącznie w definiowaniu pizzy. ";
            q1.AddColumn(q3);
            // Optional age bracket. TINYINT must match KPW_ID for the foreign key below.
            q3 = new DBColumn();
            q3._name = "CEL_KPWID";
            q3._type = DBTypes.TINYINT;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "CEL_Timestamp";
            q3._type = DBTypes.TIMESTAMP;
            q3._is_nullable = false;
            q1.AddColumn(q3);


            DBIndex q4 = new DBIndex();
            q4 = new DBIndex();
            q4._name = "IX_CEL_ARTID";
            q4.AddField(1, "CEL_ARTID", false, false);
            q1.AddIndex(q4);
            q4 = new DBIndex();
            q4._name = "IX_CEL_CENID";
            q4.AddField(1, "CEL_CENID", false, false);
            q1.AddIndex(q4);
            q4 = new DBIndex();
            // Same leading columns as IX_CELKOMPLEX plus KPWID, so rows can be looked up by age
            // bracket as well. Neither index is unique, so duplicate lines for the same article
            // and quantity are allowed.
            q4._name = "IX_CEL_IndeksHotelowy";
            q4.AddField(1, "CEL_CENID", false, false);
            q4.AddField(2, "CEL_ARTID", false, false);
            q4.AddField(3, "CEL_Zawartosc", false, false);
            q4.AddField(4, "CEL_KPWID", false, false);
            q1.AddIndex(q4);
            q4 = new DBIndex();
            q4._name = "IX_CELKOMPLEX";
            q4.AddField(1, "CEL_CENID", false, false);
            q4.AddField(2, "CEL_ARTID", false, false);
            q4.AddField(3, "CEL_Zawartosc", false, false);
            q1.AddIndex(q4);
            q4 = new DBIndex();
            q4._name = "PK_CEL_CennikiLinijki";
            q4._is_unique = true;
            q4._is_primary_key = true;
            q4._is_clustered = true;
            q4._is_constraint = true;
            q4.AddField(1, "CEL_ID", false, false);
            q1.AddIndex(q4);


            DBCheckConstraint q6 = new DBCheckConstraint();
            q6 = new DBCheckConstraint();
            // Rejects negative prices; a free item with price 0 passes.
            q6._name = "CK_CEL_CenaWiekszaRownaZeru";
            q6._text = "([CEL_Cena]>=(0))";
            q1.AddCheckConstraint(q6);
            q6 = new DBCheckConstraint();
            // Despite its name, this constraint forbids a range whose start equals its end, e.g.
            // 600 to 600. Its text mixes the case of the column names, which works only while the
            // database collation ignores case in identifiers.
            q6._name = "CK_CEL_GodzinyKoncaIPoczatkuSaJednakowe";
            q6._text = "([CEL_GodzinaOd]<>[Cel_GodzinaDo])";
            q1.AddCheckConstraint(q6);
            q6 = new DBCheckConstraint();
            q6._name = "CK_CEL_ZawartoscWiekszaRownaZeru";
            q6._text = "([CEL_Zawartosc]>=(0))";
            q1.AddCheckConstraint(q6);


            DBForeignKey q7 = new DBForeignKey();
            q7 = new DBForeignKey();
            q7._name = "FK_CD_CEL_CennikiLinijki_ART_Artykuly";
            q7._parent_column = "CEL_ARTID";
            q7._referenced_object = "ART_Artykuly";
            q7._referenced_column = "ART_ID";
            q1.AddForeignKey(q7);
            q7 = new DBForeignKey();
            q7._name = "FK_CD_CEL_CennikiLinijki_CEN_Cenniki";
            q7._parent_column = "CEL_CENID";
            q7._referenced_object = "CEN_Cenniki";
            q7._referenced_column = "CEN_ID";
            q1.AddForeignKey(q7);
            // CTLID and KPWID are nullable, so lines without a type or age bracket skip these two
            // checks.
            q7 = new DBForeignKey();
            q7._name = "FK_CD_CEL_CennikiLinijki_CTL_CennikiTypyLinijek";
            q7._parent_column = "CEL_CTLID";
            q7._referenced_object = "CTL_CennikiTypyLinijek";
            q7._referenced_column = "CTL_ID";
            q1.AddForeignKey(q7);
            q7 = new DBForeignKey();
            q7._name = "FK_CEL_CennikiLinijki_KPW_KontrahenciPrzedzialyWiekowe";
            q7._parent_column = "CEL_KPWID";
            q7._referenced_object = "KPW_KontrahenciPrzedzialyWiekowe";
            q7._referenced_column = "KPW_ID";
            q1.AddForeignKey(q7);



            return q1;


        }


    }
}
