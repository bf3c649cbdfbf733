/*
 * Describes PFL_ParagonyFiskalneLinijki, the line items of fiscal receipts, as a DBTable. Each
 * line holds a product name, quantity, gross price and VAT data, and points to its header through
 * PFL_PFNID. Besides the clustered primary key on PFL_ID, there is a non-unique index on PFL_PFNID
 * and a foreign key to PFN_ParagonyFiskalneNaglowki.PFN_ID, so the lines of one receipt can be
 * reached through that index. Both identifiers are BIGINT rather than the INT used by most tables
 * here. CreateTable builds a new object on each call.
 */
using TortaDor;

namespace GarleVia
{
  /// <summary>
  /// Klasa tabeli PFL_ParagonyFiskalneLinijki
  /// </summary>
  /// <descriptio
  public class T_PFL
  {
    /// <summary>
    /// Tworzenie struktury tabeli PFL_ParagonyFiskalneLinijki
    ///  </summary>
    ///  <description>
    /// Tworzona tabela to </description>
    public static DBTable CreateTable()
    {
      DBTable dbTable = new DBTable();
        dbTable._Name = "PFL_ParagonyFiskalneLinijki";
        //---
        DBColumn currentColumn = new DBColumn();
        currentColumn = new DBColumn(); currentColumn._name = "PFL_ID"; currentColumn._type = DBTypes.BIGINT; currentColumn._is_nullable=false;            dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "PFL_PFNID"; currentColumn._type = DBTypes.BIGINT; currentColumn._is_nullable=false;            dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "PFL_NazwaTowaru"; currentColumn._type = DBTypes.NVARCHAR_50_; currentColumn._is_nullable=false;            dbTable.AddColumn(currentColumn);
          // DECIMAL_9_3_ keeps three decimal places for quantities, such as 0.250 or 2.000. The
          // gross price below keeps two.
          currentColumn = new DBColumn(); currentColumn._name = "PFL_Ilosc"; currentColumn._type = DBTypes.DECIMAL_9_3_; currentColumn._is_nullable=false;            dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "PFL_CenaBrutto"; currentColumn._type = DBTypes.DECIMAL_19_2_; currentColumn._is_nullable=false;            dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "PFL_StawkaVAT"; currentColumn._type = DBTypes.TINYINT; currentColumn._is_nullable=false;            dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "PFL_Timestamp"; currentColumn._type = DBTypes.TIMESTAMP; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
          // PFL_CzyWyslane is non-nullable with no default, so every insert must give it a value.
          currentColumn = new DBColumn(); currentColumn._name = "PFL_CzyWyslane"; currentColumn._type = DBTypes.BIT; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
          // The VAT symbol and VAT percent default to '-' and 0, so a line inserted without VAT
          // details still meets their non-null rule.
          currentColumn = new DBColumn(); currentColumn._name = "PFL_VATSymbol"; currentColumn._type = DBTypes.CHAR_3_; currentColumn._is_nullable=false; currentColumn._default_value = "('-')";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "PFL_VATProcent"; currentColumn._type = DBTypes.DECIMAL_9_3_; currentColumn._is_nullable=false; currentColumn._default_value = "((0))";dbTable.AddColumn(currentColumn);
      //---
        DBIndex currentIndex = new DBIndex();
        // This index leaves _is_unique unset, since one header owns many lines.
        currentIndex = new DBIndex();          currentIndex._name = "IX_PFL_PFNID"; currentIndex.AddField(1, "PFL_PFNID", false, false);dbTable.AddIndex(currentIndex);
          currentIndex = new DBIndex();          currentIndex._name = "PK_PFL_ParagonyFiskalneLinijki"; currentIndex._is_unique=true; currentIndex._is_primary_key = true; currentIndex._is_clustered = true; currentIndex._is_constraint = true; currentIndex.AddField(1, "PFL_ID", false, false);dbTable.AddIndex(currentIndex);
      //---
        DBCheckConstraint currentCheckConstraint = new DBCheckConstraint();
      //---
        DBForeignKey currentForeignKey = new DBForeignKey();
        currentForeignKey = new DBForeignKey(); currentForeignKey._name = "FK_PFL_ParagonyFiskalneLinijki_PFN_ParagonyFiskalneNaglowki"; currentForeignKey._parent_column = "PFL_PFNID"; currentForeignKey._referenced_object="PFN_ParagonyFiskalneNaglowki"; currentForeignKey._referenced_column = "PFN_ID";dbTable.AddForeignKey(currentForeignKey);
      //----
      return dbTable;
    } //tworzenie tabeli PFL_ParagonyFiskalneLinijki
  } // public class

}
