
/*
 * Builds the DBTable for ZMI_Zmienne, a wide table of settings, counters and dates held in columns
 * of many SQL types. It declares a clustered primary key on ZMI_ID and no other index. Columns are
 * added one after another with AddColumn, and the finished table is returned without running any
 * SQL. Several columns are NOT NULL with a default, so an insert that names only ZMI_ID still
 * produces a complete row.
 */
namespace GarleVia
{
  /// <summary>
  /// Builds the table of global settings and counters.
  /// </summary>
  public class T_ZMI
  {
    /// <summary>
    /// No shown code limits this table to a single row. Only ZMI_ID is unique.
    /// </summary>
    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "ZMI_Zmienne";
      DBColumn columnZMI_ID = new DBColumn();
      columnZMI_ID = new DBColumn();
      // ZMI_ID is NOT NULL and has no default set here, so every insert must supply it.
      columnZMI_ID._name = "ZMI_ID";
      columnZMI_ID._type = DBTypes.INT;
      columnZMI_ID._is_nullable = false;
      table.AddColumn(columnZMI_ID);
      DBColumn columnZMI_Poczatek = new DBColumn();
      columnZMI_Poczatek = new DBColumn();
      columnZMI_Poczatek._name = "ZMI_Poczatek";
      columnZMI_Poczatek._type = DBTypes.INT;
      columnZMI_Poczatek._is_nullable = false;
      // ZMI_Poczatek defaults to 1, not 0, unlike the other numeric defaults in this table.
      columnZMI_Poczatek._default_value = "((1))";
      table.AddColumn(columnZMI_Poczatek);
      DBColumn columnZMI_DataZmianyVAT = new DBColumn();
      columnZMI_DataZmianyVAT = new DBColumn();
      columnZMI_DataZmianyVAT._name = "ZMI_DataZmianyVAT";
      // SMALLDATETIME stores only whole minutes: 10:15:29 is kept as 10:15 and 10:15:30 as 10:16.
      columnZMI_DataZmianyVAT._type = DBTypes.SMALLDATETIME;
      table.AddColumn(columnZMI_DataZmianyVAT);
      DBColumn columnZMI_DataMag = new DBColumn();
      columnZMI_DataMag = new DBColumn();
      columnZMI_DataMag._name = "ZMI_DataMag";
      columnZMI_DataMag._type = DBTypes.SMALLDATETIME;
      table.AddColumn(columnZMI_DataMag);
      // This column has no foreign key to ZMZ_ZmianyZalogi here, so the default shift id is not
      // checked against existing shifts.
      DBColumn columnZMI_ZMZID = new DBColumn();
      columnZMI_ZMZID = new DBColumn();
      columnZMI_ZMZID._name = "ZMI_ZMZID";
      // TINYINT holds only 0 to 255, so any value outside that range fails on write.
      columnZMI_ZMZID._type = DBTypes.TINYINT;
      columnZMI_ZMZID._friendly_name = "Domyślna zmiana załogi";
      table.AddColumn(columnZMI_ZMZID);
      DBColumn columnZMI_IloscKDS = new DBColumn();
      columnZMI_IloscKDS = new DBColumn();
      columnZMI_IloscKDS._name = "ZMI_IloscKDS";
      columnZMI_IloscKDS._type = DBTypes.INT;
      table.AddColumn(columnZMI_IloscKDS);
      DBColumn columnZMI_PrzeliczoneRachunkiHotel = new DBColumn();
      columnZMI_PrzeliczoneRachunkiHotel = new DBColumn();
      columnZMI_PrzeliczoneRachunkiHotel._name = "ZMI_PrzeliczoneRachunkiHotel";
      columnZMI_PrzeliczoneRachunkiHotel._type = DBTypes.TINYINT;
      table.AddColumn(columnZMI_PrzeliczoneRachunkiHotel);
      // These BIT flags are NOT NULL and default to 0, so rows inserted without them start
      // switched off. ZMI_CzyKC is the exception: it defaults to 1.
      DBColumn columnZMI_TrzyCyfroweKwoty = new DBColumn();
      columnZMI_TrzyCyfroweKwoty = new DBColumn();
      columnZMI_TrzyCyfroweKwoty._name = "ZMI_TrzyCyfroweKwoty";
      columnZMI_TrzyCyfroweKwoty._type = DBTypes.BIT;
      columnZMI_TrzyCyfroweKwoty._is_nullable = false;
      columnZMI_TrzyCyfroweKwoty._default_value = "((0))";
      table.AddColumn(columnZMI_TrzyCyfroweKwoty);
      DBColumn columnZMI_MaxIDZdarzeniaBascom = new DBColumn();
      columnZMI_MaxIDZdarzeniaBascom = new DBColumn();
      columnZMI_MaxIDZdarzeniaBascom._name = "ZMI_MaxIDZdarzeniaBascom";
      // BIGINT lets this value pass the INT ceiling of 2,147,483,647.
      columnZMI_MaxIDZdarzeniaBascom._type = DBTypes.BIGINT;
      table.AddColumn(columnZMI_MaxIDZdarzeniaBascom);
      DBColumn columnZMI_US = new DBColumn();
      columnZMI_US = new DBColumn();
      columnZMI_US._name = "ZMI_US";
      columnZMI_US._type = DBTypes.SMALLDATETIME;
      table.AddColumn(columnZMI_US);
      DBColumn columnZMI_BTForce = new DBColumn();
      columnZMI_BTForce = new DBColumn();
      columnZMI_BTForce._name = "ZMI_BTForce";
      // This is NVARCHAR(50): Unicode text up to 50 characters, and it is nullable unless
      // DBColumn's own default says otherwise.
      columnZMI_BTForce._type = DBTypes.NVARCHAR_50_;
      table.AddColumn(columnZMI_BTForce);
      DBColumn columnZMI_LPR = new DBColumn();
      columnZMI_LPR = new DBColumn();
      columnZMI_LPR._name = "ZMI_LPR";
      columnZMI_LPR._type = DBTypes.BIT;
      columnZMI_LPR._is_nullable = false;
      columnZMI_LPR._default_value = "((0))";
      table.AddColumn(columnZMI_LPR);
      // This TINYINT counter starts at 0 and cannot go above 255. An increment past 255 fails with
      // an overflow error.
      DBColumn columnZMI_IloscWyswietlenKomunikatuOZmianieOplatyKlimatycznej = new DBColumn();
      columnZMI_IloscWyswietlenKomunikatuOZmianieOplatyKlimatycznej = new DBColumn();
      columnZMI_IloscWyswietlenKomunikatuOZmianieOplatyKlimatycznej._name = "ZMI_IloscWyswietlenKomunikatuOZmianieOplatyKlimatycznej";
      columnZMI_IloscWyswietlenKomunikatuOZmianieOplatyKlimatycznej._type = DBTypes.TINYINT;
      columnZMI_IloscWyswietlenKomunikatuOZmianieOplatyKlimatycznej._is_nullable = false;
      columnZMI_IloscWyswietlenKomunikatuOZmianieOplatyKlimatycznej._default_value = "((0))";
      table.AddColumn(columnZMI_IloscWyswietlenKomunikatuOZmianieOplatyKlimatycznej);
      // The two package counters are NOT NULL and default to 0, so readers always get a number,
      // never NULL.
      DBColumn columnZMI_NumerPakietuSIHOT = new DBColumn();
      columnZMI_NumerPakietuSIHOT = new DBColumn();
      columnZMI_NumerPakietuSIHOT._name = "ZMI_NumerPakietuSIHOT";
      // These INT counters top out at 2,147,483,647. Going past that raises an overflow error.
      columnZMI_NumerPakietuSIHOT._type = DBTypes.INT;
      columnZMI_NumerPakietuSIHOT._is_nullable = false;
      columnZMI_NumerPakietuSIHOT._default_value = "((0))";
      table.AddColumn(columnZMI_NumerPakietuSIHOT);
      DBColumn columnZMI_LicLite = new DBColumn();
      columnZMI_LicLite = new DBColumn();
      columnZMI_LicLite._name = "ZMI_LicLite";
      columnZMI_LicLite._type = DBTypes.NVARCHAR_50_;
      table.AddColumn(columnZMI_LicLite);
      // This date-like setting is stored as NVARCHAR(50), not as a date type, so SQL does no date
      // checks or date ordering on it.
      DBColumn columnZMI_DataLicLite = new DBColumn();
      columnZMI_DataLicLite = new DBColumn();
      columnZMI_DataLicLite._name = "ZMI_DataLicLite";
      columnZMI_DataLicLite._type = DBTypes.NVARCHAR_50_;
      table.AddColumn(columnZMI_DataLicLite);
      DBColumn columnZMI_NumerRejsu = new DBColumn();
      columnZMI_NumerRejsu = new DBColumn();
      columnZMI_NumerRejsu._name = "ZMI_NumerRejsu";
      // BIGINT NOT NULL with default 0. Like the other defaulted counters, it reads as 0 on a new
      // row instead of NULL.
      columnZMI_NumerRejsu._type = DBTypes.BIGINT;
      columnZMI_NumerRejsu._is_nullable = false;
      columnZMI_NumerRejsu._default_value = "((0))";
      columnZMI_NumerRejsu._friendly_name = "Numer rejsu w PZB";
      table.AddColumn(columnZMI_NumerRejsu);
      DBColumn columnZMI_UID = new DBColumn();
      columnZMI_UID = new DBColumn();
      columnZMI_UID._name = "ZMI_UID";
      // VARCHAR is non-Unicode, so characters outside the database code page are not kept as
      // written. The NVARCHAR columns here keep them.
      columnZMI_UID._type = DBTypes.VARCHAR_50_;
      table.AddColumn(columnZMI_UID);
      DBColumn columnZMI_PrzebudowaneKON = new DBColumn();
      columnZMI_PrzebudowaneKON = new DBColumn();
      columnZMI_PrzebudowaneKON._name = "ZMI_PrzebudowaneKON";
      columnZMI_PrzebudowaneKON._type = DBTypes.BIT;
      columnZMI_PrzebudowaneKON._is_nullable = false;
      columnZMI_PrzebudowaneKON._default_value = "((0))";
      table.AddColumn(columnZMI_PrzebudowaneKON);
      DBColumn columnZMI_WersjaPokazaniaReklamy = new DBColumn();
      columnZMI_WersjaPokazaniaReklamy = new DBColumn();
      columnZMI_WersjaPokazaniaReklamy._name = "ZMI_WersjaPokazaniaReklamy";
      columnZMI_WersjaPokazaniaReklamy._type = DBTypes.VARCHAR_50_;
      table.AddColumn(columnZMI_WersjaPokazaniaReklamy);
      DBColumn columnZMI_IloscPokazanReklamy = new DBColumn();
      columnZMI_IloscPokazanReklamy = new DBColumn();
      columnZMI_IloscPokazanReklamy._name = "ZMI_IloscPokazanReklamy";
      columnZMI_IloscPokazanReklamy._type = DBTypes.INT;
      // Unlike the package counters, this INT count has no default and no NOT NULL setting here,
      // so it may read back as NULL.
      table.AddColumn(columnZMI_IloscPokazanReklamy);
      DBColumn columnZMI_LD = new DBColumn();
      columnZMI_LD = new DBColumn();
      columnZMI_LD._name = "ZMI_LD";
      columnZMI_LD._type = DBTypes.SMALLDATETIME;
      table.AddColumn(columnZMI_LD);
      DBColumn columnZMI_CzyKC = new DBColumn();
      columnZMI_CzyKC = new DBColumn();
      columnZMI_CzyKC._name = "ZMI_CzyKC";
      columnZMI_CzyKC._type = DBTypes.BIT;
      columnZMI_CzyKC._is_nullable = false;
      columnZMI_CzyKC._default_value = "((1))";
      table.AddColumn(columnZMI_CzyKC);
      DBColumn columnZMI_CzyPrzepisaneRAD = new DBColumn();
      columnZMI_CzyPrzepisaneRAD = new DBColumn();
      columnZMI_CzyPrzepisaneRAD._name = "ZMI_CzyPrzepisaneRAD";
      columnZMI_CzyPrzepisaneRAD._type = DBTypes.BIT;
      columnZMI_CzyPrzepisaneRAD._is_nullable = false;
      columnZMI_CzyPrzepisaneRAD._default_value = "((0))";
      table.AddColumn(columnZMI_CzyPrzepisaneRAD);
      DBColumn columnZMI_DataPrzepisaniaKomunikatowCennikowych = new DBColumn();
      columnZMI_DataPrzepisaniaKomunikatowCennikowych = new DBColumn();
      columnZMI_DataPrzepisaniaKomunikatowCennikowych._name = "ZMI_DataPrzepisaniaKomunikatowCennikowych";
      columnZMI_DataPrzepisaniaKomunikatowCennikowych._type = DBTypes.SMALLDATETIME;
      table.AddColumn(columnZMI_DataPrzepisaniaKomunikatowCennikowych);
      DBColumn columnZMI_NumerPakietuKontrolnego = new DBColumn();
      columnZMI_NumerPakietuKontrolnego = new DBColumn();
      columnZMI_NumerPakietuKontrolnego._name = "ZMI_NumerPakietuKontrolnego";
      columnZMI_NumerPakietuKontrolnego._type = DBTypes.INT;
      columnZMI_NumerPakietuKontrolnego._is_nullable = false;
      columnZMI_NumerPakietuKontrolnego._default_value = "((0))";
      table.AddColumn(columnZMI_NumerPakietuKontrolnego);
      // ZMI_DataZas uses DATETIME while the other dates in this table use SMALLDATETIME, which
      // keeps only minute precision.
      DBColumn columnZMI_DataZas = new DBColumn();
      columnZMI_DataZas = new DBColumn();
      columnZMI_DataZas._name = "ZMI_DataZas";
      // DATETIME keeps time to about 1/300 of a second. For example, 10:15:29.999 is stored as
      // 10:15:30.000.
      columnZMI_DataZas._type = DBTypes.DATETIME;
      table.AddColumn(columnZMI_DataZas);
      DBColumn columnZMI_Sync = new DBColumn();
      columnZMI_Sync = new DBColumn();
      columnZMI_Sync._name = "ZMI_Sync";
      // Holds up to 1000 Unicode characters. Under SQL Server's default settings, longer values
      // are rejected with a truncation error.
      columnZMI_Sync._type = DBTypes.NVARCHAR_1000_;
      table.AddColumn(columnZMI_Sync);
      DBIndex indexPK_ZMI_Zmienne = new DBIndex();
      indexPK_ZMI_Zmienne = new DBIndex();
      indexPK_ZMI_Zmienne._name = "PK_ZMI_Zmienne";
      indexPK_ZMI_Zmienne._is_unique = true;
      indexPK_ZMI_Zmienne._is_primary_key = true;
      indexPK_ZMI_Zmienne._is_clustered = true;
      indexPK_ZMI_Zmienne._is_constraint = true;
      // ZMI_ID at position 1 is the only key column, so primary-key uniqueness applies to ZMI_ID
      // alone.
      indexPK_ZMI_Zmienne.AddField(1, "ZMI_ID", false, false);
      table.AddIndex(indexPK_ZMI_Zmienne);
      // This check constraint object and the foreign key object after it are never configured or
      // added to the table.
      DBCheckConstraint checkPK_ZMI_Zmienne = new DBCheckConstraint();
      DBForeignKey foreignZMI_Zmienne = new DBForeignKey();
      // Returns the table with its columns and single primary-key index.
      return table;
    }

  }
}
