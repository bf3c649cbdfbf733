/*
 * Builds the DBTable for TNP_TabeleNazwyPrzyjazne, a four-column table whose rows pair a source
 * field name (TNP_Nazwa) with a target friendly name (TNP_Przyjazna), keyed by an INT TNP_ID
 * through a clustered primary key. No checks or foreign keys are added.
 */
namespace GarleVia
{
    public class T_TNP
    {
        public static GarleVia.DBTable CreateTable()
        {
            GarleVia.DBTable table = new GarleVia.DBTable();
            //
            // TABLE
            //
            table._Name = "TNP_TabeleNazwyPrzyjazne";
            //
            // COLUMNS
            //
            GarleVia.DBColumn col = new GarleVia.DBColumn();

            // Only this column gets the HIDE prefix, so whatever that prefix controls applies to
            // the ID and not to the two name columns.
            col = new GarleVia.DBColumn();
            col._name = "TNP_ID";
            col._type = GarleVia.DBTypes.INT;
            col._is_nullable = false;
            col._column_prefix = GarleVia.DBColumnPrefixes.HIDE;
            col._friendly_name = "Indeks";
            col._description = "Indeks tabeli przyjaznych nazw";
            table.AddColumn(col);

            // Both name columns are NOT NULL and limited to 50 characters. No unique index covers
            // TNP_Nazwa, so the definition allows the same source name in several rows.
            col = new GarleVia.DBColumn();
            col._name = "TNP_Nazwa";
            col._type = GarleVia.DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            col._friendly_name = "Nazwa pola";
            col._description = "Źródłowa nazwa pola tabeli";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "TNP_Przyjazna";
            col._type = GarleVia.DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            col._friendly_name = "Nazwa przyjazna";
            col._description = "Docelowa nazwa pola tabeli";
            table.AddColumn(col);

            // Unlike in T_TMO, the timestamp column is explicitly NOT NULL here.
            col = new GarleVia.DBColumn();
            col._name = "TNP_Timestamp";
            col._type = GarleVia.DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);


            //
            // INDEKSY
            //
            GarleVia.DBIndex idx = new GarleVia.DBIndex();

            idx = new GarleVia.DBIndex();
            idx._name = "PK_TNP_TabeleNazwyPrzyjazne_1";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "TNP_ID", false, false);
            table.AddIndex(idx);


            //
            // CHECKS
            //
            GarleVia.DBCheckConstraint check = new GarleVia.DBCheckConstraint();


            //
            // FOREIGN KEY
            //
            GarleVia.DBForeignKey fk = new GarleVia.DBForeignKey();


            return table;
        }
    }
}
