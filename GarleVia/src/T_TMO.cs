/*
 * Builds the in-memory description of the TMO_TransakcjeMiedzyObiektowe table. CreateTable creates
 * a DBTable, names it and adds seventeen columns one at a time through AddColumn. Each column is a
 * freshly created DBColumn that is filled in before it is added, so no setting carries over from
 * one column to the next. It then adds one clustered primary-key index on TMO_ID and returns the
 * table. No check constraints or foreign keys are added, so TMO_OPRID, TMO_STAIDLokalne,
 * TMO_STAIDZdalne, TMO_FVNID, TMO_KONID and TMO_RZNID are plain values that no key enforces.
 */
namespace GarleVia
{
    public class T_TMO
    {
        public static GarleVia.DBTable CreateTable()
        {
            GarleVia.DBTable table = new GarleVia.DBTable();
            //
            // TABLE
            //
            table._Name = "TMO_TransakcjeMiedzyObiektowe";
            //
            // COLUMNS
            //
            GarleVia.DBColumn col = new GarleVia.DBColumn();

            col = new GarleVia.DBColumn();
            col._name = "TMO_ID";
            col._type = GarleVia.DBTypes.BIGINT;
            col._is_nullable = false;
            col._friendly_name = "ID";
            col._description = "Identyfikator transakcji";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "TMO_DataCzasPowstania";
            col._type = GarleVia.DBTypes.DATETIME;
            col._is_nullable = false;
            // The default is SQL text, (getdate()), so a row inserted without this column gets the
            // server's current date and time. Combined with NOT NULL, every row has a creation
            // time.
            col._default_value = "(getdate())";
            col._friendly_name = "Czas utworzenie";
            col._description = "Data i czas zainicjowania transakcji ";
            table.AddColumn(col);

            // From here to TMO_Status, _is_nullable is left unset, so whether these columns accept
            // NULL depends on DBColumn's default. In this table only TMO_ID, the creation time and
            // the five BIT flags set it to false explicitly.
            col = new GarleVia.DBColumn();
            col._name = "TMO_OPRID";
            col._type = GarleVia.DBTypes.INT;
            col._friendly_name = "Operator";
            col._description = "Operator, ktory zainicjował transakcje";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "TMO_STAIDLokalne";
            col._type = GarleVia.DBTypes.INT;
            col._friendly_name = "Statnowisko";
            col._description = "Stanowisko lokalne, z którego operator zainicjował transakcje";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "TMO_STAIDZdalne";
            col._type = GarleVia.DBTypes.INT;
            col._friendly_name = "Obiekt";
            col._description = "Stanowisko zdalne, na bazie którego w została zainicjowana transakcja";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "TMO_FVNID";
            col._type = GarleVia.DBTypes.BIGINT;
            col._friendly_name = "Faktura";
            col._description = "Faktura zaliczkowa do transakcji (rezerwacji)";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "TMO_KONID";
            col._type = GarleVia.DBTypes.INT;
            col._friendly_name = "Klient";
            col._description = "Kontrahent którego transkacja (rezerwacja) sotyczy";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "TMO_RZNID";
            col._type = GarleVia.DBTypes.BIGINT;
            col._friendly_name = "Rezerwacja";
            col._description = "Identyfikator rezerwacji, z którą transakcja została związana";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "TMO_RZNNr";
            col._type = GarleVia.DBTypes.NVARCHAR_50_;
            col._friendly_name = "Numer rezerwacji";
            col._description = "Numer rezerwacji, która została związana z rezerwacją";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "TMO_DataCzasOstatniejModyfikacji";
            col._type = GarleVia.DBTypes.DATETIME;
            col._friendly_name = "Modyfikowana";
            col._description = "Data i czas ostatniej modyfikacji transakcji";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "TMO_Status";
            col._type = GarleVia.DBTypes.NVARCHAR_50_;
            col._friendly_name = "Status";
            col._description = "Status transakcji (rezerwacji)";
            table.AddColumn(col);

            // The four flags from here to TMO_ZdalnyAktualny have no friendly name or description,
            // unlike the columns above. Each is NOT NULL with default ((0)), so a newly inserted
            // row starts with all four false.
            col = new GarleVia.DBColumn();
            col._name = "TMO_TokenDaj";
            col._type = GarleVia.DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "TMO_TokenMa";
            col._type = GarleVia.DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "TMO_LokalnyAktualny";
            col._type = GarleVia.DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "TMO_ZdalnyAktualny";
            col._type = GarleVia.DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            table.AddColumn(col);

            // Like the flags above, this defaults to 0, so a new row starts marked as not yet sent
            // to head office (per its description) until something sets it to 1.
            col = new GarleVia.DBColumn();
            col._name = "TMO_CzyWyslane";
            col._type = GarleVia.DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Czy wysłane";
            col._description = "Czy rekord wysłany do centrali";
            table.AddColumn(col);

            // A SQL Server timestamp column is a row version that the server sets on every insert
            // and update, which is why no default is given. Comparing it shows whether a row has
            // changed.
            col = new GarleVia.DBColumn();
            col._name = "TMO_Timestamp";
            col._type = GarleVia.DBTypes.TIMESTAMP;
            col._friendly_name = "Timestamp";
            table.AddColumn(col);


            //
            // INDEKSY
            //
            GarleVia.DBIndex idx = new GarleVia.DBIndex();

            // The primary key is flagged unique, clustered and constraint, so rows are stored in
            // TMO_ID order and duplicate IDs are rejected. It is the table's only index.
            idx = new GarleVia.DBIndex();
            idx._name = "PK_TMO_TransakcjeMiedzyObiektowe";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "TMO_ID", false, false);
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
