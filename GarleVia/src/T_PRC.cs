namespace GarleVia
{
    /// <summary>
    /// Defines PRC_PromocjeCenowe, the price promotions. A promotion is bounded by a date range and
    /// an hour range and is switched on per weekday through the bit flags. No check constraint
    /// orders the bounds or requires any flag to be set.
    /// </summary>
    public class T_PRC
    {
        /// <summary>
        /// Tworzy obiekt tabeli i wypełnia go definicjami
        /// </summary>
        /// <returns>Zwraca obiekt klasy DBTable</returns>
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "PRC_PromocjeCenowe";

            // Kolumny
            DBColumn pr = new DBColumn();
            pr = new DBColumn();
            pr._name = "PRC_ID";
            pr._type = DBTypes.INT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_Nr";
            pr._type = DBTypes.INT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_Nazwa";
            pr._type = DBTypes.NVARCHAR_50_;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_DataOd";
            pr._type = DBTypes.SMALLDATETIME;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_DataDo";
            pr._type = DBTypes.SMALLDATETIME;
            pr._is_nullable = false;
            t.AddColumn(pr);

            // The hour bounds are SMALLINT, while the date bounds are SMALLDATETIME, which stores
            // to the minute and covers 1900 to 2079.
            pr = new DBColumn();
            pr._name = "PRC_OdGodz";
            pr._type = DBTypes.SMALLINT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_DoGodz";
            pr._type = DBTypes.SMALLINT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            // There is one NOT NULL bit per weekday plus PRC_Sw. None of them has a default, so
            // every insert must set all eight explicitly.
            pr = new DBColumn();
            pr._name = "PRC_Pn";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_Wt";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_Sr";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_Cz";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_Pt";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_So";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_Nd";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_Sw";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_CzyZablokowana";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            // The article and category references are nullable and have no foreign key here, so
            // nothing in the schema forces either one to be set or to exist.
            pr = new DBColumn();
            pr._name = "PRC_ARTID";
            pr._type = DBTypes.INT;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_KATID";
            pr._type = DBTypes.INT;
            t.AddColumn(pr);

            // The price, percent and amount columns are all nullable, and no constraint requires
            // exactly one of them. DECIMAL(9,4) holds a percentage such as 12.5000 with four
            // decimal places, and the amount columns keep two.
            pr = new DBColumn();
            pr._name = "PRC_CenaSprzedazy";
            pr._type = DBTypes.DECIMAL_9_2_;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_ProcentRabatu";
            pr._type = DBTypes.DECIMAL_9_4_;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_KwotaRabatu";
            pr._type = DBTypes.DECIMAL_9_2_;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRC_Timestamp";
            pr._type = DBTypes.TIMESTAMP;
            pr._is_nullable = false;
            t.AddColumn(pr);

            // Indeksy
            DBIndex id = new DBIndex();
            id = new DBIndex();
            id._name = "PK_PRC_PromocjeCenowe";
            id._is_unique = true;
            id._is_primary_key = true;
            id._is_clustered = true;
            id._is_constraint = true;
            id.AddField(1, "PRC_ID", false, false);
            t.AddIndex(id);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();


            return t;
        }
    }
}
