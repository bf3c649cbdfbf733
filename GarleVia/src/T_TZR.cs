/*
 * Builds and returns a DBTable for TZR_TypyZamknieciaRachunku, a lookup keyed by a TINYINT TZR_ID.
 * It has a short code, a name and five BIT flags. Each flag has a default, so an INSERT that
 * leaves it out gets a defined value. Columns also carry friendly names and Polish descriptions
 * for display. TZR_ID is the clustered primary key, and no foreign keys are declared.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
  public class T_TZR  
  {

    #region TZR_TypyZamknieciaRachunku

    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "TZR_TypyZamknieciaRachunku";

      DBColumn col = new DBColumn();
      col = new DBColumn();
      col._name = "TZR_ID";
      col._type = DBTypes.TINYINT;
      col._is_nullable = false;
      col._column_prefix = DBColumnPrefixes.HIDE;
      col._friendly_name = "Indeks";
      // Some descriptions and friendly names begin with a space, and that space is kept in the
      // stored text.
      col._description = " Identyfikator typu zamknięcia rachunku.";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "TZR_Skrot";
      // NCHAR(10) pads shorter codes with spaces, so code that compares TZR_Skrot values may need
      // to trim them.
      col._type = DBTypes.NCHAR_10_;
      col._is_nullable = false;
      col._friendly_name = "Skrót";
      col._description = "Skrót - symbol - typu zamknięcia rachunku";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "TZR_Nazwa";
      col._type = DBTypes.NVARCHAR_50_;
      col._is_nullable = false;
      col._friendly_name = "Nazwa";
      col._description = "Nazwa typu zamknięcia rachunku.";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "TZR_CzyParagon";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      // TZR_CzyParagon defaults to 1, while the other flags default to 0. A row inserted with no
      // flags set therefore has only this flag on.
      col._default_value = "((1))";
      col._friendly_name = "Paragon";
      col._description = " Czy zamknięcie transakcji danego typu powoduje wydruk paragonu.";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "TZR_CzyRachunek";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      col._default_value = "((0))";
      col._friendly_name = "Rachunek";
      col._description = " Czy zamknięcie transakcji danego typu powoduje wydruk rachunku.";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "TZR_CzyFaktura";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      col._default_value = "((0))";
      col._friendly_name = "Faktura";
      col._description = "Czy zamknięcie transakcji danego typu powoduje wystawienie faktury.";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "TZR_CzyZastrzezony";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      col._default_value = "((0))";
      col._friendly_name = "Zastrzeżony typ zamknięcia";
      col._description = "Użycie typu zamknięcia w POS-ie wymaga specjalnych uprawnień";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "TZR_CzyZablokowany";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      col._default_value = "((0))";
      col._friendly_name = "Zablokowany";
      col._description = "Czy typ zamkniecia zostal zablokowany.";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "TZR_Timestamp";
      col._type = DBTypes.TIMESTAMP;
      col._is_nullable = false;
      table.AddColumn(col);

      DBIndex index = new DBIndex(); 
      index = new DBIndex();
      index._name = "PK_TZR_TypyZamknieciaRachunku";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "TZR_ID", false, false);
      table.AddIndex(index);

      DBCheckConstraint checkConstraint = new DBCheckConstraint();
      
      DBForeignKey foreignKey = new DBForeignKey();


      return table;
    }

    #endregion TZR_TypyZamknieciaRachunku
  }
}
