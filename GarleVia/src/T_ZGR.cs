
/*
 * Describes ZGR_ZgodyRODO as a DBTable of six columns, each with a friendly name, plus a clustered
 * primary key on ZGR_ID. It adds no foreign keys and no check constraints. ZGR_ID and
 * ZGR_Timestamp carry the HIDE prefix, and the other four columns leave the prefix unset.
 */
namespace GarleVia
{
    public class T_ZGR
    {
        public static DBTable CreateTable()
        {
            DBTable d_table = new DBTable();

            d_table._Name = "ZGR_ZgodyRODO";

            DBColumn di_column;
            di_column = new DBColumn();
            di_column._name = "ZGR_ID";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            di_column._column_prefix = DBColumnPrefixes.HIDE;
            di_column._friendly_name = "ID";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            // ZGR_Nr is a required number separate from ZGR_ID. No index here covers it, so the
            // table does not reject duplicate numbers.
            di_column._name = "ZGR_Nr";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            di_column._friendly_name = "Numer";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZGR_Nazwa";
            di_column._type = DBTypes.NVARCHAR_50_;
            di_column._is_nullable = false;
            di_column._friendly_name = "Nazwa rodzaju zgody";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            // The clause text uses NVARCHAR_1000_ and is required, so a row without clause text
            // must store an empty string rather than null.
            di_column._name = "ZGR_Klauzula";
            di_column._type = DBTypes.NVARCHAR_1000_;
            di_column._is_nullable = false;
            di_column._friendly_name = "Tekst klauzuli";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            // The 0 default means a row inserted without this flag gets 0.
            di_column._name = "ZGR_CzyZablokowana";
            di_column._type = DBTypes.BIT;
            di_column._is_nullable = false;
            di_column._default_value = "((0))";
            di_column._friendly_name = "Czy zablokowana ?";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZGR_Timestamp";
            di_column._type = DBTypes.TIMESTAMP;
            di_column._is_nullable = false;
            di_column._column_prefix = DBColumnPrefixes.HIDE;
            di_column._friendly_name = " Timestamp";
            d_table.AddColumn(di_column);

            DBIndex di_index;
            di_index = new DBIndex();
            di_index._name = "PK_ZGR_ZgodyRODO";
            di_index._is_unique = true;
            di_index._is_primary_key = true;
            di_index._is_clustered = true;
            di_index._is_constraint = true;
            di_index.AddField(1, "ZGR_ID", false, false);
            d_table.AddIndex(di_index);
            DBCheckConstraint di_check;

            DBForeignKey di_fk;
            di_fk = new DBForeignKey();

            return d_table;
        }


    }
}
