
/*
 * Returns a DBTable with four data columns and a timestamp, then adds a clustered primary key on
 * SUS_ID and one foreign key to STA_Stanowiska. Columns are added first, then the key index, then
 * the foreign key.
 */
namespace GarleVia
{
    /// <summary>
    /// Builds the page settings table of name and value pairs, optionally tied to one workstation.
    /// </summary>
    public class T_SUS
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "SUS_StronyUstawienia";

            { //SUS_ID
                DBColumn column = new DBColumn();
                column._name = "SUS_ID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //SUS_Nazwa
                DBColumn column = new DBColumn();
                column._name = "SUS_Nazwa";
                column._type = DBTypes.NVARCHAR_50_;
                // Only SUS_ID is unique, so the same setting name may appear in several rows, for
                // instance once for each workstation.
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //SUS_Wartosc
                DBColumn column = new DBColumn();
                column._name = "SUS_Wartosc";
                // The value is stored as text of at most 50 characters and cannot be NULL, so a
                // number or flag must be written as text and converted back when read.
                column._type = DBTypes.NVARCHAR_50_;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //SUS_STAID
                DBColumn column = new DBColumn();
                column._name = "SUS_STAID";
                // Not marked NOT NULL, so a row with SUS_STAID NULL is tied to no workstation. A
                // non-NULL value must exist as an STA_ID in STA_Stanowiska.
                column._type = DBTypes.INT;
                table.AddColumn(column);
            }

            { //SUS_Timestamp
                DBColumn column = new DBColumn();
                column._name = "SUS_Timestamp";
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //PK_SUS_StronyUstawienia
                DBIndex index = new DBIndex();
                index._name = "PK_SUS_StronyUstawienia";
                index._is_unique = true;
                index._is_primary_key = true;
                index._is_clustered = true;
                index._is_constraint = true;
                index.AddField(1, "SUS_ID");
                table.AddIndex(index);
            }

            { //FK_SUS_StronyUstawienia_STA_Stanowiska
                DBForeignKey key = new DBForeignKey();
                key._name = "FK_SUS_StronyUstawienia_STA_Stanowiska";
                key._parent_column = "SUS_STAID";
                key._referenced_object = "STA_Stanowiska";
                key._referenced_column = "STA_ID";
                table.AddForeignKey(key);
            }

            return table;
        }
    }
}
