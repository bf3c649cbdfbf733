/*
 * Describes, as a DBTable object, the schema of ZST_ZasobyStatusy: an INT key, a short code, a
 * name and a color value, with a clustered primary key on ZST_ID and no timestamp column.
 */
namespace GarleVia
{
    /// <summary>
    ///Statusy zasobów np. "do posprzątania"
    /// </summary>
    public class T_ZST
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "ZST_ZasobyStatusy";
            DBColumn column;
            column = new DBColumn();
            column._name = "ZST_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = @"ID";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZST_Skrot";
            // NCHAR(10) is fixed length, so a shorter code is stored padded with trailing spaces
            // to ten characters.
            column._type = DBTypes.NCHAR_10_;
            column._is_nullable = false;
            // ZST_Skrot and ZST_Nazwa carry the READ_ONLY prefix, while ZST_ID carries HIDE.
            column._column_prefix = DBColumnPrefixes.READ_ONLY;
            column._friendly_name = @"Skrót";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZST_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.READ_ONLY;
            column._friendly_name = @"Nazwa";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZST_Kolor";
            column._type = DBTypes.INT;
            // The default is written as a SQL Server expression, so a row inserted without a color
            // gets 0.
            column._default_value = "((0))";
            column._friendly_name = @"Kolor";
            table.AddColumn(column);
            DBIndex index;
            index = new DBIndex();
            index._name = "PK_ZST_ZasobyStatusy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "ZST_ID", false, false);
            table.AddIndex(index);
            return table;
        }
    }
}
