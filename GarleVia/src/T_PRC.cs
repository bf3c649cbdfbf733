/*
 * Builds the DBTable definition of PRC_PromocjeCenowe, price promotions limited by dates, hours
 * and per-day BIT flags. CreateTable adds twenty-two columns that have no friendly names,
 * descriptions or default values. It then adds only the clustered primary key on PRC_ID. No check
 * constraint or foreign key is defined.
 */
namespace GarleVia
{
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
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "PRC_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            // PRC_Nr is a required INT separate from PRC_ID, and no index or uniqueness is
            // declared for it.
            column._name = "PRC_Nr";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            // PRC_DataOd and PRC_DataDo are both required, and this definition adds no constraint
            // relating them.
            column._name = "PRC_DataOd";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_DataDo";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            // PRC_OdGodz and PRC_DoGodz are stored as required SMALLINT values rather than as a
            // date or time type.
            column._name = "PRC_OdGodz";
            column._type = DBTypes.SMALLINT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_DoGodz";
            column._type = DBTypes.SMALLINT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            // This flag and the eight BIT columns after it, through PRC_CzyZablokowana, are all
            // non-nullable with no _default_value. That differs from the ((0)) defaults given to
            // flags in other tables, so nothing here fills them when an insert omits them.
            column._name = "PRC_Pn";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_Wt";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_Sr";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_Cz";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_Pt";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_So";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_Nd";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_Sw";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_CzyZablokowana";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            // PRC_ARTID and PRC_KATID leave nullability at DBColumn's default. They have no
            // foreign key or index in this definition.
            column._name = "PRC_ARTID";
            column._type = DBTypes.INT;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_KATID";
            column._type = DBTypes.INT;
            t.AddColumn(column);

            column = new DBColumn();
            // The price and both discount columns leave nullability unset. PRC_ProcentRabatu uses
            // DECIMAL_9_4_, the same type as JEM_Przelicznik100G, while the two amounts use
            // DECIMAL_9_2_.
            column._name = "PRC_CenaSprzedazy";
            column._type = DBTypes.DECIMAL_9_2_;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_ProcentRabatu";
            column._type = DBTypes.DECIMAL_9_4_;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_KwotaRabatu";
            column._type = DBTypes.DECIMAL_9_2_;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRC_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            t.AddColumn(column);

            // Indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // The primary key holds PRC_ID alone and is unique, clustered and a constraint.
            index._name = "PK_PRC_PromocjeCenowe";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "PRC_ID", false, false);
            t.AddIndex(index);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();


            // Returns the definition; only the primary key index is attached.
            return t;
        }
    }
}
