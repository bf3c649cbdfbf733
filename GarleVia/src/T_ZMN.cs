/*
 * Describes, as a DBTable object, the schema of ZMN_ZestawyModyfikacjeNazwy, which per its column
 * descriptions holds a name and description of a modification group in one language. CreateTable
 * fills the table in a fixed sequence: columns first, then indexes, then foreign keys. It returns
 * the finished object without touching any database. The foreign keys tie each row to
 * ZGM_ZestawyGrupyModyfikacji and JEZ_Jezyki.
 */
namespace GarleVia
{
    /// <summary>
    ///Tabela nazw dla grup modyfikacji.
    /// </summary>
    public class T_ZMN
    {
        /// <summary>
        /// Returns a newly built DBTable on each call; nothing is cached between calls.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "ZMN_ZestawyModyfikacjeNazwy";
            DBColumn column;
            // A fresh DBColumn is created for each column, so settings such as _column_prefix or
            // _is_nullable set on one column never carry over to the next.
            column = new DBColumn();
            column._name = "ZMN_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = @"Indeks";
            column._description = @" Klucz główny tabeli nazw dla grup modyfikacji.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZMN_ZGMID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = @"Grupa modyfikacji";
            column._description = @" Wskazanie na grupę modyfikacji, dla której ustalana jest nazwa.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZMN_JEZID";
            // TINYINT limits language keys to 0 to 255 in SQL Server, so the JEZ_Jezyki.JEZ_ID
            // values referenced here must fit in that range.
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._friendly_name = @"Jezyk";
            column._description = @" Wskazanie na język, w którym ustalana jest nazwa.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZMN_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = @"Nazwa";
            column._description = @" Nazwa danej grupy modyfikacji w danym języku.";
            table.AddColumn(column);
            column = new DBColumn();
            // ZMN_Opis leaves _is_nullable at whatever DBColumn defaults to, unlike the other
            // columns, which set it to false explicitly.
            column._name = "ZMN_Opis";
            column._type = DBTypes.NVARCHAR_1000_;
            column._friendly_name = @"Opis";
            column._description = @" Opis danej grupy modyfikacji w danym języku.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZMN_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            DBIndex index;
            index = new DBIndex();
            index._name = "IX_ZMN_ZestawyModyfikacjeNazwy";
            // Unique over the (ZMN_JEZID, ZMN_ZGMID) pair, so each modification group can have at
            // most one name row per language, and inserting a second row for the same pair fails.
            index._is_unique = true;
            index._is_constraint = true;
            index.AddField(1, "ZMN_JEZID", false, false);
            index.AddField(2, "ZMN_ZGMID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_ZMN_ZestawyModyfikacjeNazwy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "ZMN_ID", false, false);
            table.AddIndex(index);
            DBForeignKey key;
            key = new DBForeignKey();
            key._name = "FK_CD_ZMN_ZestawyModyfikacjeNazwy_ZGM_ZestawyGrupyModyfikacji";
            key._parent_column = "ZMN_ZGMID";
            key._referenced_object = "ZGM_ZestawyGrupyModyfikacji";
            key._referenced_column = "ZGM_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            key._name = "FK_ZMN_ZestawyModyfikacjeNazwy_JEZ_Jezyki";
            key._parent_column = "ZMN_JEZID";
            key._referenced_object = "JEZ_Jezyki";
            key._referenced_column = "JEZ_ID";
            table.AddForeignKey(key);
            return table;
        }
    }
}
