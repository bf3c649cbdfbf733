/*
 * Builds a DBTable that describes the CEL_CennikiLinijki table. Each row is one price-list line:
 * it ties an article (CEL_ARTID) to a price list (CEL_CENID) and sets a sale price for a given
 * content amount, a window between CEL_GodzinaOd and CEL_GodzinaDo, and one flag for each weekday.
 * CreateTable fills the table in a fixed sequence of columns, then indexes, then check
 * constraints, then foreign keys, and returns it. Index fields, check texts and foreign keys all
 * refer to columns by the same name strings used in the column section, so renaming a column means
 * editing every one of those places.
 */
using TortaDor;

namespace GarleVia
{
    public class T_CEL
    {
        /// <summary>
        /// Takes no input and builds a new DBTable from constants on each call, so every call
        /// returns its own object with the same definition.
        /// </summary>
        static public DBTable CreateTable()
        {
            DBTable table = new DBTable();
            // Column names carry the CEL_ prefix of this table name. Foreign keys refer to other
            // tables by their full names, such as ART_Artykuly.
            table._Name = "CEL_CennikiLinijki";


            DBColumn column = new DBColumn();
            column = new DBColumn();
            // CEL_ID is the only field of the clustered primary key PK_CEL_CennikiLinijki. Unlike
            // KML_ID in T_KML, it is not flagged with _is_identity, so this definition does not
            // mark its values as generated by the database.
            column._name = "CEL_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = " Indeks";
            column._description = "Identyfikator linijki cennika.";
            table.AddColumn(column);
            column = new DBColumn();
            // CEL_CENID is the target of the foreign key to CEN_Cenniki.CEN_ID. It is the first
            // field of IX_CEL_CENID, IX_CEL_IndeksHotelowy and IX_CELKOMPLEX.
            column._name = "CEL_CENID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Cennik";
            column._description = " Identyfikator cennika, do którego należy linijka ceny.";
            table.AddColumn(column);
            column = new DBColumn();
            // CEL_ARTID references ART_Artykuly.ART_ID. It has its own index, IX_CEL_ARTID, and is
            // the second field of both composite indexes.
            column._name = "CEL_ARTID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Artykuł";
            column._description = " Identyfikator artykułu, dla którego wprowadzana jest cena.";
            table.AddColumn(column);
            column = new DBColumn();
            // GodzinaOd defaults to 0 and GodzinaDo defaults to 1440, so a row that omits both
            // gets a 0 to 1440 window. CK_CEL_GodzinyKoncaIPoczatkuSaJednakowe accepts that window
            // because the two values differ. Only equality is rejected, so Od 1200 with Do 300
            // also passes.
            column._name = "CEL_GodzinaOd";
            column._type = DBTypes.SMALLINT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Od godziny";
            column._description = " Godzina, od której dana cenna dla danego artykułu obowiązuje.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CEL_GodzinaDo";
            column._type = DBTypes.SMALLINT;
            column._is_nullable = false;
            column._default_value = "((1440))";
            column._friendly_name = "Do godziny";
            column._description = " Godzina, do której dany cennik, dla danego artykułu obowiązuje.";
            table.AddColumn(column);
            column = new DBColumn();
            // All seven weekday BIT flags, CzyPn through CzyNd, default to 1. A row that omits
            // them is therefore valid on every day, and setting one flag to 0 excludes only that
            // day.
            column._name = "CEL_CzyPn";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Poniedziałek";
            column._description = "Czy cena ważna w poniedziałek?";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CEL_CzyWt";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Wtorek";
            column._description = "Czy cena ważna w wtorek?";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CEL_CzySr";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Środa";
            column._description = "Czy cena ważna w środę?";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CEL_CzyCz";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czwartek";
            column._description = "Czy cena ważna w czwartek?";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CEL_CzyPt";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Piątek";
            column._description = "Czy cena ważna w piątek?";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CEL_CzySo";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Sobota";
            column._description = "Czy cena ważna w sobotę?";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CEL_CzyNd";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Niedziela";
            column._description = "Czy cena ważna w niedzielę?";
            table.AddColumn(column);
            column = new DBColumn();
            // CEL_Zawartosc is required and must be at least 0 under
            // CK_CEL_ZawartoscWiekszaRownaZeru, so 0 itself is accepted. It is the third field of
            // both composite indexes.
            column._name = "CEL_Zawartosc";
            column._type = DBTypes.DECIMAL_9_3_;
            column._is_nullable = false;
            column._friendly_name = "Zawartość";
            column._description = " Zawartość artykułu (w jednostkach sprzedaży), dla której ustalana jest cena.";
            table.AddColumn(column);
            column = new DBColumn();
            // CEL_Cena is required, and CK_CEL_CenaWiekszaRownaZeru requires it to be at least 0,
            // so a price of 0.00 is allowed and -0.01 is rejected.
            column._name = "CEL_Cena";
            column._type = DBTypes.DECIMAL_9_2_;
            column._is_nullable = false;
            column._friendly_name = "Cena sprzedaży";
            column._description = " Cena sprzedaży artykułu wyznaczona, dla określonego czasu i/lub zawartości.";
            table.AddColumn(column);
            column = new DBColumn();
            // CEL_CenaNetto sets no nullability, default, friendly name or description, so each of
            // these is whatever a new DBColumn holds. No check constraint covers it.
            column._name = "CEL_CenaNetto";
            column._type = DBTypes.DECIMAL_9_2_;
            table.AddColumn(column);
            column = new DBColumn();
            // CEL_CTLID references CTL_CennikiTypyLinijek.CTL_ID and leaves nullability to the
            // DBColumn default. Its description limits its use to pizza definitions.
            column._name = "CEL_CTLID";
            column._type = DBTypes.INT;
            column._friendly_name = "Typ artykułu";
            column._description = "Typ artykułu - jego cecha (np. wielkość pizzy) dla której ustalana jest cena. Wykorzystane wyłącznie w definiowaniu pizzy. ";
            table.AddColumn(column);
            column = new DBColumn();
            // CEL_KPWID references KPW_KontrahenciPrzedzialyWiekowe.KPW_ID. It is the fourth field
            // of IX_CEL_IndeksHotelowy, and it is the only field that differs between that index
            // and IX_CELKOMPLEX.
            column._name = "CEL_KPWID";
            column._type = DBTypes.TINYINT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "CEL_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);


            // Of the indexes added here, only the primary key is unique. So no index here prevents
            // two lines with the same CENID, ARTID and Zawartosc.
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_CEL_ARTID";
            index.AddField(1, "CEL_ARTID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_CEL_CENID";
            index.AddField(1, "CEL_CENID", false, false);
            table.AddIndex(index);
            // Fields are added at positions 1 to 4 in the order CENID, ARTID, Zawartosc, KPWID.
            // IX_CELKOMPLEX repeats the first three in the same order.
            index = new DBIndex();
            index._name = "IX_CEL_IndeksHotelowy";
            index.AddField(1, "CEL_CENID", false, false);
            index.AddField(2, "CEL_ARTID", false, false);
            index.AddField(3, "CEL_Zawartosc", false, false);
            index.AddField(4, "CEL_KPWID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_CELKOMPLEX";
            index.AddField(1, "CEL_CENID", false, false);
            index.AddField(2, "CEL_ARTID", false, false);
            index.AddField(3, "CEL_Zawartosc", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            // The primary key index carries all four flags: unique, primary key, clustered and
            // constraint. CEL_ID is its only field.
            index._name = "PK_CEL_CennikiLinijki";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "CEL_ID", false, false);
            table.AddIndex(index);


            // Each check constraint's _text is a SQL condition string that names columns in square
            // brackets.
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
            checkConstraint = new DBCheckConstraint();
            checkConstraint._name = "CK_CEL_CenaWiekszaRownaZeru";
            checkConstraint._text = "([CEL_Cena]>=(0))";
            table.AddCheckConstraint(checkConstraint);
            checkConstraint = new DBCheckConstraint();
            // Example: Od 480 with Do 480 is rejected. Od 480 with Do 481 passes.
            checkConstraint._name = "CK_CEL_GodzinyKoncaIPoczatkuSaJednakowe";
            checkConstraint._text = "([CEL_GodzinaOd]<>[Cel_GodzinaDo])";
            table.AddCheckConstraint(checkConstraint);
            checkConstraint = new DBCheckConstraint();
            checkConstraint._name = "CK_CEL_ZawartoscWiekszaRownaZeru";
            checkConstraint._text = "([CEL_Zawartosc]>=(0))";
            table.AddCheckConstraint(checkConstraint);


            // There is one foreign key for each reference column: CENID, ARTID, CTLID and KPWID.
            // Each links to the ID column of its parent table.
            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_CEL_CennikiLinijki_ART_Artykuly";
            foreignKey._parent_column = "CEL_ARTID";
            foreignKey._referenced_object = "ART_Artykuly";
            foreignKey._referenced_column = "ART_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_CEL_CennikiLinijki_CEN_Cenniki";
            foreignKey._parent_column = "CEL_CENID";
            foreignKey._referenced_object = "CEN_Cenniki";
            foreignKey._referenced_column = "CEN_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_CEL_CennikiLinijki_CTL_CennikiTypyLinijek";
            foreignKey._parent_column = "CEL_CTLID";
            foreignKey._referenced_object = "CTL_CennikiTypyLinijek";
            foreignKey._referenced_column = "CTL_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CEL_CennikiLinijki_KPW_KontrahenciPrzedzialyWiekowe";
            foreignKey._parent_column = "CEL_KPWID";
            foreignKey._referenced_object = "KPW_KontrahenciPrzedzialyWiekowe";
            foreignKey._referenced_column = "KPW_ID";
            table.AddForeignKey(foreignKey);



            // The table is returned after all four sections have been added.
            return table;


        }


    }
}
