/*
 * Describes DSP_DokumentySprzedazyPowiazaniePlanowan, which links a planning sales document to a
 * WZ document and to a DSR_DokumentySprzedazyRachunki row. CreateTable adds six columns, three
 * single-column non-unique indexes, a clustered primary key on DSP_ID and three foreign keys, then
 * returns the DBTable. Two of the foreign keys go into the same DSN_DokumentySprzedazyNaglowki
 * table.
 */
using System.Windows.Forms;

namespace GarleVia
{
    public class T_DSP
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "DSP_DokumentySprzedazyPowiazaniePlanowan";

            DBColumn column = new DBColumn();


            // DSP_ID

            column = new DBColumn();
            column._name = "DSP_ID";
            // All four identifier columns are BIGINT. Only DSP_ID and DSP_DSNIDPlanowania are
            // explicitly non-nullable; the WZ and DSR references leave _is_nullable at DBColumn's
            // default.
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);


            // DSP_DSNIDPlanowania

            column = new DBColumn();
            column._name = "DSP_DSNIDPlanowania";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);


            // DSP_DSNIDDokumentuWZ

            column = new DBColumn();
            column._name = "DSP_DSNIDDokumentuWZ";
            column._type = DBTypes.BIGINT;
            table.AddColumn(column);


            // DSP_DSRID

            column = new DBColumn();
            column._name = "DSP_DSRID";
            column._type = DBTypes.BIGINT;
            table.AddColumn(column);


            // DSP_CzyWyslane

            column = new DBColumn();
            column._name = "DSP_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            // DSP_CzyWyslane defaults to 0 through the expression string ((0)), so an insert that
            // omits it stores 0. The same flag and default appear in T_ESO and T_INF.
            column._default_value = "((0))";
            table.AddColumn(column);


            // DSP_Timestamp

            column = new DBColumn();
            column._name = "DSP_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);

            // Wykaz indeksów

            DBIndex index = new DBIndex();


            // IX_DSP_DSRID

            index = new DBIndex();
            index._name = "IX_DSP_DSRID";
            // Each of the three IX_ indexes sets only a name and one field, leaving the unique,
            // primary key and clustered flags at their defaults. Together they cover the three
            // reference columns, so lookups by any one of them are indexed.
            index.AddField(1, "DSP_DSRID", false, false);
            table.AddIndex(index);


            // IX_DSP_Planowanie

            index = new DBIndex();
            index._name = "IX_DSP_Planowanie";
            index.AddField(1, "DSP_DSNIDPlanowania", false, false);
            table.AddIndex(index);


            // IX_DSPWZ

            index = new DBIndex();
            index._name = "IX_DSPWZ";
            index.AddField(1, "DSP_DSNIDDokumentuWZ", false, false);
            table.AddIndex(index);


            // PK_DSP_DokumentySprzedazyPowiazaniePlanowan

            index = new DBIndex();
            // The primary key is added last of the four indexes, and it is the only one flagged as
            // unique, primary key, clustered and constraint.
            index._name = "PK_DSP_DokumentySprzedazyPowiazaniePlanowan";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "DSP_ID", false, false);
            table.AddIndex(index);

            // Wykaz ograniczeń

            DBCheckConstraint constraint = new DBCheckConstraint();

            // Wykaz powiązań kluczy obcych

            DBForeignKey foreign = new DBForeignKey();


            // FK_DSP_DokumentySprzedazyPowiazaniePlanowan_DSN_DokumentySprzedazyNaglowki

            foreign = new DBForeignKey();
            foreign._name = "FK_DSP_DokumentySprzedazyPowiazaniePlanowan_DSN_DokumentySprzedazyNaglowki";
            // This key and the next both target DSN_ID and differ only in their parent column. The
            // trailing 1 in the second name keeps the two constraint names distinct.
            foreign._parent_column = "DSP_DSNIDDokumentuWZ";
            foreign._referenced_object = "DSN_DokumentySprzedazyNaglowki";
            foreign._referenced_column = "DSN_ID";
            table.AddForeignKey(foreign);


            // FK_DSP_DokumentySprzedazyPowiazaniePlanowan_DSN_DokumentySprzedazyNaglowki1

            foreign = new DBForeignKey();
            foreign._name = "FK_DSP_DokumentySprzedazyPowiazaniePlanowan_DSN_DokumentySprzedazyNaglowki1";
            foreign._parent_column = "DSP_DSNIDPlanowania";
            foreign._referenced_object = "DSN_DokumentySprzedazyNaglowki";
            foreign._referenced_column = "DSN_ID";
            table.AddForeignKey(foreign);


            // FK_DSP_DokumentySprzedazyPowiazaniePlanowan_DSR_DokumentySprzedazyRachunki

            foreign = new DBForeignKey();
            foreign._name = "FK_DSP_DokumentySprzedazyPowiazaniePlanowan_DSR_DokumentySprzedazyRachunki";
            // DSP_DSRID points at DSR_ID. Like BON_DSRID in T_BON it is BIGINT, but here the
            // reference is declared as a foreign key.
            foreign._parent_column = "DSP_DSRID";
            foreign._referenced_object = "DSR_DokumentySprzedazyRachunki";
            foreign._referenced_column = "DSR_ID";
            table.AddForeignKey(foreign);


            return table;
        }
    }
}
