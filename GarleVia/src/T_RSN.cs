/*
 * Builds a DBTable description of RSN_RezerwacjeStolikowNaglowki in one static call. The
 * description holds twenty columns with their types, nullability and default expressions, one
 * clustered primary key on RSN_ID, and seven foreign keys to other tables. Each call creates and
 * returns a new DBTable and keeps no state of its own. The method only fills that object through
 * AddColumn, AddIndex and AddForeignKey.
 */
namespace GarleVia
{
    public class T_RSN
    {
        /// <summary>
        /// Every foreign key below names a column added earlier in this method by its exact _name
        /// string, so renaming a column means renaming it in its foreign key as well.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "RSN_RezerwacjeStolikowNaglowki";
            DBColumn column = new DBColumn();
            // A fresh DBColumn is assigned before every column so that no setting from the
            // previous column, such as _is_nullable = false or a default value, carries over into
            // the next one.
            column = new DBColumn();
            column._name = "RSN_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_Symbol";
            column._type = DBTypes.NCHAR_10_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_Tytul";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            table.AddColumn(column);
            // RSN_Opis, like every other column here that does not set _is_nullable, keeps
            // whatever DBColumn gives by default; nullability is stated only for the columns that
            // must be filled.
            column = new DBColumn();
            column._name = "RSN_Opis";
            column._type = DBTypes.NVARCHAR_1000_;
            table.AddColumn(column);
            // RSN_SSGID is SMALLINT, the same type as SXA_SSGID, which references the same SSG_ID
            // column; a foreign key column must match the type of the key it points at, so change
            // them together.
            column = new DBColumn();
            column._name = "RSN_SSGID";
            column._type = DBTypes.SMALLINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_STOID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_KONID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_OPRID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_RSEID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_RSSID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            // RSN_CzasWykonania is the only required time column: it is non-nullable and gets the
            // expression text (getdate()), so a row inserted without it takes the server's current
            // date and time, while RSN_CzasPoczatek and RSN_CzasKoniec do not set _is_nullable.
            column = new DBColumn();
            column._name = "RSN_CzasWykonania";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            column._default_value = @"(getdate())";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_CzasPoczatek";
            column._type = DBTypes.SMALLDATETIME;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_CzasKoniec";
            column._type = DBTypes.SMALLDATETIME;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_Etykieta";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_Status";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_Typ";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_ReminderInfo";
            column._type = DBTypes.NVARCHAR_1000_;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_RecurrenceInfo";
            column._type = DBTypes.NVARCHAR_1000_;
            table.AddColumn(column);
            // Both bit flags, this one and RSN_CzyWyslane, are non-nullable with default ((0)), so
            // a new row starts with both cleared unless the insert sets them.
            column = new DBColumn();
            column._name = "RSN_CzyCalyDzien";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = @"((0))";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = @"((0))";
            table.AddColumn(column);
            // RSN_DSNID is BIGINT and does not set _is_nullable; it is the parent column of the
            // first foreign key below, pointing at DSN_ID.
            column = new DBColumn();
            column._name = "RSN_DSNID";
            column._type = DBTypes.BIGINT;
            column._friendly_name = "Pole stworzone po to by dało się powiązać rezerwację stolika z dokumentem planowania imprez";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RSN_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            table.AddColumn(column);
            // The primary key is a unique, clustered constraint on RSN_ID alone, added as field 1;
            // the two false arguments to AddField are passed the same way for every index field in
            // these tables.
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_RSN_RezerwacjeStolikowNaglowki";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "RSN_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint check_constraint = new DBCheckConstraint();
            // Seven foreign keys follow, one for each of DSNID, KONID, OPRID, RSEID, RSSID, SSGID
            // and STOID. Of their parent columns only RSN_OPRID and RSN_SSGID set _is_nullable to
            // false; the other five leave it at DBColumn's default.
            DBForeignKey foreign_key = new DBForeignKey();
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_RSN_RezerwacjeStolikowNaglowki_DSN_DokumentySprzedazyNaglowki";
            foreign_key._parent_column = "RSN_DSNID";
            foreign_key._referenced_object = "DSN_DokumentySprzedazyNaglowki";
            foreign_key._referenced_column = "DSN_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_RSN_RezerwacjeStolikowNaglowki_KON_Kontrahenci";
            foreign_key._parent_column = "RSN_KONID";
            foreign_key._referenced_object = "KON_Kontrahenci";
            foreign_key._referenced_column = "KON_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_RSN_RezerwacjeStolikowNaglowki_OPR_Operatorzy";
            foreign_key._parent_column = "RSN_OPRID";
            foreign_key._referenced_object = "OPR_Operatorzy";
            foreign_key._referenced_column = "OPR_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_RSN_RezerwacjeStolikowNaglowki_RSE_RezerwacjeStolikowEtykiety";
            foreign_key._parent_column = "RSN_RSEID";
            foreign_key._referenced_object = "RSE_RezerwacjeStolikowEtykiety";
            foreign_key._referenced_column = "RSE_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_RSN_RezerwacjeStolikowNaglowki_RSS_RezerwacjeStolikowStatusy";
            foreign_key._parent_column = "RSN_RSSID";
            foreign_key._referenced_object = "RSS_RezerwacjeStolikowStatusy";
            foreign_key._referenced_column = "RSS_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_RSN_RezerwacjeStolikowNaglowki_SSG_StanowiskaSprzedazyGrupy";
            foreign_key._parent_column = "RSN_SSGID";
            foreign_key._referenced_object = "SSG_StanowiskaSprzedazyGrupy";
            foreign_key._referenced_column = "SSG_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_RSN_RezerwacjeStolikowNaglowki_STO_Stoliki";
            foreign_key._parent_column = "RSN_STOID";
            foreign_key._referenced_object = "STO_Stoliki";
            foreign_key._referenced_column = "STO_ID";
            table.AddForeignKey(foreign_key);
            return table;
        }
    }
}
