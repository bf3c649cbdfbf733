/*
 * Builds and returns a new DBTable for ESP_EwidencjaStratPowiazania. Each column gets its SQL type
 * plus display metadata: a friendly name and, for some columns, the HIDE prefix. The table then
 * gets a clustered primary key on ESP_ID and three foreign keys, one for each reference column,
 * and no check constraints.
 */
namespace GarleVia
{
    public class T_ESP
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "ESP_EwidencjaStratPowiazania";


            // The ID and timestamp columns get the HIDE prefix and the friendly name "<H>". The
            // other columns carry plain labels as friendly names.
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "ESP_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "<H>";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ESP_STAID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Stanowisko";
            table.AddColumn(column);
            column = new DBColumn();
            // ESP_Nr and ESP_Nazwa are non-nullable but have SQL default expressions, 0 and the
            // literal N'----'. An insert that omits them still stores a value instead of failing.
            column._name = "ESP_Nr";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Numer";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ESP_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._default_value = "(N'----')";
            column._friendly_name = "Nazwa";
            table.AddColumn(column);
            // ESP_MAGID and ESP_SSGID are the only columns here that do not set _is_nullable to
            // false. ESP_SSGID is SMALLINT, and a SQL Server foreign key needs the referenced
            // SSG_ID column to have the same type.
            column = new DBColumn();
            column._name = "ESP_MAGID";
            column._type = DBTypes.INT;
            column._friendly_name = "Magazyn";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ESP_SSGID";
            column._type = DBTypes.SMALLINT;
            column._friendly_name = "Grupa stanowisk sprzedaży";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ESP_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "<H>";
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_ESP_EwidencjaStratPowiazania";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "ESP_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint constraint = new DBCheckConstraint();
            DBForeignKey foreignKey = new DBForeignKey();
            // The target table and column names are plain strings. Renaming a referenced table or
            // its ID column means updating the matching foreign key here too.
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_ESP_EwidencjaStratPowiazania_MAG_Magazyny";
            foreignKey._parent_column = "ESP_MAGID";
            foreignKey._referenced_object = "MAG_Magazyny";
            foreignKey._referenced_column = "MAG_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_ESP_EwidencjaStratPowiazania_SSG_StanowiskaSprzedazyGrupy";
            foreignKey._parent_column = "ESP_SSGID";
            foreignKey._referenced_object = "SSG_StanowiskaSprzedazyGrupy";
            foreignKey._referenced_column = "SSG_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_ESP_EwidencjaStratPowiazania_STA_Stanowiska";
            foreignKey._parent_column = "ESP_STAID";
            foreignKey._referenced_object = "STA_Stanowiska";
            foreignKey._referenced_column = "STA_ID";
            table.AddForeignKey(foreignKey);
            return table;
        }
    }
}
