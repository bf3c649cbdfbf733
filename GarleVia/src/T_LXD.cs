/*
 * Builds a description of the LXD_LokXDorNumeracjaDokumentow table. Each row pairs a LOK_Lokale
 * row with a DOR_DokumentyRodzaje row and stores a numbering mask and two flags for that pair.
 * CreateTable fills a new DBTable with seven columns, a unique index on the pair, a clustered
 * primary key on LXD_ID and two foreign keys, then returns it. Each call builds its own table, so
 * calls share no state.
 */
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_LXD
    {
        #region Prototypy
        public static DBTable CreateTable()
        {
            DBTable table1 = new DBTable();
            table1._Name = "LXD_LokXDorNumeracjaDokumentow";

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "LXD_ID";
                column1._type = DBTypes.INT;
                column1._is_nullable = false;
                column1._column_prefix = DBColumnPrefixes.HIDE;
                column1._friendly_name = "Indeks";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // LXD_LOKID leaves _is_nullable unset, while every other column in this table sets
                // it to false. Through the foreign key below, it refers to LOK_Lokale.LOK_ID.
                column1._name = "LXD_LOKID";
                column1._type = DBTypes.INT;
                column1._friendly_name = "Lokal";
                column1._description = "Lokal w którym sposób numeracji dokumentu obowiązuje";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "LXD_DORID";
                // LXD_DORID is a required TINYINT, and the foreign key below ties it to
                // DOR_DokumentyRodzaje.DOR_ID.
                column1._type = DBTypes.TINYINT;
                column1._is_nullable = false;
                column1._friendly_name = "Rodzaj dokumentu";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // The mask is required and has no default, so every insert must supply one.
                column1._name = "LXD_MaskaNumeracji";
                column1._type = DBTypes.NVARCHAR_50_;
                column1._is_nullable = false;
                column1._friendly_name = "Maska numeracji";
                column1._description = " Ustalona metoda numerowania dokumentów danego typu.";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "LXD_CzyZerowanieMiesieczne";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                // Both flags default to 0 through SQL text, so a row inserted without them has
                // both flags off rather than failing the non-null rule.
                column1._default_value = "((0))";
                column1._friendly_name = "Zerowanie miesięczne numeracji";
                column1._description = " Flaga okresla, że numeracja dokumentu rozpocznie się od 1 wraz z nastąpieniem nowego miesiąca. ";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "LXD_CzyNumeracjaWedlugMiejscaWystawienia";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                column1._friendly_name = "Numeracja wg miejsca";
                column1._description = " Określa, że numeracja prowadzona jest dla każdego obiektu (magazynu, stanowiska sprzedaży) osobno.";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "LXD_Timestamp";
                column1._type = DBTypes.TIMESTAMP;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBIndex index1 = new DBIndex();
                index1 = new DBIndex();
                index1._name = "IX_LXD_LokXDorNumeracjaDokumentow";
                index1._is_unique = true;
                // The index is unique over LXD_LOKID and LXD_DORID, in that key order, so each
                // LXD_LOKID may hold one row per LXD_DORID. For example, LOKID 3 with DORID 1
                // twice is rejected, while LOKID 3 with DORID 1 and with DORID 2 are both
                // accepted.
                index1.AddField(1, "LXD_LOKID", false, false);
                index1.AddField(2, "LXD_DORID", false, false);
                table1.AddIndex(index1);
            }

            {
                DBIndex index1 = new DBIndex();
                index1 = new DBIndex();
                index1._name = "PK_LXD_LokXDorNumeracjaDokumentow";
                index1._is_unique = true;
                index1._is_primary_key = true;
                index1._is_clustered = true;
                index1._is_constraint = true;
                // The clustered primary key is LXD_ID alone and is separate from the unique pair
                // above. Rows are identified by ID, while the pair still cannot repeat.
                index1.AddField(1, "LXD_ID", false, false);
                table1.AddIndex(index1);
            }

            {
                DBCheckConstraint check1 = new DBCheckConstraint();
            }

            {
                DBForeignKey fk1 = new DBForeignKey();
                fk1 = new DBForeignKey();
                fk1._name = "FK_LXD_LokXDorNumeracjaDokumentow_DOR_DokumentyRodzaje";
                // LXD_DORID must match an existing DOR_DokumentyRodzaje.DOR_ID.
                fk1._parent_column = "LXD_DORID";
                fk1._referenced_object = "DOR_DokumentyRodzaje";
                fk1._referenced_column = "DOR_ID";
                table1.AddForeignKey(fk1);
            }

            {
                DBForeignKey fk1 = new DBForeignKey();
                fk1 = new DBForeignKey();
                fk1._name = "FK_LXD_LokXDorNumeracjaDokumentow_LOK_Lokale";
                // Whenever LXD_LOKID holds a value, it must match an existing LOK_Lokale.LOK_ID.
                fk1._parent_column = "LXD_LOKID";
                fk1._referenced_object = "LOK_Lokale";
                fk1._referenced_column = "LOK_ID";
                table1.AddForeignKey(fk1);
            }

            return table1;
        }
        #endregion
    }
}
