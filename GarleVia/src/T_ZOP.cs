/*
 * Describes, as a DBTable object, the schema of ZOP_ZapytaniaOfertowePowiazania, whose rows link a
 * ZOP_ZOOID value with a ZOP_ZOSID value and carry an optional quantity, description and sent
 * flag. CreateTable adds the columns, then a lookup index and the clustered primary key. It
 * declares no foreign keys, so the referenced IDs are not checked by constraints built from this
 * definition.
 */
namespace GarleVia
{
    public class T_ZOP
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "ZOP_ZapytaniaOfertowePowiazania";
            DBColumn column;
            column = new DBColumn();
            column._name = "ZOP_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZOP_ZOOID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZOP_ZOSID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // ZOP_DZLID, ZOP_IloscZamawiana, ZOP_ZOZID and ZOP_Opis leave _is_nullable unset,
            // while the required columns set it to false.
            column._name = "ZOP_DZLID";
            column._type = DBTypes.BIGINT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZOP_IloscZamawiana";
            // DECIMAL(9,3) keeps three digits after the point and six before it, so the largest
            // storable quantity is 999999.999.
            column._type = DBTypes.DECIMAL_9_3_;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZOP_ZOZID";
            column._type = DBTypes.BIGINT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZOP_Opis";
            column._type = DBTypes.NVARCHAR_200_;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZOP_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ZOP_CzyWyslane";
            column._type = DBTypes.BIT;
            // No _default_value is given for this flag, in contrast to ZST_Kolor in T_ZST.
            column._is_nullable = false;
            table.AddColumn(column);
            DBIndex index;
            index = new DBIndex();
            index._name = "IX_ZOP_ZOSIDZOOID";
            index.AddField(1, "ZOP_ZOOID", false, false);
            index.AddField(2, "ZOP_ZOSID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_ZOP_ZamowieniaOfertowePowiazania";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "ZOP_ID", false, false);
            table.AddIndex(index);
            return table;
        }
    }
}
