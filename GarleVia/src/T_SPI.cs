/*
 * Builds and returns a DBTable for SPI_SystemyPlatnosciInternetowych: a TINYINT key and a
 * non-nullable name, with SPI_ID as the clustered primary key.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
  public class T_SPI  
  {

    #region SPI_SystemyPlatnosciInternetowych

    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "SPI_SystemyPlatnosciInternetowych";

      DBColumn col = new DBColumn();
      col = new DBColumn();
      col._name = "SPI_ID";
      // TINYINT holds values from 0 to 255, so the table can have at most 256 rows.
      col._type = DBTypes.TINYINT;
      col._is_nullable = false;
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SPI_Nazwa";
      col._type = DBTypes.NVARCHAR_50_;
      col._is_nullable = false;
      table.AddColumn(col);

      DBIndex index = new DBIndex(); 
      index = new DBIndex();
      index._name = "PK_SPI_SystemyPlatnosciInternetowych";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "SPI_ID", false, false);
      table.AddIndex(index);

      DBCheckConstraint checkConstraint = new DBCheckConstraint();
      
      DBForeignKey foreignKey = new DBForeignKey();


      return table;
    }

    #endregion SPI_SystemyPlatnosciInternetowych
  }
}
