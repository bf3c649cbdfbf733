/*
 * Builds and returns a DBTable for SWP_SposobyWyboruPartii: an INT key and a non-nullable name of
 * up to 50 characters, with SWP_ID as the clustered primary key and no foreign keys.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
  public class T_SWP  
  {

    #region SWP_SposobyWyboruPartii

    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "SWP_SposobyWyboruPartii";

      DBColumn col = new DBColumn();
      col = new DBColumn();
      col._name = "SWP_ID";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SWP_Nazwa";
      col._type = DBTypes.NVARCHAR_50_;
      col._is_nullable = false;
      table.AddColumn(col);

      DBIndex index = new DBIndex(); 
      index = new DBIndex();
      index._name = "PK_SWP_SposobyWyboruPartii";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "SWP_ID", false, false);
      table.AddIndex(index);

      DBCheckConstraint checkConstraint = new DBCheckConstraint();
      
      DBForeignKey foreignKey = new DBForeignKey();


      return table;
    }

    #endregion SWP_SposobyWyboruPartii
  }
}
