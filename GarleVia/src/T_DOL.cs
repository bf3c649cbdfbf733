/*
 * Describes DOL_DokumentyGrupyWLokalach, which links a DOG_DokumentyGrupy row to a LOK_Lokale row.
 * CreateTable adds five columns, a clustered primary key on DOL_ID and two foreign keys, and
 * returns the DBTable. Both link columns are non-nullable, so each row names one group and one
 * lokal.
 */
using System.Windows.Forms;

namespace GarleVia
{
    public class T_DOL
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "DOL_DokumentyGrupyWLokalach";

            DBColumn column = new DBColumn();


            // DOL_ID

            column = new DBColumn();
            column._name = "DOL_ID";
            // DOL_ID is a hidden INT key of its own. The primary key below uses it alone rather
            // than the two link columns.
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = " ID";
            table.AddColumn(column);


            // DOL_DOGID

            column = new DBColumn();
            column._name = "DOL_DOGID";
            // DOL_DOGID is SMALLINT, the same type DXD_DOGID uses for its reference to
            // DOG_DokumentyGrupy.DOG_ID.
            column._type = DBTypes.SMALLINT;
            column._is_nullable = false;
            column._friendly_name = "Grupa dokumentów";
            table.AddColumn(column);


            // DOL_LOKID

            column = new DBColumn();
            column._name = "DOL_LOKID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Lokal";
            table.AddColumn(column);


            // DOL_Magazyny

            column = new DBColumn();
            column._name = "DOL_Magazyny";
            // DOL_Magazyny holds the assigned warehouse numbers as one text value rather than as
            // separate rows, so no foreign key covers them. Any list format is up to the code that
            // reads it.
            column._type = DBTypes.NVARCHAR_1000_;
            column._friendly_name = "Przypisane numery magazynów";
            table.AddColumn(column);


            // DOL_Timestamp

            column = new DBColumn();
            column._name = "DOL_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            // This timestamp is non-nullable and HIDE-prefixed, unlike the timestamps in T_BON and
            // T_BTB, which carry no prefix.
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = " Timestamp";
            table.AddColumn(column);

            // Wykaz indeksów

            DBIndex index = new DBIndex();


            // PK_DOL_DokumentyGrupyWLokalach

            index = new DBIndex();
            index._name = "PK_DOL_DokumentyGrupyWLokalach";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "DOL_ID", false, false);
            table.AddIndex(index);

            // Wykaz ograniczeń

            DBCheckConstraint constraint = new DBCheckConstraint();

            // Wykaz powiązań kluczy obcych

            DBForeignKey foreign = new DBForeignKey();


            // FK_DOL_DokumentyGrupyWLokalach_DOG_DokumentyGrupy

            foreign = new DBForeignKey();
            foreign._name = "FK_DOL_DokumentyGrupyWLokalach_DOG_DokumentyGrupy";
            // The two foreign keys cover DOL_DOGID and DOL_LOKID, and their column strings must
            // match the names declared above.
            foreign._parent_column = "DOL_DOGID";
            foreign._referenced_object = "DOG_DokumentyGrupy";
            foreign._referenced_column = "DOG_ID";
            table.AddForeignKey(foreign);


            // FK_DOL_DokumentyGrupyWLokalach_LOK_Lokale

            foreign = new DBForeignKey();
            foreign._name = "FK_DOL_DokumentyGrupyWLokalach_LOK_Lokale";
            foreign._parent_column = "DOL_LOKID";
            foreign._referenced_object = "LOK_Lokale";
            foreign._referenced_column = "LOK_ID";
            table.AddForeignKey(foreign);


            return table;
        }
    }
}
