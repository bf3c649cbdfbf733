/*
 * Builds the in-memory description of KMS_KomunikacjaSterowanie, a control table for communication
 * between databases. Each row names a target by two INT numbers (KMS_LOKNr, KMS_STANr) and holds
 * eleven required BIT switches plus a text list of table prefixes in KMS_Order. The key is a
 * clustered primary key on KMS_ID. Unlike the other tables here, columns also carry a _description
 * alongside the label, except for the last three flags.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_KMS
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "KMS_KomunikacjaSterowanie";
            DBColumn c;

            c = new DBColumn();
            c._name = "KMS_ID";
            // KMS_ID is hidden from display but is still the clustered key. It is required and has
            // no default in this description.
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = "Indeks";
            c._description = "Indeks tabeli sterowania komunikacją";
            t.AddColumn(c);

            c = new DBColumn();
            // The site and station numbers are plain INTs with no foreign key here, so nothing in
            // this table ties them to another table. Both leave _is_nullable at DBColumn's
            // default.
            c._name = "KMS_LOKNr";
            c._type = DBTypes.INT;
            c._friendly_name = "Lokal";
            c._description = "Numer lokalu którego dotyczy zapis";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KMS_STANr";
            c._type = DBTypes.INT;
            c._friendly_name = "Stanowisko";
            c._description = "Numer stanowiska, którego dotyczy zapis";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KMS_CzyZablokowany";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            // Defaulting to 0 means a new row starts unblocked.
            c._default_value = "((0))";
            c._friendly_name = "Zablokowany";
            c._description = "Stanowisko jest tymczasowo zablokowane";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KMS_CzySprawdzacSchematy";
            // The flag defaults split into two groups. Schema checking, dictionary sync and
            // transaction sync default to 1, and all eight other flags default to 0, so a row that
            // sets no flags has exactly those three on.
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((1))";
            c._friendly_name = "Sprawdź schematy";
            c._description = "Przerywać komunikację gdy bazy nie mają zgodnych schamatów";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KMS_CzySynchronizowacSlowniki";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((1))";
            c._friendly_name = "Synchronizuj słowniki";
            c._description = "Wykonywać synchronizację tabel słownikowych";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KMS_CzySynchronizowacTransakcje";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((1))";
            c._friendly_name = "Synchronizuj transakcje";
            c._description = "Wykonywać synchronizację tabel transakcyjnych";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KMS_CzySynchronizowacNieusuwalne";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((0))";
            c._friendly_name = "Synchronizuj stałe";
            c._description = "Wykonywać synchronizację tabel stałych";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KMS_CzySynchronizowacPliki";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((0))";
            c._friendly_name = "Synchronizuj pliki";
            c._description = "Synchronizować binaria programu";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KMS_CzySynchronizowacObiekty";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((0))";
            c._friendly_name = "Synchronizuj obiekty";
            c._description = "Synchronizować procedury i funkcje bazy danych";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KMS_CzySynchronizowacStrukture";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((0))";
            c._friendly_name = "Synchronizuj strukturę";
            c._description = "Synchronizować strukturę tabel bazy danych";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KMS_Order";
            // This method only declares the column as NVARCHAR_1000_; it does not check the format
            // of the prefix list.
            c._type = DBTypes.NVARCHAR_1000_;
            c._friendly_name = "Kolejność";
            c._description = "Lista prefiksów tabel określających, które tabele w synchronizacji mają być preferowane";
            t.AddColumn(c);

            c = new DBColumn();
            // The last three flags set no _description, so each carries only its label, and like
            // the flags above each is required with a default of 0.
            c._name = "KMS_CzySynchronizowacDS";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((0))";
            c._friendly_name = "Czy synchronizowac DS";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KMS_CzySynchronizowacINF";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((0))";
            c._friendly_name = "Czy synchronizowac INF";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KMS_CzySynchronizowacTMO";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((0))";
            c._friendly_name = "Czy synchronizowac TMO";
            t.AddColumn(c);

            DBIndex i;

            i = new DBIndex();
            // The only index is the clustered primary key; no index covers the site and station
            // pair, so several rows may name the same target.
            i._name = "PK_KMS_KomunikacjaSterowanie";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "KMS_ID", false, false);

            t.AddIndex(i);

            return t;
        }
    }
}
