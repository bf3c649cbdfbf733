/*
 * Builds the DBTable description of KGR_KategorieGrupy, the category-group table, with seven
 * columns, a clustered primary key on KGR_ID and no foreign keys. Unlike the bare column lists in
 * some of these files, most columns here also carry a Polish _friendly_name and _description.
 * KGR_ID is marked with the HIDE column prefix. CreateTable returns a new object on each call.
 */
using TortaDor;

namespace GarleVia
{
  /// <summary>
  /// Klasa tabeli KGR_KategorieGrupy
  /// </summary>
  /// <descriptio
  public class T_KGR
  {
    /// <summary>
    /// Tworzenie struktury tabeli KGR_KategorieGrupy
    ///  </summary>
    ///  <description>
    /// Tworzona tabela to  </description>
    public static DBTable CreateTable()
    {
      DBTable dbTable = new DBTable();
        dbTable._Name = "KGR_KategorieGrupy";
        //---
        DBColumn currentColumn = new DBColumn();
        // In this table, KGR_ID alone is marked with DBColumnPrefixes.HIDE. The other columns
        // carry only friendly names and descriptions.
        currentColumn = new DBColumn(); currentColumn._name = "KGR_ID"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false; currentColumn._column_prefix=DBColumnPrefixes.HIDE; currentColumn._friendly_name="Indeks"; currentColumn._description="Identyfikator grupy kategorii";dbTable.AddColumn(currentColumn);
          // NCHAR_10_ is fixed-length, so a shorter abbreviation such as ABC is stored padded with
          // seven spaces to ten characters.
          currentColumn = new DBColumn(); currentColumn._name = "KGR_Skrot"; currentColumn._type = DBTypes.NCHAR_10_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Skrót";  currentColumn._description="Skrót grupy kategorii.";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "KGR_Nazwa"; currentColumn._type = DBTypes.NVARCHAR_50_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Nazwa";  currentColumn._description="Nazwa grupy kategorii";dbTable.AddColumn(currentColumn);
          // This flag and KGR_CzyKonieczna both default to ((0)). A new group therefore lets a
          // product sit in several of its categories and requires none of them until the flags are
          // changed.
          currentColumn = new DBColumn(); currentColumn._name = "KGR_CzyRozdzielna"; currentColumn._type = DBTypes.BIT; currentColumn._is_nullable=false; currentColumn._default_value = "((0))";            currentColumn._friendly_name="Rozdzielna";  currentColumn._description="Flaga określa czy towar moze zostac przydzielony tylko do jednej kategorii z tej grupy.";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "KGR_CzyKonieczna"; currentColumn._type = DBTypes.BIT; currentColumn._is_nullable=false; currentColumn._default_value = "((0))";            currentColumn._friendly_name="Konieczna";  currentColumn._description="Flaga okresla czy towar musi byc zwiazany z jakąś kategorią z tej grupy.";dbTable.AddColumn(currentColumn);
          // KGR_Opis is the only data column that does not set _is_nullable, so it stays at the
          // DBColumn default.
          currentColumn = new DBColumn(); currentColumn._name = "KGR_Opis"; currentColumn._type = DBTypes.NVARCHAR_1000_;             currentColumn._friendly_name="Opis";  currentColumn._description="Opis grupy kategorii";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "KGR_Timestamp"; currentColumn._type = DBTypes.TIMESTAMP; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
      //---
        DBIndex currentIndex = new DBIndex();
        currentIndex = new DBIndex();          currentIndex._name = "PK_KGR_KategorieGrupy"; currentIndex._is_unique=true; currentIndex._is_primary_key = true; currentIndex._is_clustered = true; currentIndex._is_constraint = true; currentIndex.AddField(1, "KGR_ID", false, false);dbTable.AddIndex(currentIndex);
      //---
        DBCheckConstraint currentCheckConstraint = new DBCheckConstraint();
      //---
        DBForeignKey currentForeignKey = new DBForeignKey();
      //----
      return dbTable;
    } //tworzenie tabeli KGR_KategorieGrupy
  } // public class

}
