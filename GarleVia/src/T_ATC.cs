/*
 * Builds and returns an in-memory description of the ATC_ArtykulyTypCeny table. CreateTable
 * creates a DBTable, adds three non-nullable columns in a fixed order, and then adds a clustered
 * primary key on ATC_ID. It keeps no state between calls, so each call produces a separate table
 * object.
 */
using System.Windows.Forms;

namespace GarleVia
{
    public class T_ATC
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "ATC_ArtykulyTypCeny";

            DBColumn column = new DBColumn();


            // ATC_ID

            column = new DBColumn();
            column._name = "ATC_ID";
            // ATC_ID is the only column in this table typed TINYINT, and it is the field of the
            // primary key below. It carries the HIDE prefix, while the two text columns carry no
            // prefix.
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Indeks";
            column._description = " Indeks tabeli typów cen";
            table.AddColumn(column);


            // ATC_Skrot

            column = new DBColumn();
            column._name = "ATC_Skrot";
            column._type = DBTypes.NCHAR_10_;
            column._is_nullable = false;
            column._friendly_name = "Symbol";
            column._description = " Symbol typu ceny";
            table.AddColumn(column);


            // ATC_Nazwa

            column = new DBColumn();
            column._name = "ATC_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            column._description = " Nazwa typu ceny";
            table.AddColumn(column);

            // Wykaz indeksów

            DBIndex index = new DBIndex();


            // PK_ATC_ArtykulyTypCeny

            index = new DBIndex();
            index._name = "PK_ATC_ArtykulyTypCeny";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            // The index refers to its field only by this string, so it must stay identical to the
            // first column's _name.
            index.AddField(1, "ATC_ID", false, false);
            table.AddIndex(index);

            // Wykaz ograniczeń

            DBCheckConstraint constraint = new DBCheckConstraint();

            // Wykaz powiązań kluczy obcych

            DBForeignKey foreign = new DBForeignKey();



            return table;
        }
    }
}
