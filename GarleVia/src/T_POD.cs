/*
 * Describes POD_PomieszczeniaDodatkowe, extra rooms belonging to a venue, as a DBTable. Each room
 * has a name, a lock number, a venue reference and an article to add to the bill, and the last
 * three do not set _is_nullable. The clustered primary key is on POD_ID. Two foreign keys tie
 * POD_ARTID to ART_Artykuly.ART_ID and POD_LOKID to LOK_Lokale.LOK_ID. CreateTable builds a new
 * object on each call.
 */
using TortaDor;

namespace GarleVia
{
  /// <summary>
  /// Klasa tabeli POD_PomieszczeniaDodatkowe
  /// </summary>
  /// <descriptio
  public class T_POD
  {
    /// <summary>
    /// Tworzenie struktury tabeli POD_PomieszczeniaDodatkowe
    ///  </summary>
    ///  <description>
    /// Tworzona tabela to </description>
    public static DBTable CreateTable()
    {
      DBTable dbTable = new DBTable();
        dbTable._Name = "POD_PomieszczeniaDodatkowe";
        //---
        DBColumn currentColumn = new DBColumn();
        currentColumn = new DBColumn(); currentColumn._name = "POD_ID"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false; currentColumn._column_prefix=DBColumnPrefixes.HIDE; currentColumn._friendly_name=" ID pomieszcenia"; dbTable.AddColumn(currentColumn);
          // POD_LOKID and POD_ARTID both leave _is_nullable at the DBColumn default while carrying
          // foreign keys. Where that default allows NULL, a row without a venue or an article
          // still passes its key, since SQL foreign keys skip NULL values.
          currentColumn = new DBColumn(); currentColumn._name = "POD_LOKID"; currentColumn._type = DBTypes.INT;             currentColumn._friendly_name="Lokal w jakim jest pomieszczenie"; dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "POD_Nazwa"; currentColumn._type = DBTypes.NVARCHAR_50_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Nazwa"; dbTable.AddColumn(currentColumn);
          // VARCHAR_50_ is the one non-Unicode text column here; the name uses NVARCHAR.
          currentColumn = new DBColumn(); currentColumn._name = "POD_Zamek"; currentColumn._type = DBTypes.VARCHAR_50_;             currentColumn._friendly_name="Numer zamka"; dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "POD_ARTID"; currentColumn._type = DBTypes.INT;             currentColumn._friendly_name="Artykuł dobonowywany do rachunku"; dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "POD_Timestamp"; currentColumn._type = DBTypes.TIMESTAMP; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
      //---
        DBIndex currentIndex = new DBIndex();
        currentIndex = new DBIndex();          currentIndex._name = "PK_POD_PomieszczeniaDodatkowe"; currentIndex._is_unique=true; currentIndex._is_primary_key = true; currentIndex._is_clustered = true; currentIndex._is_constraint = true; currentIndex.AddField(1, "POD_ID", false, false);dbTable.AddIndex(currentIndex);
      //---
        DBCheckConstraint currentCheckConstraint = new DBCheckConstraint();
      //---
        DBForeignKey currentForeignKey = new DBForeignKey();
        // The keys are added with ART before LOK, the reverse of the column order. Each
        // _parent_column must match a column name added above.
        currentForeignKey = new DBForeignKey(); currentForeignKey._name = "FK_POD_PomieszczeniaDodatkowe_ART_Artykuly"; currentForeignKey._parent_column = "POD_ARTID"; currentForeignKey._referenced_object="ART_Artykuly"; currentForeignKey._referenced_column = "ART_ID";dbTable.AddForeignKey(currentForeignKey);
          currentForeignKey = new DBForeignKey(); currentForeignKey._name = "FK_POD_PomieszczeniaDodatkowe_LOK_Lokale"; currentForeignKey._parent_column = "POD_LOKID"; currentForeignKey._referenced_object="LOK_Lokale"; currentForeignKey._referenced_column = "LOK_ID";dbTable.AddForeignKey(currentForeignKey);
      //----
      return dbTable;
    } //tworzenie tabeli POD_PomieszczeniaDodatkowe
  } // public class

}
