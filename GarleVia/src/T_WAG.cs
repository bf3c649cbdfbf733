/*
 * Builds and returns a DBTable for WAG_Wagi. It has a key, a short code, a name, a continuous-read
 * flag, an idle time in seconds and a timestamp, all non-nullable. The flag and the idle time
 * default to 0. WAG_ID is the clustered primary key, and no foreign keys are declared.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
  public class T_WAG  
  {

    #region WAG_Wagi

    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "WAG_Wagi";

      DBColumn col = new DBColumn();
      col = new DBColumn();
      col._name = "WAG_ID";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      col._column_prefix = DBColumnPrefixes.HIDE;
      col._friendly_name = "ID";
      col._description = " Identyfikator wagi";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "WAG_Skrot";
      // NCHAR(10) pads codes to ten characters with spaces. A code of 3 characters is stored with
      // 7 trailing spaces.
      col._type = DBTypes.NCHAR_10_;
      col._is_nullable = false;
      col._friendly_name = "Symbol";
      col._description = " Symbol (skrót identyfikujący lub numer) wagi";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "WAG_Nazwa";
      col._type = DBTypes.NVARCHAR_50_;
      col._is_nullable = false;
      col._friendly_name = "Nazwa";
      col._description = " Nazwa wagi";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "WAG_CzyOdczytCiagly";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      col._default_value = "((0))";
      col._friendly_name = "Odczyt ciągły";
      col._description = "Czy odczyt wagi następuje w sposób ciągły aż do zatwierdzenia.";
      table.AddColumn(col);
      col = new DBColumn();
      // The INT default of 0 applies only when an INSERT leaves the column out. The column has no
      // description, unlike the columns before it.
      col._name = "WAG_CzasBezczynnosciSekund";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      col._default_value = "((0))";
      col._friendly_name = "Czas bezczynności sekund";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "WAG_Timestamp";
      col._type = DBTypes.TIMESTAMP;
      col._is_nullable = false;
      table.AddColumn(col);

      DBIndex index = new DBIndex(); 
      index = new DBIndex();
      index._name = "PK_WAG_Wagi";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "WAG_ID", false, false);
      table.AddIndex(index);

      DBCheckConstraint checkConstraint = new DBCheckConstraint();
      
      DBForeignKey foreignKey = new DBForeignKey();


      return table;
    }

    #endregion WAG_Wagi
  }
}
