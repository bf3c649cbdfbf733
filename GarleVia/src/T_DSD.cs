/*
 * Returns a DBTable that describes DSD_DokumentySprzedazyDynamiczneReceptury. Each row links a
 * header (DSD_DSNID), a sold article (DSD_ARTIDSprzedany), a second article (DSD_ARTID) with a
 * quantity, and an operator. The description has nine non-nullable columns, three secondary
 * indexes plus the clustered primary key, one check constraint that keeps the two article columns
 * different, and four foreign keys, two of them to ART_Artykuly.
 */
namespace GarleVia
{
    public class T_DSD
    {
        public static DBTable CreateTable()
        {
            DBTable _res = new DBTable();
            _res._Name = "DSD_DokumentySprzedazyDynamiczneReceptury";



            DBColumn _column;
            #region kolumny

            _column = new DBColumn();
            _column = new DBColumn();
            _column._name = "DSD_ID";
            _column._type = DBTypes.BIGINT;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSD_DSNID";
            _column._type = DBTypes.BIGINT;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSD_ARTIDSprzedany";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSD_ARTID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSD_ILosc";
            _column._type = DBTypes.DECIMAL_9_3_;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSD_OPRID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSD_CzyRozliczone";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSD_CzyWyslane";
            _column._type = DBTypes.BIT;
            _column._is_nullable = false;
            _res.AddColumn(_column);
            _column = new DBColumn();
            _column._name = "DSD_Timestamp";
            _column._type = DBTypes.TIMESTAMP;
            _column._is_nullable = false;
            _res.AddColumn(_column);

            #endregion



            #region indexy
            // The two single-column indexes serve lookups by sold article or by header alone. The
            // composite index after them orders rows by header, then sold article, then article,
            // so a search for one header and one sold article can use its first two keys.
            DBIndex _index;
            _index = new DBIndex();
            _index._name = "IX_DSD_ARTIDSPrzedany";
            _index.AddField(1, "DSD_ARTIDSprzedany", false, false);
            _res.AddIndex(_index);

            _index = new DBIndex();
            _index._name = "IX_DSD_DSNID";
            _index.AddField(1, "DSD_DSNID", false, false);
            _res.AddIndex(_index);

            _index = new DBIndex();
            // Key positions 1 to 3 fix the column order of this index. Reordering them changes
            // which filters it can seek on, since only a leading prefix of the keys is usable for
            // a seek.
            _index._name = "ix_dsd_dsnidartsprzartid";
            _index.AddField(1, "DSD_DSNID", false, false);
            _index.AddField(2, "DSD_ARTIDSprzedany", false, false);
            _index.AddField(3, "DSD_ARTID", false, false);
            _res.AddIndex(_index);

            _index = new DBIndex();
            _index._name = "PK_DSD_DokumentySprzedazyDynamiczneReceptury";
            _index._is_unique = true;
            _index._is_primary_key = true;
            _index._is_clustered = true;
            _index._is_constraint = true;
            _index.AddField(1, "DSD_ID", false, false);
            _res.AddIndex(_index);
            #endregion

            #region wiezy
            DBCheckConstraint _ck;

            // The constraint text is raw SQL. A row with DSD_ARTIDSprzedany 12 and DSD_ARTID 12
            // fails it, while 12 and 15 passes, so no row can name the same article in both
            // columns.
            _ck = new DBCheckConstraint();
            _ck._name = "CK_DSD_DokumentySprzedazyDynamiczneReceptury";
            _ck._text = "([DSD_ARTID]<>[DSD_ARTIDSprzedany])";
            _res.AddCheckConstraint(_ck);
            #endregion


            #region klucze obce
            DBForeignKey _dbforkey;

            _dbforkey = new DBForeignKey();
            _dbforkey._name = "FK_DSD_DokumentySprzedazyDynamiczneReceptury_ART_Artykuly";
            _dbforkey._parent_column = "DSD_ARTID";
            _dbforkey._referenced_object = "ART_Artykuly";
            _dbforkey._referenced_column = "ART_ID";
            _res.AddForeignKey(_dbforkey);

            // Two foreign keys point at ART_Artykuly.ART_ID, one for each article column, so their
            // names must differ; the trailing 1 keeps this name distinct.
            _dbforkey = new DBForeignKey();
            _dbforkey._name = "FK_DSD_DokumentySprzedazyDynamiczneReceptury_ART_Artykuly1";
            _dbforkey._parent_column = "DSD_ARTIDSprzedany";
            _dbforkey._referenced_object = "ART_Artykuly";
            _dbforkey._referenced_column = "ART_ID";
            _res.AddForeignKey(_dbforkey);

            // These two keys require a matching DSN_DokumentySprzedazyNaglowki header and
            // OPR_Operatorzy operator to exist whenever a row is written.
            _dbforkey = new DBForeignKey();
            _dbforkey._name = "FK_DSD_DokumentySprzedazyDynamiczneReceptury_DSN_DokumentySprzedazyNaglowki";
            _dbforkey._parent_column = "DSD_DSNID";
            _dbforkey._referenced_object = "DSN_DokumentySprzedazyNaglowki";
            _dbforkey._referenced_column = "DSN_ID";
            _res.AddForeignKey(_dbforkey);

            _dbforkey = new DBForeignKey();
            _dbforkey._name = "FK_DSD_DokumentySprzedazyDynamiczneReceptury_OPR_Operatorzy";
            _dbforkey._parent_column = "DSD_OPRID";
            _dbforkey._referenced_object = "OPR_Operatorzy";
            _dbforkey._referenced_column = "OPR_ID";
            _res.AddForeignKey(_dbforkey);

            #endregion

            return _res;

        }
    }
}
