/*
 * Builds a DBTable for RZB_RezerwacjeObciazenia, the widest table in this set, with forty-five
 * columns and a clustered primary key on the BIGINT column RZB_ID. Only three columns are bound to
 * other tables by foreign keys: RZB_RZNID (required), RZB_RZLID and RZB_TOHID. The many other
 * columns whose names contain ID, such as RZB_RZMID, RZB_ARTID or the Powod group, are plain
 * values with no constraint. No index besides the primary key is declared.
 */
namespace GarleVia
{
  public class T_RZB
  {
    public static DBTable CreateTable()
    {
      var table = new DBTable();
      table._Name = "RZB_RezerwacjeObciazenia";

      var column = new DBColumn();
      column = new DBColumn();
      column._name = "RZB_ID";
      column._type = DBTypes.BIGINT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      // These two columns use BIGINT, the same type as RZB_ID, so they can hold any key of this
      // table. No foreign key is declared on them, so the schema does not check that such a row
      // exists.
      column._name = "RZB_RZBIDPierwszegoScalonego";
      column._type = DBTypes.BIGINT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_RZBIDGlownegoRozdzielonego";
      column._type = DBTypes.BIGINT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_RZNID";
      column._type = DBTypes.BIGINT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      // RZB_RZLID leaves nullability at the DBColumn default yet has a foreign key to
      // RZL_RezerwacjeLinijki, and a NULL value, if allowed, is not checked against that table. By
      // contrast, RZB_RZNID is NOT NULL and must always match an RZN_RezerwacjeNaglowki row.
      column._name = "RZB_RZLID";
      column._type = DBTypes.BIGINT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_RZMID";
      column._type = DBTypes.BIGINT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_ARTID";
      column._type = DBTypes.INT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_NrRachunku";
      column._type = DBTypes.INT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_SSGID";
      column._type = DBTypes.INT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_STAID";
      column._type = DBTypes.INT;
      table.AddColumn(column);

      column = new DBColumn();
      // DECIMAL(9,3) keeps three decimal places within nine digits, so quantities go up to
      // 999999.999, and a value such as 1.2345 is rounded to 1.235 when stored.
      column._name = "RZB_IloscOryginalna";
      column._type = DBTypes.DECIMAL_9_3_;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_IloscPoRozdzieleniu";
      column._type = DBTypes.DECIMAL_9_3_;
      table.AddColumn(column);

      column = new DBColumn();
      // Prices use DECIMAL(9,2), seven digits before the point and two after, so the largest
      // storable price is 9999999.99.
      column._name = "RZB_CenaBruttoOryginalna";
      column._type = DBTypes.DECIMAL_9_2_;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_CenaNominalna";
      column._type = DBTypes.DECIMAL_9_2_;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      // RZB_JEMIDSprzedazy is TINYINT, which allows 0 to 255.
      column._name = "RZB_JEMIDSprzedazy";
      column._type = DBTypes.TINYINT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      // The VAT percentage uses the three-decimal quantity scale rather than the price scale, so a
      // rate of 23 is stored as 23.000 and fractional rates keep three decimals.
      column._name = "RZB_VATProcent";
      column._type = DBTypes.DECIMAL_9_3_;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      // CHAR(3) is fixed-length: a shorter symbol such as 'A' is padded with spaces to three
      // characters when stored, and anything longer than three is rejected.
      column._name = "RZB_VATSymbol";
      column._type = DBTypes.CHAR_3_;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      // All date columns here use SMALLDATETIME, which keeps minutes but not seconds. Only
      // RZB_DataDodania is required; the other dates stay at the DBColumn nullability default.
      column._name = "RZB_DataDodania";
      column._type = DBTypes.SMALLDATETIME;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_DataRozliczenia";
      column._type = DBTypes.SMALLDATETIME;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_DataScalenia";
      column._type = DBTypes.SMALLDATETIME;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_DataRozdzielenia";
      column._type = DBTypes.SMALLDATETIME;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_OPRIDDodal";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_OPRIDRozliczyl";
      column._type = DBTypes.INT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_CenaSprzedazyBrutto";
      column._type = DBTypes.DECIMAL_9_2_;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_CzyUfiskalnionyPrzedDopisaniem";
      column._type = DBTypes.BIT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_CzyUfiskalnionyPoZaplacie";
      column._type = DBTypes.BIT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_DSLIDZaplaty";
      column._type = DBTypes.BIGINT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_CzyPrzeniesionyDoOdroczonych";
      column._type = DBTypes.BIT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      // RZB_Opis and RZB_NazwaScalonego hold up to 100 characters each.
      column._name = "RZB_Opis";
      column._type = DBTypes.NVARCHAR_100_;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_NazwaScalonego";
      column._type = DBTypes.NVARCHAR_100_;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_VATProcentScalony";
      column._type = DBTypes.DECIMAL_9_3_;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_VATSymbolScalony";
      column._type = DBTypes.CHAR_3_;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_ARTIDScalony";
      column._type = DBTypes.INT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_CzyWyslane";
      column._type = DBTypes.BIT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_DataWykonaniaUslugi";
      column._type = DBTypes.SMALLDATETIME;
      table.AddColumn(column);

      column = new DBColumn();
      // RZB_TOHID defaults to ((0)) and has a foreign key to TOH_TypyObciazenHotelowych, so an
      // insert that omits it succeeds only if a TOH row with TOH_ID 0 exists.
      column._name = "RZB_TOHID";
      column._type = DBTypes.TINYINT;
      column._is_nullable = false;
      column._default_value = "((0))";
      table.AddColumn(column);

      column = new DBColumn();
      // None of the six columns ending in Powod has a foreign key here, so this schema does not
      // check their values against any table.
      column._name = "RZB_RZLIDPowod";
      column._type = DBTypes.BIGINT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_RZMIDPowod";
      column._type = DBTypes.BIGINT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_RUDIDPowod";
      column._type = DBTypes.BIGINT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_RGZIDPowod";
      column._type = DBTypes.BIGINT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_ROTIDPowod";
      column._type = DBTypes.BIGINT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_DSLIDPowod";
      column._type = DBTypes.BIGINT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_CzyZaliczka";
      column._type = DBTypes.BIT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "RZB_TerminZaplatyZaliczki";
      column._type = DBTypes.SMALLDATETIME;
      table.AddColumn(column);

      column = new DBColumn();
      // This column is NOT NULL. As SQL Server's rowversion, it is filled in and changed by the
      // server on every update of the row, so inserts do not supply it.
      column._name = "RZB_Timestamp";
      column._type = DBTypes.TIMESTAMP;
      column._is_nullable = false;
      table.AddColumn(column);

      var index = new DBIndex();
      index = new DBIndex();
      index._name = "PK_RZB_RezerwacjeObciazenia";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "RZB_ID", false);
      table.AddIndex(index);

      var check = new DBCheckConstraint();

      var foreignKey = new DBForeignKey();
      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_RZB_RezerwacjeObciazenia_RZL_RezerwacjeLinijki";
      foreignKey._parent_column = "RZB_RZLID";
      foreignKey._referenced_object = "RZL_RezerwacjeLinijki";
      foreignKey._referenced_column = "RZL_ID";
      table.AddForeignKey(foreignKey);

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_RZB_RezerwacjeObciazenia_RZN_RezerwacjeNaglowki";
      foreignKey._parent_column = "RZB_RZNID";
      foreignKey._referenced_object = "RZN_RezerwacjeNaglowki";
      foreignKey._referenced_column = "RZN_ID";
      table.AddForeignKey(foreignKey);

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_RZB_RezerwacjeObciazenia_TOH_TypyObciazenHotelowych";
      foreignKey._parent_column = "RZB_TOHID";
      foreignKey._referenced_object = "TOH_TypyObciazenHotelowych";
      foreignKey._referenced_column = "TOH_ID";
      table.AddForeignKey(foreignKey);

      return table;
    }
  }
}
