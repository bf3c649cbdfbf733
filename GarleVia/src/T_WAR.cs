
/*
 * Returns a DBTable built with one named variable for each column, index and key. It adds, in
 * order, the id, a short code, a name, ten dimension columns, a detail flag, a multiplier, an
 * added constant and a timestamp. It then adds a composite lookup index over the dimensions and
 * the clustered primary key. Last come the foreign keys, one for each dimension column, each
 * pointing at that dimension's own table.
 */
namespace GarleVia
{
  /// <summary>
  /// Builds the table of values used in the management report. Each row names one value type and
  /// may narrow it by any of the optional dimension columns.
  /// </summary>
  public class T_WAR
  {
    /// <summary>
    /// All dimension columns except the value type are nullable, so NULL in one of them means that
    /// dimension is not set for the row.
    /// </summary>
    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "WAR_WartosciRaportuManagerskiego";
      DBColumn columnWAR_ID = new DBColumn();
      columnWAR_ID = new DBColumn();
      columnWAR_ID._name = "WAR_ID";
      columnWAR_ID._type = DBTypes.INT;
      columnWAR_ID._is_nullable = false;
      columnWAR_ID._column_prefix = DBColumnPrefixes.HIDE;
      columnWAR_ID._friendly_name = "Indeks";
      columnWAR_ID._description = " Identyfikator wartości";
      table.AddColumn(columnWAR_ID);
      DBColumn columnWAR_Skrot = new DBColumn();
      columnWAR_Skrot = new DBColumn();
      columnWAR_Skrot._name = "WAR_Skrot";
      // NCHAR(10) is fixed length, so a short code like M1 is returned padded to ten characters.
      // It is NOT NULL but not unique.
      columnWAR_Skrot._type = DBTypes.NCHAR_10_;
      columnWAR_Skrot._is_nullable = false;
      columnWAR_Skrot._friendly_name = "Skrót";
      table.AddColumn(columnWAR_Skrot);
      DBColumn columnWAR_Nazwa = new DBColumn();
      columnWAR_Nazwa = new DBColumn();
      columnWAR_Nazwa._name = "WAR_Nazwa";
      // VARCHAR(50) stores non-Unicode text, unlike the NVARCHAR name columns of the other tables,
      // so characters outside the column's code page are not kept as entered.
      columnWAR_Nazwa._type = DBTypes.VARCHAR_50_;
      columnWAR_Nazwa._is_nullable = false;
      columnWAR_Nazwa._friendly_name = "Nazwa";
      table.AddColumn(columnWAR_Nazwa);
      DBColumn columnWAR_DORID = new DBColumn();
      columnWAR_DORID = new DBColumn();
      columnWAR_DORID._name = "WAR_DORID";
      // This column, WAR_TWKID and WAR_POSID are TINYINT. SQL Server creates a foreign key only
      // between columns of the same type, so the keys they reference must be TINYINT too.
      columnWAR_DORID._type = DBTypes.TINYINT;
      columnWAR_DORID._friendly_name = "Typ dokumentu";
      table.AddColumn(columnWAR_DORID);
      DBColumn columnWAR_KONID = new DBColumn();
      columnWAR_KONID = new DBColumn();
      columnWAR_KONID._name = "WAR_KONID";
      columnWAR_KONID._type = DBTypes.INT;
      columnWAR_KONID._friendly_name = "Kontrahent";
      table.AddColumn(columnWAR_KONID);
      DBColumn columnWAR_TWKID = new DBColumn();
      columnWAR_TWKID = new DBColumn();
      columnWAR_TWKID._name = "WAR_TWKID";
      columnWAR_TWKID._type = DBTypes.TINYINT;
      columnWAR_TWKID._is_nullable = false;
      columnWAR_TWKID._friendly_name = "Typ wartości";
      table.AddColumn(columnWAR_TWKID);
      DBColumn columnWAR_LOKID = new DBColumn();
      columnWAR_LOKID = new DBColumn();
      columnWAR_LOKID._name = "WAR_LOKID";
      columnWAR_LOKID._type = DBTypes.INT;
      columnWAR_LOKID._friendly_name = "Lokal";
      table.AddColumn(columnWAR_LOKID);
      DBColumn columnWAR_MAGID = new DBColumn();
      columnWAR_MAGID = new DBColumn();
      columnWAR_MAGID._name = "WAR_MAGID";
      columnWAR_MAGID._type = DBTypes.INT;
      columnWAR_MAGID._friendly_name = "Magazyn";
      table.AddColumn(columnWAR_MAGID);
      DBColumn columnWAR_SSPID = new DBColumn();
      columnWAR_SSPID = new DBColumn();
      columnWAR_SSPID._name = "WAR_SSPID";
      columnWAR_SSPID._type = DBTypes.INT;
      columnWAR_SSPID._friendly_name = "Punkt sprzedaży";
      table.AddColumn(columnWAR_SSPID);
      DBColumn columnWAR_KATID = new DBColumn();
      columnWAR_KATID = new DBColumn();
      columnWAR_KATID._name = "WAR_KATID";
      columnWAR_KATID._type = DBTypes.INT;
      columnWAR_KATID._friendly_name = "Kategoria";
      table.AddColumn(columnWAR_KATID);
      DBColumn columnWAR_ARTID = new DBColumn();
      columnWAR_ARTID = new DBColumn();
      columnWAR_ARTID._name = "WAR_ARTID";
      columnWAR_ARTID._type = DBTypes.INT;
      columnWAR_ARTID._friendly_name = "Artykuł";
      table.AddColumn(columnWAR_ARTID);
      DBColumn columnWAR_ZGZID = new DBColumn();
      columnWAR_ZGZID = new DBColumn();
      columnWAR_ZGZID._name = "WAR_ZGZID";
      columnWAR_ZGZID._type = DBTypes.INT;
      columnWAR_ZGZID._friendly_name = "Grupa żywionych";
      table.AddColumn(columnWAR_ZGZID);
      DBColumn columnWAR_POSID = new DBColumn();
      columnWAR_POSID = new DBColumn();
      columnWAR_POSID._name = "WAR_POSID";
      columnWAR_POSID._type = DBTypes.TINYINT;
      columnWAR_POSID._friendly_name = "Posiłek";
      table.AddColumn(columnWAR_POSID);
      DBColumn columnWAR_CzySzczegoly = new DBColumn();
      columnWAR_CzySzczegoly = new DBColumn();
      columnWAR_CzySzczegoly._name = "WAR_CzySzczegoly";
      columnWAR_CzySzczegoly._type = DBTypes.BIT;
      // Defaults to 0, so detailed data is off for rows that do not set it.
      columnWAR_CzySzczegoly._is_nullable = false;
      columnWAR_CzySzczegoly._default_value = "((0))";
      columnWAR_CzySzczegoly._friendly_name = "Czy szczegółowe dane ?";
      table.AddColumn(columnWAR_CzySzczegoly);
      // The multiplier defaults to 1 and the added constant to 0, so a row left at its defaults
      // keeps the value unchanged: 1 x 250 + 0 = 250.
      DBColumn columnWAR_StalyMnoznik = new DBColumn();
      columnWAR_StalyMnoznik = new DBColumn();
      columnWAR_StalyMnoznik._name = "WAR_StalyMnoznik";
      // DECIMAL(19,6) keeps six decimal places, so a factor such as 0.123456 is stored exactly.
      columnWAR_StalyMnoznik._type = DBTypes.DECIMAL_19_6_;
      // NOT NULL with a default, so an insert that leaves the multiplier out gets 1 instead of
      // failing.
      columnWAR_StalyMnoznik._is_nullable = false;
      columnWAR_StalyMnoznik._default_value = "((1))";
      columnWAR_StalyMnoznik._friendly_name = "Stały mnożnik";
      table.AddColumn(columnWAR_StalyMnoznik);
      DBColumn columnWAR_StalyWspolczynnikDodawany = new DBColumn();
      columnWAR_StalyWspolczynnikDodawany = new DBColumn();
      columnWAR_StalyWspolczynnikDodawany._name = "WAR_StalyWspolczynnikDodawany";
      columnWAR_StalyWspolczynnikDodawany._type = DBTypes.DECIMAL_19_6_;
      // Like the multiplier, the constant keeps thirteen digits before the point and six after, up
      // to 9999999999999.999999.
      columnWAR_StalyWspolczynnikDodawany._is_nullable = false;
      // Because the column is NOT NULL, an insert that omits it gets 0 rather than NULL.
      columnWAR_StalyWspolczynnikDodawany._default_value = "((0))";
      columnWAR_StalyWspolczynnikDodawany._friendly_name = "Stała wartość dodawana";
      table.AddColumn(columnWAR_StalyWspolczynnikDodawany);
      // Unlike the other tables' timestamp columns, this one is not marked NOT NULL.
      DBColumn columnWAR_Timestamp = new DBColumn();
      columnWAR_Timestamp = new DBColumn();
      columnWAR_Timestamp._name = "WAR_Timestamp";
      // SQL Server fills a TIMESTAMP column itself on every insert and update, so code must not
      // write it.
      columnWAR_Timestamp._type = DBTypes.TIMESTAMP;
      table.AddColumn(columnWAR_Timestamp);
      // One non-unique index covers all ten dimension columns in a fixed order, document type
      // first. Lookups that filter by the leading columns can use it. Because it is not unique,
      // the same combination of dimensions may appear in more than one row.
      DBIndex indexIX_WARDODATKOWY = new DBIndex();
      indexIX_WARDODATKOWY = new DBIndex();
      indexIX_WARDODATKOWY._name = "IX_WARDODATKOWY";
      // Positions 1 to 10 follow the order in which the dimension columns were added to the table.
      indexIX_WARDODATKOWY.AddField(1, "WAR_DORID", false, false);
      indexIX_WARDODATKOWY.AddField(2, "WAR_KONID", false, false);
      // The value type sits third, so a search by WAR_TWKID alone cannot seek this index.
      indexIX_WARDODATKOWY.AddField(3, "WAR_TWKID", false, false);
      indexIX_WARDODATKOWY.AddField(4, "WAR_LOKID", false, false);
      indexIX_WARDODATKOWY.AddField(5, "WAR_MAGID", false, false);
      indexIX_WARDODATKOWY.AddField(6, "WAR_SSPID", false, false);
      indexIX_WARDODATKOWY.AddField(7, "WAR_KATID", false, false);
      indexIX_WARDODATKOWY.AddField(8, "WAR_ARTID", false, false);
      indexIX_WARDODATKOWY.AddField(9, "WAR_ZGZID", false, false);
      // WAR_POSID is the last key column, so a seek can use it only when every earlier column is
      // matched as well.
      indexIX_WARDODATKOWY.AddField(10, "WAR_POSID", false, false);
      table.AddIndex(indexIX_WARDODATKOWY);
      // Only WAR_ID is unique. It is marked HIDE, and as with the other keys here, it has no
      // identity or default, so each insert must supply it.
      DBIndex indexPK_WAR_WartosciRaportuManagerskiego = new DBIndex();
      indexPK_WAR_WartosciRaportuManagerskiego = new DBIndex();
      indexPK_WAR_WartosciRaportuManagerskiego._name = "PK_WAR_WartosciRaportuManagerskiego";
      indexPK_WAR_WartosciRaportuManagerskiego._is_unique = true;
      indexPK_WAR_WartosciRaportuManagerskiego._is_primary_key = true;
      // Clustered on WAR_ID, so rows are stored in id order, and the composite index above uses
      // WAR_ID to locate its rows.
      indexPK_WAR_WartosciRaportuManagerskiego._is_clustered = true;
      indexPK_WAR_WartosciRaportuManagerskiego._is_constraint = true;
      indexPK_WAR_WartosciRaportuManagerskiego.AddField(1, "WAR_ID", false, false);
      table.AddIndex(indexPK_WAR_WartosciRaportuManagerskiego);
      // This check constraint object is never configured or added to the table.
      DBCheckConstraint checkPK_WAR_WartosciRaportuManagerskiego = new DBCheckConstraint();
      // Each dimension column has its own foreign key. A non-NULL value must match an existing row
      // in the referenced table, while NULL passes unchecked.
      DBForeignKey foreignFK_WAR_WartosciRaportuManagerskiego_ART_Artykuly = new DBForeignKey();
      // The keys are added in alphabetical order of the referenced table, not in column order. The
      // order does not change which rows are allowed.
      foreignFK_WAR_WartosciRaportuManagerskiego_ART_Artykuly = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_ART_Artykuly._name = "FK_WAR_WartosciRaportuManagerskiego_ART_Artykuly";
      // SQL Server creates this key only if ART_ID is a primary key or unique column of
      // ART_Artykuly.
      foreignFK_WAR_WartosciRaportuManagerskiego_ART_Artykuly._parent_column = "WAR_ARTID";
      foreignFK_WAR_WartosciRaportuManagerskiego_ART_Artykuly._referenced_object = "ART_Artykuly";
      foreignFK_WAR_WartosciRaportuManagerskiego_ART_Artykuly._referenced_column = "ART_ID";
      table.AddForeignKey(foreignFK_WAR_WartosciRaportuManagerskiego_ART_Artykuly);
      DBForeignKey foreignFK_WAR_WartosciRaportuManagerskiego_DOR_DokumentyRodzaje = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_DOR_DokumentyRodzaje = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_DOR_DokumentyRodzaje._name = "FK_WAR_WartosciRaportuManagerskiego_DOR_DokumentyRodzaje";
      foreignFK_WAR_WartosciRaportuManagerskiego_DOR_DokumentyRodzaje._parent_column = "WAR_DORID";
      foreignFK_WAR_WartosciRaportuManagerskiego_DOR_DokumentyRodzaje._referenced_object = "DOR_DokumentyRodzaje";
      foreignFK_WAR_WartosciRaportuManagerskiego_DOR_DokumentyRodzaje._referenced_column = "DOR_ID";
      table.AddForeignKey(foreignFK_WAR_WartosciRaportuManagerskiego_DOR_DokumentyRodzaje);
      DBForeignKey foreignFK_WAR_WartosciRaportuManagerskiego_KAT_Kategorie = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_KAT_Kategorie = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_KAT_Kategorie._name = "FK_WAR_WartosciRaportuManagerskiego_KAT_Kategorie";
      foreignFK_WAR_WartosciRaportuManagerskiego_KAT_Kategorie._parent_column = "WAR_KATID";
      foreignFK_WAR_WartosciRaportuManagerskiego_KAT_Kategorie._referenced_object = "KAT_Kategorie";
      foreignFK_WAR_WartosciRaportuManagerskiego_KAT_Kategorie._referenced_column = "KAT_ID";
      table.AddForeignKey(foreignFK_WAR_WartosciRaportuManagerskiego_KAT_Kategorie);
      DBForeignKey foreignFK_WAR_WartosciRaportuManagerskiego_KON_Kontrahenci = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_KON_Kontrahenci = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_KON_Kontrahenci._name = "FK_WAR_WartosciRaportuManagerskiego_KON_Kontrahenci";
      foreignFK_WAR_WartosciRaportuManagerskiego_KON_Kontrahenci._parent_column = "WAR_KONID";
      foreignFK_WAR_WartosciRaportuManagerskiego_KON_Kontrahenci._referenced_object = "KON_Kontrahenci";
      foreignFK_WAR_WartosciRaportuManagerskiego_KON_Kontrahenci._referenced_column = "KON_ID";
      table.AddForeignKey(foreignFK_WAR_WartosciRaportuManagerskiego_KON_Kontrahenci);
      DBForeignKey foreignFK_WAR_WartosciRaportuManagerskiego_LOK_Lokale = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_LOK_Lokale = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_LOK_Lokale._name = "FK_WAR_WartosciRaportuManagerskiego_LOK_Lokale";
      foreignFK_WAR_WartosciRaportuManagerskiego_LOK_Lokale._parent_column = "WAR_LOKID";
      foreignFK_WAR_WartosciRaportuManagerskiego_LOK_Lokale._referenced_object = "LOK_Lokale";
      foreignFK_WAR_WartosciRaportuManagerskiego_LOK_Lokale._referenced_column = "LOK_ID";
      table.AddForeignKey(foreignFK_WAR_WartosciRaportuManagerskiego_LOK_Lokale);
      DBForeignKey foreignFK_WAR_WartosciRaportuManagerskiego_MAG_Magazyny = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_MAG_Magazyny = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_MAG_Magazyny._name = "FK_WAR_WartosciRaportuManagerskiego_MAG_Magazyny";
      foreignFK_WAR_WartosciRaportuManagerskiego_MAG_Magazyny._parent_column = "WAR_MAGID";
      foreignFK_WAR_WartosciRaportuManagerskiego_MAG_Magazyny._referenced_object = "MAG_Magazyny";
      foreignFK_WAR_WartosciRaportuManagerskiego_MAG_Magazyny._referenced_column = "MAG_ID";
      table.AddForeignKey(foreignFK_WAR_WartosciRaportuManagerskiego_MAG_Magazyny);
      DBForeignKey foreignFK_WAR_WartosciRaportuManagerskiego_POS_Posilki = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_POS_Posilki = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_POS_Posilki._name = "FK_WAR_WartosciRaportuManagerskiego_POS_Posilki";
      foreignFK_WAR_WartosciRaportuManagerskiego_POS_Posilki._parent_column = "WAR_POSID";
      foreignFK_WAR_WartosciRaportuManagerskiego_POS_Posilki._referenced_object = "POS_Posilki";
      foreignFK_WAR_WartosciRaportuManagerskiego_POS_Posilki._referenced_column = "POS_ID";
      table.AddForeignKey(foreignFK_WAR_WartosciRaportuManagerskiego_POS_Posilki);
      DBForeignKey foreignFK_WAR_WartosciRaportuManagerskiego_SSP_StanowiskaSprzedazy = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_SSP_StanowiskaSprzedazy = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_SSP_StanowiskaSprzedazy._name = "FK_WAR_WartosciRaportuManagerskiego_SSP_StanowiskaSprzedazy";
      foreignFK_WAR_WartosciRaportuManagerskiego_SSP_StanowiskaSprzedazy._parent_column = "WAR_SSPID";
      // SSP_StanowiskaSprzedazy is also referenced by the workstation and screen layout tables, so
      // one sales point row can be the target of keys from several tables.
      foreignFK_WAR_WartosciRaportuManagerskiego_SSP_StanowiskaSprzedazy._referenced_object = "SSP_StanowiskaSprzedazy";
      foreignFK_WAR_WartosciRaportuManagerskiego_SSP_StanowiskaSprzedazy._referenced_column = "SSP_ID";
      table.AddForeignKey(foreignFK_WAR_WartosciRaportuManagerskiego_SSP_StanowiskaSprzedazy);
      // The value type is the only dimension that is NOT NULL, so every row must name an existing
      // TWK row.
      DBForeignKey foreignFK_WAR_WartosciRaportuManagerskiego_TWK_TypyWartosciKsiegowych = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_TWK_TypyWartosciKsiegowych = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_TWK_TypyWartosciKsiegowych._name = "FK_WAR_WartosciRaportuManagerskiego_TWK_TypyWartosciKsiegowych";
      // Because WAR_TWKID is NOT NULL, no row can be inserted until TWK_TypyWartosciKsiegowych
      // holds the value type it names, so value types must be loaded first.
      foreignFK_WAR_WartosciRaportuManagerskiego_TWK_TypyWartosciKsiegowych._parent_column = "WAR_TWKID";
      foreignFK_WAR_WartosciRaportuManagerskiego_TWK_TypyWartosciKsiegowych._referenced_object = "TWK_TypyWartosciKsiegowych";
      foreignFK_WAR_WartosciRaportuManagerskiego_TWK_TypyWartosciKsiegowych._referenced_column = "TWK_ID";
      table.AddForeignKey(foreignFK_WAR_WartosciRaportuManagerskiego_TWK_TypyWartosciKsiegowych);
      DBForeignKey foreignFK_WAR_WartosciRaportuManagerskiego_ZGZ_ZywienieGrupyZywieniowe = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_ZGZ_ZywienieGrupyZywieniowe = new DBForeignKey();
      foreignFK_WAR_WartosciRaportuManagerskiego_ZGZ_ZywienieGrupyZywieniowe._name = "FK_WAR_WartosciRaportuManagerskiego_ZGZ_ZywienieGrupyZywieniowe";
      foreignFK_WAR_WartosciRaportuManagerskiego_ZGZ_ZywienieGrupyZywieniowe._parent_column = "WAR_ZGZID";
      // A row with every optional dimension NULL passes all nine optional keys and needs only a
      // valid WAR_TWKID.
      foreignFK_WAR_WartosciRaportuManagerskiego_ZGZ_ZywienieGrupyZywieniowe._referenced_object = "ZGZ_ZywienieGrupyZywieniowe";
      foreignFK_WAR_WartosciRaportuManagerskiego_ZGZ_ZywienieGrupyZywieniowe._referenced_column = "ZGZ_ID";
      table.AddForeignKey(foreignFK_WAR_WartosciRaportuManagerskiego_ZGZ_ZywienieGrupyZywieniowe);
      // A caller that creates this table from the returned object needs all ten referenced tables
      // to exist first, or the foreign keys cannot be created.
      return table;
    }

  }
}
