/*
 * Builds the schema description of IXR_IspXRoz, whose rows connect an
 * ISP_InternetoweSystemyRezerwacjiPolaczenia row with a ROZ_RodzajeZasobow row and store a
 * required external index text for that connection. CreateTable adds the columns, two non-unique
 * indexes, the clustered primary key on IXR_ID and the two foreign keys. It then returns the new
 * DBTable.
 */
namespace GarleVia
{
    public class T_IXR
    {
        public static DBTable CreateTable()
        {
            DBTable _table = new DBTable();
            _table._Name = "IXR_IspXRoz";

            DBColumn _column;

            _column = new DBColumn();
            _column._name = "IXR_ID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _column._column_prefix = DBColumnPrefixes.HIDE;
            _column._friendly_name = "Indeks IXR";
            _table.AddColumn(_column);

            // IXR_ISPID and IXR_ROZID are both non-nullable, and each has a foreign key below, so
            // a row always refers to existing ISP_ID and ROZ_ID values.
            _column = new DBColumn();
            _column._name = "IXR_ISPID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _column._friendly_name = "Internetowy system rezerwacji";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "IXR_ROZID";
            _column._type = DBTypes.INT;
            _column._is_nullable = false;
            _column._friendly_name = "Rodzaj zasobu";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "IXR_IndeksZewnetrzny";
            _column._type = DBTypes.NVARCHAR_50_;
            _column._is_nullable = false;
            _column._friendly_name = "Indeks w zewnętrznym systemie internetowym";
            _table.AddColumn(_column);

            // IXR_Ilosc and IXR_RodzajIndeksu are the only columns here that do not set
            // _is_nullable, so they keep DBColumn's default.
            _column = new DBColumn();
            _column._name = "IXR_Ilosc";
            _column._type = DBTypes.INT;
            _column._friendly_name = "Ilość alotmentu";
            _column._description = "Ilość przekazana jako dostępna dla ISP";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "IXR_RodzajIndeksu";
            _column._type = DBTypes.NVARCHAR_50_;
            _column._friendly_name = "Rodzaj indeksu";
            _table.AddColumn(_column);

            _column = new DBColumn();
            _column._name = "IXR_Timestamp";
            _column._type = DBTypes.TIMESTAMP;
            _column._is_nullable = false;
            _table.AddColumn(_column);

            DBIndex _key;

            // IX_IXR_DODATKOWY is not unique. The same ISPID and ROZID pair, say 4 and 9, may
            // appear in several rows, for example with different IXR_IndeksZewnetrzny values.
            _key = new DBIndex();
            _key._name = "IX_IXR_DODATKOWY";
            _key.AddField(1, "IXR_ISPID", false);
            _key.AddField(2, "IXR_ROZID", false);
            _table.AddIndex(_key);

            // IX_IXR_IndeksZewnetrzny is not unique either, so a lookup by external index text can
            // return more than one row.
            _key = new DBIndex();
            _key._name = "IX_IXR_IndeksZewnetrzny";
            _key.AddField(1, "IXR_IndeksZewnetrzny", false);
            _table.AddIndex(_key);

            // Only the primary key sets _is_unique, which makes IXR_ID the sole uniqueness rule in
            // this table.
            _key = new DBIndex();
            _key._name = "PK_IXR_IspXRoz";
            _key._is_unique = true;
            _key._is_primary_key = true;
            _key._is_clustered = true;
            _key._is_constraint = true;
            _key.AddField(1,"IXR_ID", false);
            _table.AddIndex(_key);

            DBForeignKey _reference;

            _reference = new DBForeignKey();
            _reference._name = "FK_IXR_IspXRoz_ISP_InternetoweSystemyRezerwacjiPolaczenia";
            _reference._parent_column = "IXR_ISPID";
            _reference._referenced_object = "ISP_InternetoweSystemyRezerwacjiPolaczenia";
            _reference._referenced_column = "ISP_ID";
            _table.AddForeignKey(_reference);

            _reference = new DBForeignKey();
            _reference._name = "FK_IXR_IspXRoz_ROZ_RodzajeZasobow";
            _reference._parent_column = "IXR_ROZID";
            _reference._referenced_object = "ROZ_RodzajeZasobow";
            _reference._referenced_column = "ROZ_ID";
            _table.AddForeignKey(_reference);

            return _table;
        }

    }
}
