/*
 * Describes the KXA_KatXArt link table. It ties a category of the sold article (KXA_KATID) to an
 * article that is added automatically to the bill (KXA_ARTID). A row can be narrowed by KXA_CTLID
 * (a size, per its friendly name) and by four bit conditions. CreateTable builds the columns, four
 * secondary indexes plus a clustered primary key, and three foreign keys to ART_Artykuly,
 * CTL_CennikiTypyLinijek and KAT_Kategorie into a new DBTable. The indexes and keys name columns
 * added earlier in the same call, so renaming a column means changing those strings too.
 */
using TortaDor;

namespace GarleVia
{
  /// <summary>
  /// Klasa tabeli KXA_KatXArt
  /// </summary>
  /// <descriptio
  public class T_KXA
  {
    /// <summary>
    /// Tworzenie struktury tabeli KXA_KatXArt
    ///  </summary>
    ///  <description>
    /// Tworzona tabela to </description>
    public static DBTable CreateTable()
    {
      DBTable dbTable = new DBTable();
        dbTable._Name = "KXA_KatXArt";
        //---
        DBColumn currentColumn = new DBColumn();
        // Each column carries a Polish friendly name and description next to its raw name. In this
        // table only KXA_ID is marked HIDE.
        currentColumn = new DBColumn(); currentColumn._name = "KXA_ID"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false; currentColumn._column_prefix=DBColumnPrefixes.HIDE; currentColumn._friendly_name=" Indeks"; currentColumn._description="Identyfikator powiązania kategorii z artykułami dobonowywanymi.";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "KXA_KATID"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false;             currentColumn._friendly_name="Kategoria atykułu sprzedanego";  currentColumn._description="Artykuł, zostanie dobonowan wtedy, gdy artykuł sprzedawany należy do wskazanej kategorii.";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "KXA_ARTID"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false;             currentColumn._friendly_name="Artykuł dobonowany";  currentColumn._description="Artykuł, który ma być automatycznie dobonowany przy sprzedaży.";dbTable.AddColumn(currentColumn);
          // KXA_CTLID leaves _is_nullable unset, unlike the other two INT references, so the size
          // condition is the one reference not forced to be present. Its description says the
          // extra article is added only when the sale is in that size.
          currentColumn = new DBColumn(); currentColumn._name = "KXA_CTLID"; currentColumn._type = DBTypes.INT;             currentColumn._friendly_name="Rozmiar sprzedanego";  currentColumn._description="Artykuł zostanie dobonowany dla artykułu sprzedanego o ile został on sprzedany we wskazanym rozmiarze.";dbTable.AddColumn(currentColumn);
          // All four condition flags default to ((1)), so a new row applies to takeaway and local
          // bills and to split and whole pizzas alike. Clearing a flag narrows the rule: for
          // example, setting GdyNaWynos to 0 keeps the extra article off takeaway bills.
          currentColumn = new DBColumn(); currentColumn._name = "KXA_GdyNaWynos"; currentColumn._type = DBTypes.BIT; currentColumn._is_nullable=false; currentColumn._default_value = "((1))";            currentColumn._friendly_name="Gdy na wynos";  currentColumn._description="Artykuł zostanie dobonowany dla artykułu sprzedanego wtedy, gdy rachunek jest otwarty na wynos.";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "KXA_GdyLokalnie"; currentColumn._type = DBTypes.BIT; currentColumn._is_nullable=false; currentColumn._default_value = "((1))";            currentColumn._friendly_name="Gdy lokalnie";  currentColumn._description="Artykuł zostanie dobonowany dla artykułu sprzedanego wtedy, gdy rachunek jest otwarty lokalnie.";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "KXA_GdyPizzaPodzielona"; currentColumn._type = DBTypes.BIT; currentColumn._is_nullable=false; currentColumn._default_value = "((1))";            currentColumn._friendly_name="Gdy podzielona pizza";  currentColumn._description="Artykuł zostanie dobonowany dla artykułu sprzedanego typu pizza tylko wtedy, gdy pizza została podzielona na częsci.";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "KXA_GdyPizzaCala"; currentColumn._type = DBTypes.BIT; currentColumn._is_nullable=false; currentColumn._default_value = "((1))";            currentColumn._friendly_name="Gdy cała pizza";  currentColumn._description="Artykuł zostanie dobonowany dla artykułu sprzedanego typu pizza tylko wtedy, gdy pizza nie została podzielona na częsci.";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "KXA_Timestamp"; currentColumn._type = DBTypes.TIMESTAMP; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
      //---
        DBIndex currentIndex = new DBIndex();
        // These three single-column indexes leave _is_unique unset, so many rows may share one
        // article, size or category.
        currentIndex = new DBIndex();          currentIndex._name = "IX_KXA_ARTID"; currentIndex.AddField(1, "KXA_ARTID", false, false);dbTable.AddIndex(currentIndex);
          currentIndex = new DBIndex();          currentIndex._name = "IX_KXA_CTLID"; currentIndex.AddField(1, "KXA_CTLID", false, false);dbTable.AddIndex(currentIndex);
          currentIndex = new DBIndex();          currentIndex._name = "IX_KXA_KATID"; currentIndex.AddField(1, "KXA_KATID", false, false);dbTable.AddIndex(currentIndex);
          // Key order follows the first argument, 1 to 4: ARTID, CTLID, GdyNaWynos, GdyLokalnie. A
          // search on ARTID alone, or ARTID with CTLID, matches a leading prefix of this index;
          // one on GdyLokalnie alone does not. The two pizza flags are not part of it.
          currentIndex = new DBIndex();          currentIndex._name = "IX_KXA_POMOC"; currentIndex.AddField(1, "KXA_ARTID", false, false);currentIndex.AddField(2, "KXA_CTLID", false, false);currentIndex.AddField(3, "KXA_GdyNaWynos", false, false);currentIndex.AddField(4, "KXA_GdyLokalnie", false, false);dbTable.AddIndex(currentIndex);
          currentIndex = new DBIndex();          currentIndex._name = "PK_KXA_KatXArt"; currentIndex._is_unique=true; currentIndex._is_primary_key = true; currentIndex._is_clustered = true; currentIndex._is_constraint = true; currentIndex.AddField(1, "KXA_ID", false, false);dbTable.AddIndex(currentIndex);
      //---
        DBCheckConstraint currentCheckConstraint = new DBCheckConstraint();
      //---
        DBForeignKey currentForeignKey = new DBForeignKey();
        // Each _parent_column must match a column name added above. Here KXA_ARTID refers to
        // ART_Artykuly.ART_ID.
        currentForeignKey = new DBForeignKey(); currentForeignKey._name = "FK_CD_KXA_KatXArt_ART_Artykuly"; currentForeignKey._parent_column = "KXA_ARTID"; currentForeignKey._referenced_object="ART_Artykuly"; currentForeignKey._referenced_column = "ART_ID";dbTable.AddForeignKey(currentForeignKey);
          currentForeignKey = new DBForeignKey(); currentForeignKey._name = "FK_CD_KXA_KatXArt_CTL_CennikiTypyLinijek"; currentForeignKey._parent_column = "KXA_CTLID"; currentForeignKey._referenced_object="CTL_CennikiTypyLinijek"; currentForeignKey._referenced_column = "CTL_ID";dbTable.AddForeignKey(currentForeignKey);
          currentForeignKey = new DBForeignKey(); currentForeignKey._name = "FK_CD_KXA_KatXArt_KAT_Kategorie"; currentForeignKey._parent_column = "KXA_KATID"; currentForeignKey._referenced_object="KAT_Kategorie"; currentForeignKey._referenced_column = "KAT_ID";dbTable.AddForeignKey(currentForeignKey);
      //----
      return dbTable;
    } //tworzenie tabeli KXA_KatXArt
  } // public class

}
