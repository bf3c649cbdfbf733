/*
 * Describes ODK_OdsetkiKarne, a dated list of yearly penalty-interest rates, as a DBTable. Each
 * row gives a rate, the date it applies from and a short description. Only a clustered primary key
 * on ODK_ID is defined, so two rows may carry the same date. CreateTable returns a new object on
 * each call.
 */
using TortaDor;

namespace GarleVia
{
  /// <summary>
  /// Klasa tabeli ODK_OdsetkiKarne
  /// </summary>
  /// <descriptio
  public class T_ODK
  {
    /// <summary>
    /// Tworzenie struktury tabeli ODK_OdsetkiKarne
    ///  </summary>
    ///  <description>
    /// Tworzona tabela to</description>
    public static DBTable CreateTable()
    {
      DBTable dbTable = new DBTable();
        dbTable._Name = "ODK_OdsetkiKarne";
        //---
        DBColumn currentColumn = new DBColumn();
        currentColumn = new DBColumn(); currentColumn._name = "ODK_ID"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false; currentColumn._column_prefix=DBColumnPrefixes.HIDE; currentColumn._friendly_name=" ID"; dbTable.AddColumn(currentColumn);
          // SMALLDATETIME keeps minute precision, so seconds in a supplied value are rounded away.
          currentColumn = new DBColumn(); currentColumn._name = "ODK_Data"; currentColumn._type = DBTypes.SMALLDATETIME; currentColumn._is_nullable=false;             currentColumn._friendly_name="Data obowiązywania od "; dbTable.AddColumn(currentColumn);
          // DECIMAL_9_4_ keeps four decimal places, so a rate entered as 11.25 is stored as
          // 11.2500. Its unit follows the friendly name, a yearly percentage.
          currentColumn = new DBColumn(); currentColumn._name = "ODK_Stopa"; currentColumn._type = DBTypes.DECIMAL_9_4_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Stopa procentowa roczna"; dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "ODK_Opis"; currentColumn._type = DBTypes.NVARCHAR_50_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Opis"; dbTable.AddColumn(currentColumn);
          // Unlike the timestamp columns in most of these files, this one is marked HIDE and given
          // the friendly name Timestamp.
          currentColumn = new DBColumn(); currentColumn._name = "ODK_Timestamp"; currentColumn._type = DBTypes.TIMESTAMP; currentColumn._is_nullable=false; currentColumn._column_prefix=DBColumnPrefixes.HIDE; currentColumn._friendly_name="Timestamp"; dbTable.AddColumn(currentColumn);
      //---
        DBIndex currentIndex = new DBIndex();
        currentIndex = new DBIndex();          currentIndex._name = "PK_ODK_OdsetkiKarne"; currentIndex._is_unique=true; currentIndex._is_primary_key = true; currentIndex._is_clustered = true; currentIndex._is_constraint = true; currentIndex.AddField(1, "ODK_ID", false, false);dbTable.AddIndex(currentIndex);
      //---
        DBCheckConstraint currentCheckConstraint = new DBCheckConstraint();
      //---
        DBForeignKey currentForeignKey = new DBForeignKey();
      //----
      return dbTable;
    } //tworzenie tabeli ODK_OdsetkiKarne
  } // public class

}
