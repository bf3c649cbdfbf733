/*
 * Describes the DXD_DorXDog table, which pairs a group from DOG_DokumentyGrupy with a row from
 * DOR_DokumentyRodzaje. CreateTable adds four columns, an index on each link column, a clustered
 * primary key on DXD_ID and one foreign key per link column, then returns the DBTable.
 */
using System.Windows.Forms;

namespace GarleVia
{
    public class T_DXD
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "DXD_DorXDog";

            DBColumn column = new DBColumn();


            // DXD_ID

            column = new DBColumn();
            column._name = "DXD_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Indeks";
            column._description = "Klucz tabeli powiązania grup dokumentów z dokumentami";
            table.AddColumn(column);


            // DXD_DOGID

            column = new DBColumn();
            column._name = "DXD_DOGID";
            // DXD_DOGID is SMALLINT and DXD_DORID is TINYINT. Each should agree with the type of
            // the key it references, DOG_ID and DOR_ID.
            column._type = DBTypes.SMALLINT;
            column._is_nullable = false;
            column._friendly_name = "Grupa dokumentu";
            column._description = "Grupa dokumentu powiązana z dokumentem";
            table.AddColumn(column);


            // DXD_DORID

            column = new DBColumn();
            column._name = "DXD_DORID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._friendly_name = "Dokument";
            column._description = "Dokument, do którego przypisana jest grupa dokumentów";
            table.AddColumn(column);


            // DXD_Timestamp

            column = new DBColumn();
            column._name = "DXD_Timestamp";
            // DXD_Timestamp sets only a name and type, so its nullability comes from DBColumn's
            // default.
            column._type = DBTypes.TIMESTAMP;
            table.AddColumn(column);

            // Wykaz indeksów

            DBIndex index = new DBIndex();


            // IX_DXD_DOGID

            index = new DBIndex();
            index._name = "IX_DXD_DOGID";
            // The two IX_ indexes are plain single-field indexes with no unique flag, one per link
            // column, matching the two foreign keys below.
            index.AddField(1, "DXD_DOGID", false, false);
            table.AddIndex(index);


            // IX_DXD_DORID

            index = new DBIndex();
            index._name = "IX_DXD_DORID";
            index.AddField(1, "DXD_DORID", false, false);
            table.AddIndex(index);


            // PK_DXD_DorXDog

            index = new DBIndex();
            index._name = "PK_DXD_DorXDog";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            // The primary key uses DXD_ID alone, so the two pairing columns are not part of the
            // key.
            index.AddField(1, "DXD_ID", false, false);
            table.AddIndex(index);

            // Wykaz ograniczeń

            DBCheckConstraint constraint = new DBCheckConstraint();

            // Wykaz powiązań kluczy obcych

            DBForeignKey foreign = new DBForeignKey();


            // FK_DXD_DorXDog_DOG_DokumentyGrupy

            foreign = new DBForeignKey();
            foreign._name = "FK_DXD_DorXDog_DOG_DokumentyGrupy";
            foreign._parent_column = "DXD_DOGID";
            foreign._referenced_object = "DOG_DokumentyGrupy";
            foreign._referenced_column = "DOG_ID";
            table.AddForeignKey(foreign);


            // FK_DXD_DorXDog_DOR_DokumentyRodzaje

            foreign = new DBForeignKey();
            foreign._name = "FK_DXD_DorXDog_DOR_DokumentyRodzaje";
            // The DOR link references DOR_ID in DOR_DokumentyRodzaje, and these strings are all
            // that tie it to that table.
            foreign._parent_column = "DXD_DORID";
            foreign._referenced_object = "DOR_DokumentyRodzaje";
            foreign._referenced_column = "DOR_ID";
            table.AddForeignKey(foreign);




            // The returned table has two secondary indexes, one primary key, two foreign keys and
            // no check constraints.
            return table;
        }
    }
}
