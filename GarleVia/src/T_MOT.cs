namespace GarleVia
{
    /// <summary>
    /// Defines MOT_MonitoringTypy, the monitoring type dictionary. The descriptions are given to
    /// the column definitions, unlike most tables in this set.
    /// </summary>
    public class T_MOT
    {
        /// <summary>
        /// Tworzy obiekt tabeli i wypełnia go definicjami
        /// </summary>
        /// <returns>Zwraca obiekt klasy DBTable</returns>
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "MOT_MonitoringTypy";

            // Kolumny
            DBColumn pr = new DBColumn();
            // The key is TINYINT, so at most 256 types can exist, and it has no identity flag, so
            // inserts must supply the ID.
            pr = new DBColumn();
            pr._name = "MOT_ID";
            pr._type = DBTypes.TINYINT;
            pr._is_nullable = false;
            pr._column_prefix = DBColumnPrefixes.HIDE;
            pr._friendly_name = "ID";
            pr._description = " Identyfikator typu monitoringu";
            t.AddColumn(pr);

            // NCHAR(10) is fixed width, so shorter symbols are padded with spaces to 10
            // characters. Comparisons in code outside SQL may need to trim them.
            pr = new DBColumn();
            pr._name = "MOT_Skrot";
            pr._type = DBTypes.NCHAR_10_;
            pr._is_nullable = false;
            pr._friendly_name = "Symbol";
            pr._description = "Symbol typu monitoringu";
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "MOT_Nazwa";
            pr._type = DBTypes.NVARCHAR_50_;
            pr._is_nullable = false;
            pr._friendly_name = "Nazwa";
            pr._description = "Nazwa systemu monitorowania";
            t.AddColumn(pr);

            // Indeksy
            DBIndex id = new DBIndex();
            id = new DBIndex();
            id._name = "PK_MOT_MonitoringTypy";
            id._is_unique = true;
            id._is_primary_key = true;
            id._is_clustered = true;
            id._is_constraint = true;
            id.AddField(1, "MOT_ID", false, false);
            t.AddIndex(id);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();


            return t;
        }
    }
}
