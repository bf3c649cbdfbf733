/*
 * Builds the DBTable for ZSN_ZamowieniaSzablonyNaglowki: an INT ID carrying the HIDE prefix, a
 * required name, a flag and a timestamp, keyed by a clustered primary key on ZSN_ID.
 */
namespace GarleVia
{
    public class T_ZSN
    {
        public static GarleVia.DBTable CreateTable()
        {
            GarleVia.DBTable table = new GarleVia.DBTable();
            //
            // TABLE
            //
            table._Name = "ZSN_ZamowieniaSzablonyNaglowki";
            //
            // COLUMNS
            //
            GarleVia.DBColumn col = new GarleVia.DBColumn();

            // As in T_TNP, the INT key gets the HIDE prefix, while the name and flag columns carry
            // friendly names.
            col = new GarleVia.DBColumn();
            col._name = "ZSN_ID";
            col._type = GarleVia.DBTypes.INT;
            col._is_nullable = false;
            col._column_prefix = GarleVia.DBColumnPrefixes.HIDE;
            col._friendly_name = " ID";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "ZSN_Nazwa";
            col._type = GarleVia.DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            col._friendly_name = "Nazwa";
            table.AddColumn(col);

            // ZSN_CzyDomyslny defaults to ((0)), so a new row starts unflagged. No unique index or
            // check in this definition limits how many rows may have it set at once.
            col = new GarleVia.DBColumn();
            col._name = "ZSN_CzyDomyslny";
            col._type = GarleVia.DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Czy domyślny ?";
            table.AddColumn(col);

            col = new GarleVia.DBColumn();
            col._name = "ZSN_Timestamp";
            col._type = GarleVia.DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);


            //
            // INDEKSY
            //
            GarleVia.DBIndex idx = new GarleVia.DBIndex();

            idx = new GarleVia.DBIndex();
            idx._name = "PK_ZSN_ZamowieniaSzablonyNaglowki";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "ZSN_ID", false, false);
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
