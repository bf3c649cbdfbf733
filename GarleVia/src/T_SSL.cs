/*
 * Builds and returns a DBTable for SSL_SchematySurowcowLinijki, the line rows under
 * SSN_SchematySurowcowNaglowki, each pointing to an ART_Artykuly row. Besides name and type,
 * columns carry display metadata: _friendly_name labels and, for some, the HIDE prefix. Every
 * column is non-nullable. SSL_ID is the clustered primary key, and foreign keys cover SSL_SSNID
 * and SSL_ARTID.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
  public class T_SSL  
  {

    #region SSL_SchematySurowcowLinijki

    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "SSL_SchematySurowcowLinijki";

      DBColumn col = new DBColumn();
      col = new DBColumn();
      col._name = "SSL_ID";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      // The ID, header link and timestamp columns are the ones marked HIDE. Their friendly names
      // begin with a space, and that space is part of the stored string.
      col._column_prefix = DBColumnPrefixes.HIDE;
      col._friendly_name = " ID rekordu";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SSL_SSNID";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      col._column_prefix = DBColumnPrefixes.HIDE;
      col._friendly_name = " Powiąznie do nagłówka";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SSL_ARTID";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      col._friendly_name = "Artykuł";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SSL_NumerGrupyMagazynow";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      col._friendly_name = "Numer grupy magazynów";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SSL_Ilosc";
      col._type = DBTypes.DECIMAL_9_3_;
      col._is_nullable = false;
      col._friendly_name = "Ilość";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SSL_Zawartosc";
      col._type = DBTypes.DECIMAL_9_3_;
      col._is_nullable = false;
      col._friendly_name = "Zawartość";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SSL_Cena";
      col._type = DBTypes.DECIMAL_9_2_;
      col._is_nullable = false;
      // Defaults are written as SQL Server default expressions in doubled parentheses. A default
      // lets an INSERT leave out this non-nullable column; here the price becomes 0.
      col._default_value = "((0))";
      col._friendly_name = "Cena uzgodniona";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SSL_Opis";
      col._type = DBTypes.NVARCHAR_200_;
      col._is_nullable = false;
      col._friendly_name = "Opis";
      table.AddColumn(col);
      // SSL_JMM and SSL_WielkoscOpakowania have defaults but no friendly name, unlike the columns
      // before them.
      col = new DBColumn();
      col._name = "SSL_JMM";
      col._type = DBTypes.CHAR_3_;
      col._is_nullable = false;
      // The string default is quoted inside the parentheses. A CHAR(3) column pads shorter values
      // with spaces, so the three-letter value fills it exactly.
      col._default_value = "('szt')";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SSL_WielkoscOpakowania";
      col._type = DBTypes.DECIMAL_9_3_;
      col._is_nullable = false;
      col._default_value = "((0))";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SSL_Timestamp";
      col._type = DBTypes.TIMESTAMP;
      col._is_nullable = false;
      col._column_prefix = DBColumnPrefixes.HIDE;
      col._friendly_name = " timestamp";
      table.AddColumn(col);

      DBIndex index = new DBIndex(); 
      index = new DBIndex();
      index._name = "PK_SSL_SchematySurowcowLinijki";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "SSL_ID", false, false);
      table.AddIndex(index);

      DBCheckConstraint checkConstraint = new DBCheckConstraint();
      
      DBForeignKey foreignKey = new DBForeignKey();

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_SSL_SchematySurowcowLinijki_ART_Artykuly";
      foreignKey._parent_column = "SSL_ARTID";
      foreignKey._referenced_object = "ART_Artykuly";
      foreignKey._referenced_column = "ART_ID";
      table.AddForeignKey(foreignKey);
      // SSL_SSNID has no secondary index of its own. The primary key on SSL_ID is the only index
      // defined.
      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_SSL_SchematySurowcowLinijki_SSN_SchematySurowcowNaglowki";
      foreignKey._parent_column = "SSL_SSNID";
      foreignKey._referenced_object = "SSN_SchematySurowcowNaglowki";
      foreignKey._referenced_column = "SSN_ID";
      table.AddForeignKey(foreignKey);
      return table;
    }

    #endregion SSL_SchematySurowcowLinijki
  }
}
