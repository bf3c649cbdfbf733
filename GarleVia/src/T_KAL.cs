/*
 * Describes the KAL_Kalendarz table as a DBTable: an INT identifier, a date, a holiday flag and a
 * TIMESTAMP. It adds a unique index on the date and a clustered primary key on KAL_ID. CreateTable
 * builds a fresh object on each call and does no database work.
 */
using TortaDor;

namespace GarleVia
{
  /// <summary>
  /// Klasa tabeli KAL_Kalendarz
  /// </summary>
  /// <descriptio
  public class T_KAL
  {
    /// <summary>
    /// Tworzenie struktury tabeli KAL_Kalendarz
    ///  </summary>
    ///  <description>
    /// Tworzona tabela to  </description>
    public static DBTable CreateTable()
    {
      DBTable dbTable = new DBTable();
        dbTable._Name = "KAL_Kalendarz";
        //---
        DBColumn currentColumn = new DBColumn();
        currentColumn = new DBColumn(); currentColumn._name = "KAL_ID"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "KAL_Data"; currentColumn._type = DBTypes.SMALLDATETIME; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
          // The ((0)) default means a newly inserted day counts as not a holiday unless the insert
          // sets the flag.
          currentColumn = new DBColumn(); currentColumn._name = "KAL_CzySwieto"; currentColumn._type = DBTypes.BIT; currentColumn._is_nullable=false; currentColumn._default_value = "((0))";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "KAL_Timestamp"; currentColumn._type = DBTypes.TIMESTAMP; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
      //---
        DBIndex currentIndex = new DBIndex();
        // Uniqueness covers the whole SMALLDATETIME value, so two rows at the identical minute are
        // rejected. Two rows on the same day with different times are distinct values.
        currentIndex = new DBIndex();          currentIndex._name = "IX_KAL_Swieto"; currentIndex._is_unique=true; currentIndex.AddField(1, "KAL_Data", false, false);dbTable.AddIndex(currentIndex);
          currentIndex = new DBIndex();          currentIndex._name = "PK_KAL_Kalendarz"; currentIndex._is_unique=true; currentIndex._is_primary_key = true; currentIndex._is_clustered = true; currentIndex._is_constraint = true; currentIndex.AddField(1, "KAL_ID", false, false);dbTable.AddIndex(currentIndex);
      //---
        DBCheckConstraint currentCheckConstraint = new DBCheckConstraint();
      //---
        DBForeignKey currentForeignKey = new DBForeignKey();
      //----
      return dbTable;
    } //tworzenie tabeli KAL_Kalendarz
  } // public class

}
