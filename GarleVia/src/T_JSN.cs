/*
 * Builds an in-memory schema description of the JSN_JadlospisySzablonyNaglowki table and returns
 * it as a DBTable. It holds eight columns, a clustered primary key on JSN_ID, and a foreign key
 * from JSN_OPRID to OPR_Operatorzy.OPR_ID. The static CreateTable reads no shared state and does
 * no database work, so each call yields a new DBTable. Columns are added first, then the index,
 * then the foreign key, and the key names a column added earlier in the same call.
 */
using TortaDor;

namespace GarleVia
{
  /// <summary>
  /// Klasa tabeli JSN_JadlospisySzablonyNaglowki
  /// </summary>
  /// <descriptio
  public class T_JSN
  {
    /// <summary>
    /// Tworzenie struktury tabeli JSN_JadlospisySzablonyNaglowki
    ///  </summary>
    ///  <description>
    /// Tworzona tabela to </description>
    public static DBTable CreateTable()
    {
      DBTable dbTable = new DBTable();
        dbTable._Name = "JSN_JadlospisySzablonyNaglowki";
        //---
        DBColumn currentColumn = new DBColumn();
        // Every column in this table sets _is_nullable to false, so each row must carry all eight
        // values. A new DBColumn for each statement means no later assignment touches an object
        // already handed to AddColumn.
        currentColumn = new DBColumn(); currentColumn._name = "JSN_ID"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "JSN_Nazwa"; currentColumn._type = DBTypes.NVARCHAR_50_; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "JSN_Opis"; currentColumn._type = DBTypes.NVARCHAR_1000_; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "JSN_OPRID"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "JSN_DataModyfikacji"; currentColumn._type = DBTypes.SMALLDATETIME; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "JSN_CzyZablokowany"; currentColumn._type = DBTypes.BIT; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
          // TINYINT holds 0 to 255, so a template can span at most 255 days. The default
          // expression ((14)) supplies 14 when an insert leaves the column out.
          currentColumn = new DBColumn(); currentColumn._name = "JSN_IloscDni"; currentColumn._type = DBTypes.TINYINT; currentColumn._is_nullable=false; currentColumn._default_value = "((14))";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "JSN_Timestamp"; currentColumn._type = DBTypes.TIMESTAMP; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
      //---
        DBIndex currentIndex = new DBIndex();
        currentIndex = new DBIndex();          currentIndex._name = "PK_JSZ_JadlospisySzablony"; currentIndex._is_unique=true; currentIndex._is_primary_key = true; currentIndex._is_clustered = true; currentIndex._is_constraint = true; currentIndex.AddField(1, "JSN_ID", false, false);dbTable.AddIndex(currentIndex);
      //---
        DBCheckConstraint currentCheckConstraint = new DBCheckConstraint();
      //---
        DBForeignKey currentForeignKey = new DBForeignKey();
        // JSN_OPRID is non-nullable, so with this key every template header must point at an
        // existing OPR_Operatorzy row.
        currentForeignKey = new DBForeignKey(); currentForeignKey._name = "FK_JSZ_JadlospisySzablony_OPR_Operatorzy"; currentForeignKey._parent_column = "JSN_OPRID"; currentForeignKey._referenced_object="OPR_Operatorzy"; currentForeignKey._referenced_column = "OPR_ID";dbTable.AddForeignKey(currentForeignKey);
      //----
      return dbTable;
    } //tworzenie tabeli JSN_JadlospisySzablonyNaglowki
  } // public class

}
