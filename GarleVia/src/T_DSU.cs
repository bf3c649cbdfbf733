/*
 * Returns a DBTable that describes DSU_DokumentySprzedazyUzupelnienie: 43 columns, four indexes
 * and one foreign key, with no check constraints. Rows hang off DSR_DokumentySprzedazyRachunki
 * through DSU_DSRID. That column is required, covered by a unique index and is the only one tied
 * to DSR_ID by a foreign key, so each DSR row has at most one DSU row. Three other BIGINT columns
 * also hold DSR ids, but they are plain values here. The secondary indexes are added before the
 * clustered primary key on DSU_ID.
 */
namespace GarleVia
{
    public class T_DSU
    {
        public static DBTable CreateTable()
        {
            DBTable _res = new DBTable();
            _res._Name = "DSU_DokumentySprzedazyUzupelnienie";



            DBColumn _column;
            #region kolumny

            _column = new DBColumn();
            // Only six of the 43 columns set _is_nullable to false: ID, DSRID, the three BIT flags
            // with a ((0)) default, and Timestamp. Every other column keeps the nullability a new
            // DBColumn starts with.
            _column = new DBColumn();
            _column._name = "DSU_ID";
            _column._type = DBTypes.BIGINT;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            // DSU_DSRID ties the row to DSR_DokumentySprzedazyRachunki. Both the unique index and
            // the foreign key below depend on it, so it must be set on every insert.
            _column._name = "DSU_DSRID";
            _column._type = DBTypes.BIGINT;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_OczekiwanaZaliczka";
            _column._type = DBTypes.DECIMAL_9_2_;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_WplaconaZaliczka";
            _column._type = DBTypes.DECIMAL_9_2_;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_NIPDoParagonu";
            _column._type = DBTypes.NVARCHAR_50_;
            _column._friendly_name = "NIP podany podczas zamknięcia rachunku drukowany na paragonie";
            _res.AddColumn(_column);
            // DSU_DSRIDRachunkuZaliczki holds another DSR id but has no foreign key, only the
            // non-unique index IX_DSU_DSRIDZaliczki below. The database therefore does not check
            // that the referenced row exists, and several DSU rows may share one value.
            _column = new DBColumn();
            _column._name = "DSU_DSRIDRachunkuZaliczki";
            _column._type = DBTypes.BIGINT;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_KwotaDoRozliczeniaKierowcy";
            _column._type = DBTypes.DECIMAL_9_2_;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_RozkazWydrukuPotwierdzeniaKartyKredytowej";
            _column._type = DBTypes.VARCHAR_2000_;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_ZASIDMinibarku";
            _column._type = DBTypes.INT;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_CzyPrzeliczacRachunek";
            _column._type = DBTypes.BIT;
            _column._friendly_name = "Przeliczac rachunek";
            _column._description = "Czy po kazdym bonowaniu w rachunku ma nastąpić przeliczenie rachunku";
            _res.AddColumn(_column);
            // DSU_PRNOrder packs several values into one text column, in the tuple form its
            // description gives. Code that reads it must parse that text itself, because the
            // values have no separate columns.
            _column = new DBColumn();
            _column._name = "DSU_PRNOrder";
            _column._type = DBTypes.NVARCHAR_1000_;
            _column._friendly_name = "Porządek promocji";
            _column._description = "Pole służące do sterowania wybraniem promocji w rachunku(PRNID,CzyWlaczone,Nr)";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_NumerPrzywolywacza";
            _column._type = DBTypes.NVARCHAR_50_;
            _res.AddColumn(_column);
            // DSU_CzyWyslane, DSU_CzyUtworzonaPrzezStroneWeb and DSU_CzyFakturaUproszczona share
            // one pattern: a non-null BIT with ((0)) as its default. Rows inserted without these
            // columns therefore read 0, not NULL.
            _column = new DBColumn();
            _column._name = "DSU_CzyWyslane";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_TZRIDWybrany";
            _column._type = DBTypes.TINYINT;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_IloscRachunkowWstepnych";
            _column._type = DBTypes.TINYINT;
            _column._friendly_name = "Ilość wydrukowanych rachunków wstępnych";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_DataOstatniegoRachunkuWstepnego";
            _column._type = DBTypes.SMALLDATETIME;
            _column._friendly_name = "Data i czas wydruku ostatniego rachunku wstępnego";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_FRBIDNapiwek";
            _column._type = DBTypes.INT;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_KwotaPierwszejWplaty";
            _column._type = DBTypes.DECIMAL_19_2_;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_FPLIDDruga";
            _column._type = DBTypes.TINYINT;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_KwotaDrugiejWplaty";
            _column._type = DBTypes.DECIMAL_19_2_;
            _res.AddColumn(_column);
            // The three Platnosc columns are free text. Nothing here, such as a check constraint,
            // limits DSU_PlatnoscStatus to a fixed set of values.
            _column = new DBColumn();
            _column._name = "DSU_PlatnoscID";
            _column._type = DBTypes.NVARCHAR_50_;
            _column._friendly_name = "Płatność ID";
            _column._description = "Identyfikator płatności online (PBI)";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_PlatnoscStatus";
            _column._type = DBTypes.NVARCHAR_50_;
            _column._friendly_name = "Płatność Status";
            _column._description = "Status płatności online (PBI)";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_PlatnoscInfo";
            _column._type = DBTypes.NVARCHAR_255_;
            _column._friendly_name = "Płatność Info";
            _column._description = "Informacja dodatkowa dotycząca płatności online (PBI)";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_KwotaRabatuKwotowego";
            _column._type = DBTypes.DECIMAL_19_2_;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_KwotaNapiwkuKwotowego";
            _column._type = DBTypes.DECIMAL_19_2_;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_StatusOnline";
            _column._type = DBTypes.NVARCHAR_50_;
            _res.AddColumn(_column);
            // DSU_DSRIDDoJakiegoRobionoZwrot, and DSU_DSRIDPrzeslanego further down, also hold DSR
            // ids but have neither an index nor a foreign key, so a lookup by either column has no
            // index here to seek on.
            _column = new DBColumn();
            _column._name = "DSU_DSRIDDoJakiegoRobionoZwrot";
            _column._type = DBTypes.BIGINT;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_KartaLoyaltyPlant";
            _column._type = DBTypes.NVARCHAR_100_;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_WysylkaLoyaltyPlant";
            _column._type = DBTypes.SMALLDATETIME;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_KartaBoneter";
            _column._type = DBTypes.NVARCHAR_100_;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_WysylkaBoneter";
            _column._type = DBTypes.SMALLDATETIME;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_DataWykonaniaStornaCalosci";
            _column._type = DBTypes.SMALLDATETIME;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_DSRIDPrzeslanego";
            _column._type = DBTypes.BIGINT;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_CzasPlatnosciInternetowej";
            _column._type = DBTypes.SMALLDATETIME;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_CzyUtworzonaPrzezStroneWeb";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_PSOID";
            _column._type = DBTypes.TINYINT;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_NumerPlatnosci";
            _column._type = DBTypes.NVARCHAR_100_;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_SPIID";
            _column._type = DBTypes.TINYINT;
            _res.AddColumn(_column);
            // Only this column and the next set _column_prefix to HIDE; every other column in the
            // table leaves it unset.
            _column = new DBColumn();
            _column._name = "DSU_NumerPlatnosciZALTAREN";
            _column._type = DBTypes.VARCHAR_50_;
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "Identyfikator platnosci nadawany przez BookingZALTAREN";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_DataNadaniaNumeruPlatnosciZALTAREN";
            _column._type = DBTypes.SMALLDATETIME;
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "Termin przypisania numeru platnosci ONLINE";
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_KodyJPK";
            _column._type = DBTypes.NVARCHAR_100_;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSU_CzyFakturaUproszczona";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _column._default_value = "((0))";
            _res.AddColumn(_column);
            // The server maintains this row version itself, so it changes on every update of the
            // row and cannot be supplied on insert.
            _column = new DBColumn();
            _column._name = "DSU_Timestamp";
            _column._type = DBTypes.TIMESTAMP;
            _column._is_nullable = false;
            _res.AddColumn(_column);

            #endregion



            #region indexy
            DBIndex _index;
            // The index is unique on DSU_DSRID, so a second row with, say, DSU_DSRID 100 is
            // rejected when one already exists, which keeps at most one DSU row per DSR row. The
            // value 80 leaves free space in index pages for new keys, if it is passed through as
            // the SQL Server fill factor.
            _index = new DBIndex();
            _index._name = "IX_DSU_DokumentySprzedazyUzupelnienie";
            _index._is_unique = true;
            _index._index_fill_factor = 80;
            _index.AddField(1, "DSU_DSRID", false, false);
            _res.AddIndex(_index);

            _index = new DBIndex();
            _index._name = "IX_DSU_DSRIDZaliczki";
            _index.AddField(1, "DSU_DSRIDRachunkuZaliczki", false, false);
            _res.AddIndex(_index);

            // The index on DSU_NumerPlatnosci is not unique, so two rows may carry the same
            // payment number and a lookup by number can return several rows.
            _index = new DBIndex();
            _index._name = "IX_DSU_NumerPlatnosci";
            _index.AddField(1, "DSU_NumerPlatnosci", false, false);
            _res.AddIndex(_index);

            // The clustered primary key is on DSU_ID rather than DSU_DSRID. Rows are ordered by
            // their own id, and lookups by DSR id go through the unique index above.
            _index = new DBIndex();
            _index._name = "PK_DSU_DokumentySprzedazyUzupelnienie";
            _index._is_unique = true;
            _index._is_primary_key = true;
            _index._is_clustered = true;
            _index._is_constraint = true;
            _index.AddField(1, "DSU_ID", false, false);
            _res.AddIndex(_index);
            #endregion

            #region wiezy
            DBCheckConstraint _ck;


            #endregion


            #region klucze obce
            DBForeignKey _dbforkey;

            // This is the only foreign key. Of the four columns holding DSR ids, only DSU_DSRID is
            // checked against DSR_DokumentySprzedazyRachunki.
            _dbforkey = new DBForeignKey();
            _dbforkey._name = "FK_DSU_DokumentySprzedazyUzupelnienie_DSR_DokumentySprzedazyRachunki";
            _dbforkey._parent_column = "DSU_DSRID";
            _dbforkey._referenced_object = "DSR_DokumentySprzedazyRachunki";
            _dbforkey._referenced_column = "DSR_ID";
            _res.AddForeignKey(_dbforkey);

            #endregion

            return _res;

        }
    }
}
