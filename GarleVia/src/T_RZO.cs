/*
 * Builds the schema description of RZO_RezerwacjeOsoby and returns it from the static CreateTable
 * as a new DBTable. It declares nineteen columns, a clustered BIGINT primary key, two indexes on
 * the RZM and RZN references and five foreign keys. None of its columns sets a friendly name,
 * description or prefix.
 */
namespace GarleVia
{
    public class T_RZO
    {
        public static DBTable CreateTable()
        {
            DBTable dbTable = new DBTable();
            dbTable._Name = "RZO_RezerwacjeOsoby";

            DBColumn dbColumn = new DBColumn();
            dbColumn = new DBColumn();
            // RZO_ID and RZO_RZNID are non-nullable BIGINTs. SQL Server requires a foreign key
            // column to match the type of the column it references, so RZN_ID and RZM_ID must also
            // be BIGINT.
            dbColumn._name = "RZO_ID";
            dbColumn._type = DBTypes.BIGINT;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RZO_RZNID";
            dbColumn._type = DBTypes.BIGINT;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);

            // From here to RZO_CzyWyslane, columns keep DBColumn's default nullability. Only the
            // ID, the RZN reference, the sent flag and the timestamp are set non-nullable.
            dbColumn = new DBColumn();
            dbColumn._name = "RZO_RZMID";
            dbColumn._type = DBTypes.BIGINT;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RZO_KONID";
            dbColumn._type = DBTypes.INT;
            dbTable.AddColumn(dbColumn);

            // RZO_Nazwisko through RZO_Miasto, RZO_Telefon, RZO_DowodOsobisty and RZO_PESEL all
            // use NVARCHAR_50_, and only RZO_Email gets NVARCHAR_1000_. Because RZO_PESEL is text,
            // leading zeros are kept.
            dbColumn = new DBColumn();
            dbColumn._name = "RZO_Nazwisko";
            dbColumn._type = DBTypes.NVARCHAR_50_;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RZO_Imie";
            dbColumn._type = DBTypes.NVARCHAR_50_;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RZO_Adres";
            dbColumn._type = DBTypes.NVARCHAR_50_;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RZO_Adres2";
            dbColumn._type = DBTypes.NVARCHAR_50_;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RZO_KodPocztowy";
            dbColumn._type = DBTypes.NVARCHAR_50_;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RZO_Miasto";
            dbColumn._type = DBTypes.NVARCHAR_50_;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            // This SMALLINT is bound to PAN_Panstwa.PAN_ID by a foreign key below, so its type has
            // to agree with PAN_ID.
            dbColumn._name = "RZO_PANID";
            dbColumn._type = DBTypes.SMALLINT;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RZO_Telefon";
            dbColumn._type = DBTypes.NVARCHAR_50_;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RZO_Email";
            dbColumn._type = DBTypes.NVARCHAR_1000_;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RZO_DowodOsobisty";
            dbColumn._type = DBTypes.NVARCHAR_50_;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RZO_PESEL";
            dbColumn._type = DBTypes.NVARCHAR_50_;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            // RZO_Plec and RZO_KPWID are both TINYINT, but only RZO_KPWID has a foreign key, so
            // this schema does not restrict the values of RZO_Plec.
            dbColumn._name = "RZO_Plec";
            dbColumn._type = DBTypes.TINYINT;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RZO_KPWID";
            dbColumn._type = DBTypes.TINYINT;
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            // The sent flag is the only BIT in this table; it is non-nullable and defaults to 0
            // through "((0))" when an insert omits it.
            dbColumn._name = "RZO_CzyWyslane";
            dbColumn._type = DBTypes.BIT;
            dbColumn._is_nullable = false;
            dbColumn._default_value = "((0))";
            dbTable.AddColumn(dbColumn);

            dbColumn = new DBColumn();
            dbColumn._name = "RZO_Timestamp";
            dbColumn._type = DBTypes.TIMESTAMP;
            dbColumn._is_nullable = false;
            dbTable.AddColumn(dbColumn);


            DBIndex dbIndex = new DBIndex();
            dbIndex = new DBIndex();
            // These are separate indexes on the RZM and RZN references, leaving _is_unique at its
            // default; the rows for one RZN header can be found through IX_RZO_RZNID.
            dbIndex._name = "IX_RZO_RZMID";
            dbIndex.AddField(1, "RZO_RZMID", false, false);
            dbTable.AddIndex(dbIndex);

            dbIndex = new DBIndex();
            dbIndex._name = "IX_RZO_RZNID";
            dbIndex.AddField(1, "RZO_RZNID", false, false);
            dbTable.AddIndex(dbIndex);

            dbIndex = new DBIndex();
            dbIndex._name = "PK_RZO_RezerwacjeOsoby";
            dbIndex._is_unique = true;
            dbIndex._is_primary_key = true;
            dbIndex._is_clustered = true;
            dbIndex._is_constraint = true;
            dbIndex.AddField(1, "RZO_ID", false, false);
            dbTable.AddIndex(dbIndex);

            DBCheckConstraint dbCheck = new DBCheckConstraint();
            DBForeignKey dbFKey = new DBForeignKey();
            dbFKey = new DBForeignKey();
            // There are five foreign keys, one per reference column: KONID, KPWID, PANID, RZMID
            // and RZNID. Only RZMID and RZNID also have an index above.
            dbFKey._name = "FK_RZO_RezerwacjeOsoby_KON_Kontrahenci";
            dbFKey._parent_column = "RZO_KONID";
            dbFKey._referenced_object = "KON_Kontrahenci";
            dbFKey._referenced_column = "KON_ID";
            dbTable.AddForeignKey(dbFKey);

            dbFKey = new DBForeignKey();
            dbFKey._name = "FK_RZO_RezerwacjeOsoby_KPW_KontrahenciPrzedzialyWiekowe";
            dbFKey._parent_column = "RZO_KPWID";
            dbFKey._referenced_object = "KPW_KontrahenciPrzedzialyWiekowe";
            dbFKey._referenced_column = "KPW_ID";
            dbTable.AddForeignKey(dbFKey);

            dbFKey = new DBForeignKey();
            dbFKey._name = "FK_RZO_RezerwacjeOsoby_PAN_Panstwa";
            dbFKey._parent_column = "RZO_PANID";
            dbFKey._referenced_object = "PAN_Panstwa";
            dbFKey._referenced_column = "PAN_ID";
            dbTable.AddForeignKey(dbFKey);

            dbFKey = new DBForeignKey();
            dbFKey._name = "FK_RZO_RezerwacjeOsoby_RZM_RezerwacjeMeldunki";
            dbFKey._parent_column = "RZO_RZMID";
            dbFKey._referenced_object = "RZM_RezerwacjeMeldunki";
            dbFKey._referenced_column = "RZM_ID";
            dbTable.AddForeignKey(dbFKey);

            dbFKey = new DBForeignKey();
            dbFKey._name = "FK_RZO_RezerwacjeOsoby_RZN_RezerwacjeNaglowki";
            dbFKey._parent_column = "RZO_RZNID";
            dbFKey._referenced_object = "RZN_RezerwacjeNaglowki";
            dbFKey._referenced_column = "RZN_ID";
            dbTable.AddForeignKey(dbFKey);

            return dbTable;
        }

    }
}
