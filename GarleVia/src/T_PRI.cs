/*
 * Describes PRI_PromocjeIlosciowe, the quantity promotions, as a DBTable whose columns split into
 * a requirement side and a reward side. PRI_ARTID, PRI_KATID, PRI_Zawartosc and PRI_CTLID say
 * which sold items count toward PRI_Ilosc. The four ...Nagrody columns say which item on the bill
 * may receive the promotion, and PRI_Cena carries the promotional price or its multiplier. Eight
 * foreign keys tie the ID columns to PRN_PromocjeNaglowki, PRT_PromocjeTypy, and to ART_Artykuly,
 * KAT_Kategorie and CTL_CennikiTypyLinijek once per side. Every column except the timestamp
 * carries a friendly name and a description.
 */
namespace GarleVia
{
    public class T_PRI
    {
        public static DBTable CreateTable()
        {
            var table = new DBTable();
            table._Name = "PRI_PromocjeIlosciowe";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "PRI_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            // PRI_ID is one of four HIDE columns here, together with PRI_PRGID, PRI_DataOd and
            // PRI_DataDo.
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Indeks";
            column._description = "Indeks tabeli promocje ilościowe";
            table.AddColumn(column);
            column = new DBColumn();
            // Its description calls PRI_Nr an ordinal that also serves as priority. No unique
            // index covers it, so two promotions may share a number as far as this description
            // goes.
            column._name = "PRI_Nr";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Nr";
            column._description = "Numer porządkowy promocji (priorytet)";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PRI_Skrot";
            // NCHAR_10_ is fixed length, so a shorter symbol is stored padded with trailing spaces
            // to ten characters.
            column._type = DBTypes.NCHAR_10_;
            column._is_nullable = false;
            column._friendly_name = "Symbol";
            column._description = "Symbol promocji ilościowej";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PRI_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            column._description = "Nazwa promocji ilościowej";
            table.AddColumn(column);
            column = new DBColumn();
            // PRI_PRNID, when filled, must match a PRN_ID in PRN_PromocjeNaglowki through the
            // first foreign key below.
            column._name = "PRI_PRNID";
            column._type = DBTypes.INT;
            column._friendly_name = "Promocja";
            column._description = "Ta definicja operacji ilościowej jest powiązana z promocją";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PRI_PRTID";
            // PRI_PRTID is a TINYINT and references PRT_PromocjeTypy.PRT_ID.
            column._type = DBTypes.TINYINT;
            column._friendly_name = "Typ";
            column._description = "Typ promocji";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PRI_Ilosc";
            // DECIMAL_9_0_ has no fractional digits, so the required quantity is a whole number of
            // up to nine digits. For example, 3 means three units of the required article or
            // category must be sold.
            column._type = DBTypes.DECIMAL_9_0_;
            column._is_nullable = false;
            column._friendly_name = "Ilość";
            column._description = "Ilość sprzedanego artykułu, która jest wymagana dla uzyskania promocji";
            table.AddColumn(column);
            column = new DBColumn();
            // The four requirement columns from here on do not set _is_nullable to false, so this
            // description forces none of them in particular to be filled.
            column._name = "PRI_ARTID";
            column._type = DBTypes.INT;
            column._friendly_name = "Artykuł";
            column._description = "Artykuł którego promocja dotyczy (wymaganie)";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PRI_KATID";
            column._type = DBTypes.INT;
            column._friendly_name = "Kategoria";
            column._description = "Kategoria artykułów których promocja dotyczy (wymagane)";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PRI_Zawartosc";
            // DECIMAL_9_3_ keeps three decimals, so a content of 0.5 is held as 0.500, and the
            // largest value is 999999.999. The reward-side content uses the same type.
            column._type = DBTypes.DECIMAL_9_3_;
            column._friendly_name = "Zawartość";
            column._description = "Zawartość artykułu którego dotyczy promocja (wymaganie)";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PRI_CTLID";
            column._type = DBTypes.INT;
            column._friendly_name = "Rozmiar";
            column._description = "Rozmiar dla którego promocja obowiązuje (wymaganie)";
            table.AddColumn(column);
            column = new DBColumn();
            // Reward side, per the descriptions. With PRI_Ilosc 2, a required category and a
            // reward category, a bill holding two required items plus one item from the reward
            // category makes that item subject to this promotion.
            column._name = "PRI_ARTIDNagrody";
            column._type = DBTypes.INT;
            column._friendly_name = "Artykuł nagród";
            column._description = "Jeśli rachunek zawiera wymagane artykuły w odpowiedniej ilości i zawiera artykuł z kategorii nagrody, to taki artykuł ulegnie danej promocji (dla promocji związanych z nagrodą)";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PRI_KATIDNagrody";
            column._type = DBTypes.INT;
            column._friendly_name = "Kategoria nagród";
            column._description = "Jeśli rachunek zawiera artykuły z kategorii wymaganych w odpowiedniej ilości i zawiera artykuł z kategorii nagrody, to taki artykuł ulegnie danej promocji (dla promocji związanych z nagrodą)";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PRI_ZawartoscNagrody";
            column._type = DBTypes.DECIMAL_9_3_;
            column._friendly_name = "Zawartość nagrody";
            column._description = "Zawartość artykułu który może zostać nagrodą (dla promocji związanych z nagrodą)";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PRI_CTLIDNagrody";
            column._type = DBTypes.INT;
            column._friendly_name = "Rozmiar nagrody";
            column._description = "Rozmiar artykułu który może zostać nagrodą (dla promocji związanych z nagrodą)";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PRI_Cena";
            // DECIMAL_9_2_ keeps two decimals, up to 9999999.99. The description allows either a
            // promotional price or a multiplier, and this file does not decide which applies.
            column._type = DBTypes.DECIMAL_9_2_;
            column._is_nullable = false;
            column._friendly_name = "Cena";
            column._description = "Cena promocyjna artykułu lub artykułów lub jej mnożnik ";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PRI_WybierajNajtansze";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            // "((0))" leaves the cheapest-item choice off unless a row sets it. Per its
            // description, the flag makes the promotion take the cheapest items from the bill.
            column._default_value = "((0))";
            column._friendly_name = "Najtańsze";
            column._description = "Do promocji wybieraj z rachunku najtańsze artykuły";
            table.AddColumn(column);
            column = new DBColumn();
            // PRI_PRGID is the only ID column in this table that gets no foreign key.
            column._name = "PRI_PRGID";
            column._type = DBTypes.INT;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Grupa promocji";
            column._description = "Grupa do której należy promocja";
            table.AddColumn(column);
            column = new DBColumn();
            // The validity dates are SMALLDATETIME, hidden by prefix, and neither sets
            // _is_nullable to false.
            column._name = "PRI_DataOd";
            column._type = DBTypes.SMALLDATETIME;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Data od";
            column._description = "Promocja jest ważna od dnia";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PRI_DataDo";
            column._type = DBTypes.SMALLDATETIME;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Data do";
            column._description = "Promocja jest ważna do dnia";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PRI_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_PRI_PromocjeIlosciowe";
            index.AddField(1, "PRI_ID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            // PRI_ARTID is the only requirement or reward column given its own index.
            index._name = "IX_PRI_PromocjeIlosciowe_ARTID";
            index.AddField(1, "PRI_ARTID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_PRI_PromocjeIlosciowe";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "PRI_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint constraint = new DBCheckConstraint();
            DBForeignKey key = new DBForeignKey();
            key = new DBForeignKey();
            // Each ID column that refers elsewhere gets its own key, and the value must exist in
            // the referenced column whenever it is filled.
            key._name = "FK_CD_PRI_PromocjeIlosciowe_PRN_PromocjeNaglowki";
            key._parent_column = "PRI_PRNID";
            key._referenced_object = "PRN_PromocjeNaglowki";
            key._referenced_column = "PRN_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            key._name = "FK_PRI_PromocjeIlosciowe_ART_Artykuly";
            key._parent_column = "PRI_ARTID";
            key._referenced_object = "ART_Artykuly";
            key._referenced_column = "ART_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            // Each reward-side column references the same table and column as its requirement
            // counterpart. The key names tell the pairs apart by the Nagrody suffix.
            key._name = "FK_PRI_PromocjeIlosciowe_ART_ArtykulyNagrody";
            key._parent_column = "PRI_ARTIDNagrody";
            key._referenced_object = "ART_Artykuly";
            key._referenced_column = "ART_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            key._name = "FK_PRI_PromocjeIlosciowe_CTL_CennikiTypyLinijek";
            key._parent_column = "PRI_CTLID";
            key._referenced_object = "CTL_CennikiTypyLinijek";
            key._referenced_column = "CTL_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            key._name = "FK_PRI_PromocjeIlosciowe_CTL_CennikiTypyLinijek_Nagrody";
            key._parent_column = "PRI_CTLIDNagrody";
            key._referenced_object = "CTL_CennikiTypyLinijek";
            key._referenced_column = "CTL_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            key._name = "FK_PRI_PromocjeIlosciowe_KAT_Kategorie";
            key._parent_column = "PRI_KATID";
            key._referenced_object = "KAT_Kategorie";
            key._referenced_column = "KAT_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            key._name = "FK_PRI_PromocjeIlosciowe_KAT_KategorieNagrody";
            key._parent_column = "PRI_KATIDNagrody";
            key._referenced_object = "KAT_Kategorie";
            key._referenced_column = "KAT_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            // PRI_PRTID must match a PRT_ID in PRT_PromocjeTypy.
            key._name = "FK_PRI_PromocjeIlosciowe_PRT_PromocjeTypy";
            key._parent_column = "PRI_PRTID";
            key._referenced_object = "PRT_PromocjeTypy";
            key._referenced_column = "PRT_ID";
            table.AddForeignKey(key);
            return table;
        }
    }
}
