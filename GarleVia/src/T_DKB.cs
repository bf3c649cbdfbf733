/*
 * Builds a DBTable description of DKB_DokumentyKasowoBankowe, with one row per document holding
 * its date, number, amount, flags and links to many other tables. The static CreateTable creates a
 * new object on each call and adds, in this order, twenty-seven columns, nine indexes, two check
 * constraints and fourteen foreign keys before returning it. Fourteen columns are parents of
 * foreign keys. Four of them (DKB_SSPID, DKB_DORID, DKB_OPRID and DKB_FPLID) are non-nullable. The
 * other ten leave _is_nullable unset, so which links a document needs depends on the DBColumn
 * default.
 */
using System.Windows.Forms;
using ADONET = System.Data.SqlClient;

namespace GarleVia {
    public class T_DKB {
        #region CreateTable
        /// <summary>
        /// Every call rebuilds the whole description from literals, so editing one block affects
        /// only the column, index or constraint it declares.
        /// </summary>
        public static DBTable CreateTable() // structure for table DKB_DokumentyKasowoBankowe
        {
            DBTable _table_info = new DBTable();

            _table_info._Name = "DKB_DokumentyKasowoBankowe";

            DBColumn _dbcolumn = new DBColumn();

            {
                {
                    // Each block allocates its own DBColumn, so a default or nullability flag set
                    // for one column never carries into the next.
                    _dbcolumn = new DBColumn();
                    // DKB_ID is BIGINT and serves as the clustered primary key. Through
                    // CK_DKB_NumerWiekszyOdZera, it must also exceed zero.
                    _dbcolumn._name = "DKB_ID";
                    _dbcolumn._type = DBTypes.BIGINT;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // The document date is required. It is indexed by IX_DKB_DATA and must be
                    // later than the literal in CK_DKB_DataWiekszaOdNajmniejszejDopuszczalnej.
                    _dbcolumn._name = "DKB_DataDokumentu";
                    _dbcolumn._type = DBTypes.SMALLDATETIME;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // This is one of the four required references. It must match an existing
                    // SSP_StanowiskaSprzedazy.SSP_ID and also has its own index, IX_DKB_SSPID.
                    _dbcolumn._name = "DKB_SSPID";
                    _dbcolumn._type = DBTypes.INT;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DKB_Opis";
                    _dbcolumn._type = DBTypes.NVARCHAR_1000_;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // DKB_DORID is a required TINYINT referencing DOR_DokumentyRodzaje.DOR_ID. It
                    // is separate from DKB_DKRID further down, which points at
                    // DKR_DokumentyKasowoBankoweRodzaje.
                    _dbcolumn._name = "DKB_DORID";
                    _dbcolumn._type = DBTypes.TINYINT;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // DKB_KONID and DKB_KDDID leave _is_nullable unset, like the sales,
                    // reservation and group references below. Whenever a value is given, it must
                    // still match its foreign key target.
                    _dbcolumn._name = "DKB_KONID";
                    _dbcolumn._type = DBTypes.INT;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DKB_KDDID";
                    _dbcolumn._type = DBTypes.INT;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // The amount is required and has no default, and no check constraint in this
                    // table limits its sign or size.
                    _dbcolumn._name = "DKB_Kwota";
                    _dbcolumn._type = DBTypes.DECIMAL_19_2_;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // DKB_FVNID, DKB_DSRID and DKB_DSNID are BIGINT references. Each gets its own
                    // non-unique index below as well as a foreign key, so lookups by any one of
                    // them have an index to use.
                    _dbcolumn._name = "DKB_FVNID";
                    _dbcolumn._type = DBTypes.BIGINT;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DKB_DSRID";
                    _dbcolumn._type = DBTypes.BIGINT;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DKB_DSNID";
                    _dbcolumn._type = DBTypes.BIGINT;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // DKB_NrDokumentu is a required INT that must exceed zero. No unique index
                    // covers it, so this description does not stop two documents from sharing a
                    // number.
                    _dbcolumn._name = "DKB_NrDokumentu";
                    _dbcolumn._type = DBTypes.INT;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // This required text form of the number is stored separately from
                    // DKB_NrDokumentu, and no constraint here ties the two together.
                    _dbcolumn._name = "DKB_PelnyNrDokumentu";
                    _dbcolumn._type = DBTypes.NVARCHAR_50_;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // DKB_DataModyfikacji leaves _is_nullable unset, while DKB_DataZalozenia below
                    // sets it to false. Only the creation date is forced to be present on insert.
                    _dbcolumn._name = "DKB_DataModyfikacji";
                    _dbcolumn._type = DBTypes.SMALLDATETIME;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DKB_DataZalozenia";
                    _dbcolumn._type = DBTypes.SMALLDATETIME;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // DKB_OPRID is required, so every document must name an existing
                    // OPR_Operatorzy.OPR_ID.
                    _dbcolumn._name = "DKB_OPRID";
                    _dbcolumn._type = DBTypes.INT;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DKB_FPLID";
                    _dbcolumn._type = DBTypes.TINYINT;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // DKB_DOGID is the only SMALLINT reference here. It points at
                    // DOG_DokumentyGrupy.DOG_ID and has no index of its own.
                    _dbcolumn._name = "DKB_DOGID";
                    _dbcolumn._type = DBTypes.SMALLINT;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // DKB_RZNID and DKB_RZMID reference RZN_RezerwacjeNaglowki and
                    // RZM_RezerwacjeMeldunki respectively, and each has its own index below.
                    _dbcolumn._name = "DKB_RZNID";
                    _dbcolumn._type = DBTypes.BIGINT;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DKB_RZMID";
                    _dbcolumn._type = DBTypes.BIGINT;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // This is a second link to DSN_DokumentySprzedazyNaglowki alongside DKB_DSNID.
                    // Because both point at DSN_ID, its foreign key needs the distinct name ending
                    // in 1.
                    _dbcolumn._name = "DKB_DSNIDBiezacejZmiany";
                    _dbcolumn._type = DBTypes.BIGINT;
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DKB_KwotaPrzeliczona";
                    _dbcolumn._type = DBTypes.DECIMAL_19_2_;
                    // This column has a default of 0 but leaves _is_nullable unset, unlike the two
                    // flags below, which set both.
                    _dbcolumn._default_value = "((0))";
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DKB_CzyWyslane";
                    _dbcolumn._type = DBTypes.BIT;
                    _dbcolumn._is_nullable = false;
                    // Both flags are required and default to 0, so an insert that omits them
                    // stores 0.
                    _dbcolumn._default_value = "((0))";
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DKB_CzyZaplataRachunkuHotelowego";
                    _dbcolumn._type = DBTypes.BIT;
                    _dbcolumn._is_nullable = false;
                    _dbcolumn._default_value = "((0))";
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // Only this column and DKB_DKRID carry a friendly name in this table; all the
                    // others have neither a friendly name nor a description.
                    _dbcolumn._name = "DKB_DataWyslaniaDoBanku";
                    _dbcolumn._type = DBTypes.SMALLDATETIME;
                    _dbcolumn._friendly_name = "Data wysłania dokumentu do banku";
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    // DKB_DKRID is an optional TINYINT whose value, when present, must match
                    // DKR_DokumentyKasowoBankoweRodzaje.DKR_ID. It has no index of its own.
                    _dbcolumn._name = "DKB_DKRID";
                    _dbcolumn._type = DBTypes.TINYINT;
                    _dbcolumn._friendly_name = "Rodzaj dokumentu";
                    _table_info.AddColumn(_dbcolumn);
                }

                {
                    _dbcolumn = new DBColumn();
                    _dbcolumn._name = "DKB_Timestamp";
                    _dbcolumn._type = DBTypes.TIMESTAMP;
                    _dbcolumn._is_nullable = false;
                    _table_info.AddColumn(_dbcolumn);
                }
            }

            DBIndex _dbindex = new DBIndex();

            {
                _dbindex = new DBIndex();
                // All eight secondary indexes have a single column, and none sets the unique,
                // primary key or constraint flags. Each covers either the document date or one
                // reference column; this first one covers DKB_DSNID.
                _dbindex._name = "ID_DKB_DSNID";
                _dbindex.AddField(1, "DKB_DSNID", false, false);
                _table_info.AddIndex(_dbindex);
            }

            {
                _dbindex = new DBIndex();
                _dbindex._name = "IX_DKB_DATA";
                _dbindex.AddField(1, "DKB_DataDokumentu", false, false);
                _table_info.AddIndex(_dbindex);
            }

            {
                _dbindex = new DBIndex();
                // This index covers the second sales header link, so both DSN references can be
                // searched through an index.
                _dbindex._name = "IX_DKB_DSNIDBIezacejZMIANY";
                _dbindex.AddField(1, "DKB_DSNIDBiezacejZmiany", false, false);
                _table_info.AddIndex(_dbindex);
            }

            {
                _dbindex = new DBIndex();
                _dbindex._name = "IX_DKB_DSRID";
                _dbindex.AddField(1, "DKB_DSRID", false, false);
                _table_info.AddIndex(_dbindex);
            }

            {
                _dbindex = new DBIndex();
                _dbindex._name = "IX_DKB_FVNID";
                _dbindex.AddField(1, "DKB_FVNID", false, false);
                _table_info.AddIndex(_dbindex);
            }

            {
                _dbindex = new DBIndex();
                _dbindex._name = "IX_DKB_RZMID";
                _dbindex.AddField(1, "DKB_RZMID", false, false);
                _table_info.AddIndex(_dbindex);
            }

            {
                _dbindex = new DBIndex();
                _dbindex._name = "IX_DKB_RZNID";
                _dbindex.AddField(1, "DKB_RZNID", false, false);
                _table_info.AddIndex(_dbindex);
            }

            {
                _dbindex = new DBIndex();
                _dbindex._name = "IX_DKB_SSPID";
                _dbindex.AddField(1, "DKB_SSPID", false, false);
                _table_info.AddIndex(_dbindex);
            }

            {
                _dbindex = new DBIndex();
                // The clustered primary key on DKB_ID is the only unique index in the table.
                _dbindex._name = "PK_DKB_DokumentyKasowoBankowe";
                _dbindex._is_unique = true;
                _dbindex._is_primary_key = true;
                _dbindex._is_clustered = true;
                _dbindex._is_constraint = true;
                _dbindex.AddField(1, "DKB_ID", false, false);
                _table_info.AddIndex(_dbindex);
            }

            DBCheckConstraint _checkConstraint = new DBCheckConstraint();

            {
                _checkConstraint = new DBCheckConstraint();
                _checkConstraint._name = "CK_DKB_DataWiekszaOdNajmniejszejDopuszczalnej";
                // The comparison is strict against a literal date. A document dated at midnight of
                // that day fails, while any later time, even on the same day, passes, because
                // smalldatetime keeps the time of day.
                _checkConstraint._text = "([DKB_DataDokumentu]>'2009.01.01')";
                _table_info.AddCheckConstraint(_checkConstraint);
            }

            {
                _checkConstraint = new DBCheckConstraint();
                _checkConstraint._name = "CK_DKB_NumerWiekszyOdZera";
                // This single check covers two columns: both DKB_NrDokumentu and DKB_ID must be
                // above zero. A row with number 1 but ID 0 is rejected as a whole.
                _checkConstraint._text = "([DKB_NrDokumentu]>(0) AND [DKB_ID]>(0))";
                _table_info.AddCheckConstraint(_checkConstraint);
            }

            DBForeignKey _dbForeignKey = new DBForeignKey();

            {
                _dbForeignKey = new DBForeignKey();
                // Each foreign key names one parent column in this table and the ID column it must
                // match in the referenced table. The fourteen keys cover every reference column
                // declared above.
                _dbForeignKey._name = "FK_DKB_DokumentyKasowoBankowe_DKR_DokumentyKasowoBankoweRodzaje";
                _dbForeignKey._parent_column = "DKB_DKRID";
                _dbForeignKey._referenced_object = "DKR_DokumentyKasowoBankoweRodzaje";
                _dbForeignKey._referenced_column = "DKR_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                _dbForeignKey._name = "FK_DKB_DokumentyKasowoBankowe_DOG_DokumentyGrupy";
                _dbForeignKey._parent_column = "DKB_DOGID";
                _dbForeignKey._referenced_object = "DOG_DokumentyGrupy";
                _dbForeignKey._referenced_column = "DOG_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                _dbForeignKey._name = "FK_DKB_DokumentyKasowoBankowe_DOR_DokumentyRodzaje";
                _dbForeignKey._parent_column = "DKB_DORID";
                _dbForeignKey._referenced_object = "DOR_DokumentyRodzaje";
                _dbForeignKey._referenced_column = "DOR_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                _dbForeignKey._name = "FK_DKB_DokumentyKasowoBankowe_DSN_DokumentySprzedazyNaglowki";
                _dbForeignKey._parent_column = "DKB_DSNID";
                _dbForeignKey._referenced_object = "DSN_DokumentySprzedazyNaglowki";
                _dbForeignKey._referenced_column = "DSN_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                // This key has the same target as the previous one but starts from
                // DKB_DSNIDBiezacejZmiany. The trailing 1 keeps the two constraint names distinct.
                _dbForeignKey._name = "FK_DKB_DokumentyKasowoBankowe_DSN_DokumentySprzedazyNaglowki1";
                _dbForeignKey._parent_column = "DKB_DSNIDBiezacejZmiany";
                _dbForeignKey._referenced_object = "DSN_DokumentySprzedazyNaglowki";
                _dbForeignKey._referenced_column = "DSN_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                _dbForeignKey._name = "FK_DKB_DokumentyKasowoBankowe_DSR_DokumentySprzedazyRachunki";
                _dbForeignKey._parent_column = "DKB_DSRID";
                _dbForeignKey._referenced_object = "DSR_DokumentySprzedazyRachunki";
                _dbForeignKey._referenced_column = "DSR_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                // DKB_FPLID is required, so every row must carry a value present in
                // FPL_FormyPlatnosci.FPL_ID.
                _dbForeignKey._name = "FK_DKB_DokumentyKasowoBankowe_FPL_FormyPlatnosci";
                _dbForeignKey._parent_column = "DKB_FPLID";
                _dbForeignKey._referenced_object = "FPL_FormyPlatnosci";
                _dbForeignKey._referenced_column = "FPL_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                _dbForeignKey._name = "FK_DKB_DokumentyKasowoBankowe_FVN_FakturyVATNaglowki";
                _dbForeignKey._parent_column = "DKB_FVNID";
                _dbForeignKey._referenced_object = "FVN_FakturyVATNaglowki";
                _dbForeignKey._referenced_column = "FVN_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                _dbForeignKey._name = "FK_DKB_DokumentyKasowoBankowe_KDD_KontrahenciDoDokumentow";
                _dbForeignKey._parent_column = "DKB_KDDID";
                _dbForeignKey._referenced_object = "KDD_KontrahenciDoDokumentow";
                _dbForeignKey._referenced_column = "KDD_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                _dbForeignKey._name = "FK_DKB_DokumentyKasowoBankowe_KON_Kontrahenci";
                _dbForeignKey._parent_column = "DKB_KONID";
                _dbForeignKey._referenced_object = "KON_Kontrahenci";
                _dbForeignKey._referenced_column = "KON_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                // DKB_OPRID is non-nullable, so this key applies to every row rather than only to
                // rows that fill the column.
                _dbForeignKey._name = "FK_DKB_DokumentyKasowoBankowe_OPR_Operatorzy";
                _dbForeignKey._parent_column = "DKB_OPRID";
                _dbForeignKey._referenced_object = "OPR_Operatorzy";
                _dbForeignKey._referenced_column = "OPR_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                _dbForeignKey._name = "FK_DKB_DokumentyKasowoBankowe_RZM_RezerwacjeMeldunki";
                _dbForeignKey._parent_column = "DKB_RZMID";
                _dbForeignKey._referenced_object = "RZM_RezerwacjeMeldunki";
                _dbForeignKey._referenced_column = "RZM_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                _dbForeignKey._name = "FK_DKB_DokumentyKasowoBankowe_RZN_RezerwacjeNaglowki";
                _dbForeignKey._parent_column = "DKB_RZNID";
                _dbForeignKey._referenced_object = "RZN_RezerwacjeNaglowki";
                _dbForeignKey._referenced_column = "RZN_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                // This is the last of the fourteen keys. Because DKB_SSPID is required and
                // indexed, every document is tied to an existing SSP_StanowiskaSprzedazy row, and
                // searches by that column can use IX_DKB_SSPID.
                _dbForeignKey._name = "FK_DKB_DokumentyKasowoBankowe_SSP_StanowiskaSprzedazy";
                _dbForeignKey._parent_column = "DKB_SSPID";
                _dbForeignKey._referenced_object = "SSP_StanowiskaSprzedazy";
                _dbForeignKey._referenced_column = "SSP_ID";
                _table_info.AddForeignKey(_dbForeignKey);
            }

            return _table_info;
        }
        #endregion
    }
}
