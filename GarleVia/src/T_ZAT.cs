/*
 * Builds and returns a DBTable for ZAT_ZamkiTypy: a TINYINT key, limited to 0–255, and a name.
 * ZAT_ID is hidden through the HIDE prefix and is the clustered primary key. Both columns carry a
 * friendly name and a description for display.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
  public class T_ZAT  
  {

    #region ZAT_ZamkiTypy

    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "ZAT_ZamkiTypy";

      DBColumn col = new DBColumn();
      col = new DBColumn();
      col._name = "ZAT_ID";
      col._type = DBTypes.TINYINT;
      col._is_nullable = false;
      col._column_prefix = DBColumnPrefixes.HIDE;
      col._friendly_name = "ID";
      col._description = " Identyfikator typu zamka";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "ZAT_Nazwa";
      col._type = DBTypes.NVARCHAR_50_;
      col._is_nullable = false;
      col._friendly_name = "Nazwa";
      col._description = "Nazwa typu zamka";
      table.AddColumn(col);

      DBIndex index = new DBIndex(); 
      index = new DBIndex();
      index._name = "PK_ZAT_ZamkiTypy";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "ZAT_ID", false, false);
      table.AddIndex(index);

      DBCheckConstraint checkConstraint = new DBCheckConstraint();
      
      DBForeignKey foreignKey = new DBForeignKey();


      return table;
    }

    #endregion ZAT_ZamkiTypy
  }
}
