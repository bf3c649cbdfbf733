/*
 * Builds the DBTable definition of MOT_MonitoringTypy, a small lookup of monitoring types. Each
 * type has a TINYINT id, a symbol and a name, and all three columns are non-nullable. Only the
 * clustered primary key on MOT_ID is added. There is no timestamp column, check constraint or
 * foreign key.
 */
namespace GarleVia
{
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
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "MOT_ID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            // The id carries the HIDE prefix, while the symbol and the name have none.
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "ID";
            column._description = " Identyfikator typu monitoringu";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "MOT_Skrot";
            // The symbol is required and uses the fixed NCHAR_10_ type, unlike the NVARCHAR_50_
            // name below.
            column._type = DBTypes.NCHAR_10_;
            column._is_nullable = false;
            column._friendly_name = "Symbol";
            column._description = "Symbol typu monitoringu";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "MOT_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            column._description = "Nazwa systemu monitorowania";
            t.AddColumn(column);

            // Indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // The primary key is the single column MOT_ID and is unique, clustered and a
            // constraint.
            index._name = "PK_MOT_MonitoringTypy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "MOT_ID", false, false);
            t.AddIndex(index);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();


            // Returns the three-column definition.
            return t;
        }
    }
}
