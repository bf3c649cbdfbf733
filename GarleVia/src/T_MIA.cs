/*
 * Describes the MIA_Miasta city table as a DBTable with six columns: a hidden INT identifier, a
 * ten-character abbreviation, a name, a ten-character postal code, a description and a TIMESTAMP.
 * Only a clustered primary key on MIA_ID is defined, so two rows may share a name or a code.
 * CreateTable builds a new object on each call.
 */
using TortaDor;

namespace GarleVia
{
  /// <summary>
  /// Klasa tabeli MIA_Miasta
  /// </summary>
  /// <descriptio
  public class T_MIA
  {
    /// <summary>
    /// Tworzenie struktury tabeli MIA_Miasta
    ///  </summary>
    ///  <description>
    /// Tworzona tabela to  </description>
    public static DBTable CreateTable()
    {
      DBTable dbTable = new DBTable();
        dbTable._Name = "MIA_Miasta";
        //---
        DBColumn currentColumn = new DBColumn();
        currentColumn = new DBColumn(); currentColumn._name = "MIA_ID"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false; currentColumn._column_prefix=DBColumnPrefixes.HIDE; currentColumn._friendly_name="Indeks";  currentColumn._description=" Identyfikator tabeli miast.";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "MIA_Skrot"; currentColumn._type = DBTypes.NCHAR_10_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Skrót";  currentColumn._description="Skrót nazwy miasta";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "MIA_Nazwa"; currentColumn._type = DBTypes.NVARCHAR_50_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Nazwa";  currentColumn._description="Nazwa miasta.";dbTable.AddColumn(currentColumn);
          // NCHAR_10_ is fixed-length, so a six-character code such as 12-345 is stored with four
          // trailing spaces and reads back with them.
          currentColumn = new DBColumn(); currentColumn._name = "MIA_Kod"; currentColumn._type = DBTypes.NCHAR_10_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Kod";  currentColumn._description="Kod pocztaowy miasta.";dbTable.AddColumn(currentColumn);
          // MIA_Opis is the one data column left at the DBColumn default for _is_nullable; the
          // others are set to non-nullable.
          currentColumn = new DBColumn(); currentColumn._name = "MIA_Opis"; currentColumn._type = DBTypes.NVARCHAR_1000_;             currentColumn._friendly_name="Opis";  currentColumn._description="Opis miasta.";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "MIA_Timestamp"; currentColumn._type = DBTypes.TIMESTAMP; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
      //---
        DBIndex currentIndex = new DBIndex();
        currentIndex = new DBIndex();          currentIndex._name = "PK_MIA_Miasta"; currentIndex._is_unique=true; currentIndex._is_primary_key = true; currentIndex._is_clustered = true; currentIndex._is_constraint = true; currentIndex.AddField(1, "MIA_ID", false, false);dbTable.AddIndex(currentIndex);
      //---
        DBCheckConstraint currentCheckConstraint = new DBCheckConstraint();
      //---
        DBForeignKey currentForeignKey = new DBForeignKey();
      //----
      return dbTable;
    } //tworzenie tabeli MIA_Miasta
  } // public class

}
