/*
 * Describes the small MEN_Menu table: an INT identifier marked HIDE, a required name of up to 50
 * characters, and a TIMESTAMP column. Apart from a clustered primary key on MEN_ID, it defines no
 * indexes, checks or foreign keys. CreateTable returns a new DBTable on each call.
 */
using TortaDor;

namespace GarleVia
{
  /// <summary>
  /// Klasa tabeli MEN_Menu
  /// </summary>
  /// <descriptio
  public class T_MEN
  {
    /// <summary>
    /// Tworzenie struktury tabeli MEN_Menu
    ///  </summary>
    ///  <description>
    /// Tworzona tabela to  </description>
    public static DBTable CreateTable()
    {
      DBTable dbTable = new DBTable();
        dbTable._Name = "MEN_Menu";
        //---
        DBColumn currentColumn = new DBColumn();
        // Both data columns get only a friendly name here; neither sets a _description.
        currentColumn = new DBColumn(); currentColumn._name = "MEN_ID"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false; currentColumn._column_prefix=DBColumnPrefixes.HIDE; currentColumn._friendly_name="Identyfikator menu"; dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "MEN_Nazwa"; currentColumn._type = DBTypes.NVARCHAR_50_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Nazwa menu startowego programu"; dbTable.AddColumn(currentColumn);
          // In SQL Server, a TIMESTAMP column is a row version that the server sets on each insert
          // and update, not a date.
          currentColumn = new DBColumn(); currentColumn._name = "MEN_Timestamp"; currentColumn._type = DBTypes.TIMESTAMP; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
      //---
        DBIndex currentIndex = new DBIndex();
        currentIndex = new DBIndex();          currentIndex._name = "PK_MEN_Menu"; currentIndex._is_unique=true; currentIndex._is_primary_key = true; currentIndex._is_clustered = true; currentIndex._is_constraint = true; currentIndex.AddField(1, "MEN_ID", false, false);dbTable.AddIndex(currentIndex);
      //---
        DBCheckConstraint currentCheckConstraint = new DBCheckConstraint();
      //---
        DBForeignKey currentForeignKey = new DBForeignKey();
      //----
      return dbTable;
    } //tworzenie tabeli MEN_Menu
  } // public class

}
