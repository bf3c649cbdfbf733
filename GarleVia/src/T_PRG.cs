/*
 * Describes PRG_PromocjeGrupy, the promotion-group table, as a DBTable. Its columns set how
 * promotions in a group are named, dated, numbered and edited. Every column after the hidden
 * identifier carries a Polish friendly name and description, and the two date columns are also
 * marked HIDE. Only a clustered primary key on PRG_ID is defined. CreateTable returns a new object
 * on each call.
 */
using TortaDor;

namespace GarleVia
{
  /// <summary>
  /// Klasa tabeli PRG_PromocjeGrupy
  /// </summary>
  /// <descriptio
  public class T_PRG
  {
    /// <summary>
    /// Tworzenie struktury tabeli PRG_PromocjeGrupy
    ///  </summary>
    ///  <description>
    /// Tworzona tabela to </description>
    public static DBTable CreateTable()
    {
      DBTable dbTable = new DBTable();
        dbTable._Name = "PRG_PromocjeGrupy";
        //---
        DBColumn currentColumn = new DBColumn();
        currentColumn = new DBColumn(); currentColumn._name = "PRG_ID"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false; currentColumn._column_prefix=DBColumnPrefixes.HIDE; currentColumn._friendly_name="Indeks"; currentColumn._description="Indeks tabeli promocje grupy";dbTable.AddColumn(currentColumn);
          // This statement continues onto the next line, so PRG_Nr reaches AddColumn with its
          // description already set, like every other column here.
          currentColumn = new DBColumn(); currentColumn._name = "PRG_Nr"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false;             currentColumn._friendly_name="Nr";
            currentColumn._description="Numer porządkowy grupy promocji";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "PRG_Skrot"; currentColumn._type = DBTypes.NCHAR_10_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Symbol";  currentColumn._description="Symbol grupy promocji";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "PRG_Nazwa"; currentColumn._type = DBTypes.NVARCHAR_50_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Nazwa";  currentColumn._description="Nazwa grupy promocji";dbTable.AddColumn(currentColumn);
          // Both date columns are SMALLDATETIME, leave _is_nullable at the DBColumn default, and
          // are marked HIDE.
          currentColumn = new DBColumn(); currentColumn._name = "PRG_DataOd"; currentColumn._type = DBTypes.SMALLDATETIME; currentColumn._column_prefix=DBColumnPrefixes.HIDE;             currentColumn._friendly_name="Data od";  currentColumn._description="Promocje są ważne od dnia";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "PRG_DataDo"; currentColumn._type = DBTypes.SMALLDATETIME; currentColumn._column_prefix=DBColumnPrefixes.HIDE;             currentColumn._friendly_name="Data do";  currentColumn._description="Promocje są ważne do dnia";dbTable.AddColumn(currentColumn);
          // Per its description, this pattern of up to 50 characters shapes the automatic names of
          // the group's promotions and may contain special symbols.
          currentColumn = new DBColumn(); currentColumn._name = "PRG_SchematNazwy"; currentColumn._type = DBTypes.NVARCHAR_50_;             currentColumn._friendly_name="Schemat nazwy";  currentColumn._description="Określa jak będzie wyglądała automatyczna nazwa promocji dla promocji z tej grupy, w nazwie można wykorzystać specjalne symbole ";dbTable.AddColumn(currentColumn);
          // TINYINT allows 0 to 255 for each count, so these fields can set validity of at most
          // 255 days, or 255 months with the next column, from the start date. For example,
          // IloscDni 30 means thirty days of validity, per the description.
          currentColumn = new DBColumn(); currentColumn._name = "PRG_IloscDni"; currentColumn._type = DBTypes.TINYINT;             currentColumn._friendly_name="Ważna dni";  currentColumn._description="Promocja będzie ważna od daty początkowej przez wprowadzoną ilość dni";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "PRG_IloscMiesiecy"; currentColumn._type = DBTypes.TINYINT;             currentColumn._friendly_name="Ważna miesięcy";  currentColumn._description="Promocja będzie ważna od daty początkowej przez wprowadzoną ilość miesięcy";dbTable.AddColumn(currentColumn);
          // Defaults to ((0)). Unless a group opts in, editing a promotion that ended in the past
          // keeps its existing components.
          currentColumn = new DBColumn(); currentColumn._name = "PRG_PrzyEdycjiUsuwaPoprzednie"; currentColumn._type = DBTypes.BIT; currentColumn._is_nullable=false; currentColumn._default_value = "((0))";            currentColumn._friendly_name="Usuwanie poprzedniej definicji";  currentColumn._description="Gdy promocja z tej grupy jest zakończona w przeszłości to podczas edycji zostaną usunięte wszystkie składniki promocji";dbTable.AddColumn(currentColumn);
          // PRG_NrOd and PRG_NrDo together give the numbering range for the group's promotions,
          // for example 100 and 199. Neither sets _is_nullable.
          currentColumn = new DBColumn(); currentColumn._name = "PRG_NrOd"; currentColumn._type = DBTypes.INT;            currentColumn._friendly_name="Nr początkowy ";  currentColumn._description="Zakres numeracji dla promocji z danej grupy";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "PRG_NrDo"; currentColumn._type = DBTypes.INT;            currentColumn._friendly_name="Nr końcowy";  currentColumn._description="Zakres numeracji dla promocji z danej grupy";dbTable.AddColumn(currentColumn);
          // Defaults to ((0)), so a new group is closed to operators who hold only the
          // limited-edit right until the flag is set.
          currentColumn = new DBColumn(); currentColumn._name = "PRG_DostepneDlaOgraniczonejEdycji"; currentColumn._type = DBTypes.BIT; currentColumn._is_nullable=false; currentColumn._default_value = "((0))";            currentColumn._friendly_name="Dostępne dla ograniczonej edycji";  currentColumn._description="Promocja z takiej grupy promocji może być modyfikowana przez operatora posiadającego prawo ograniczonej edycji";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "PRG_Timestamp"; currentColumn._type = DBTypes.TIMESTAMP; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
      //---
        DBIndex currentIndex = new DBIndex();
        currentIndex = new DBIndex();          currentIndex._name = "PK_PRG_PromocjeGrupy"; currentIndex._is_unique=true; currentIndex._is_primary_key = true; currentIndex._is_clustered = true; currentIndex._is_constraint = true; currentIndex.AddField(1, "PRG_ID", false, false);dbTable.AddIndex(currentIndex);
      //---
        DBCheckConstraint currentCheckConstraint = new DBCheckConstraint();
      //---
        DBForeignKey currentForeignKey = new DBForeignKey();
      //----
      return dbTable;
    } //tworzenie tabeli PRG_PromocjeGrupy
  } // public class

}
