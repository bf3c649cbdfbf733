/*
 * Builds and returns a DBTable for TNW_TabeleNadawanieWartosciKlucza: a TINYINT key, limited to
 * 0–255, and a non-nullable name, with TNW_ID as the clustered primary key.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
  public class T_TNW  
  {

    #region TNW_TabeleNadawanieWartosciKlucza

    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "TNW_TabeleNadawanieWartosciKlucza";

      DBColumn col = new DBColumn();
      col = new DBColumn();
      col._name = "TNW_ID";
      col._type = DBTypes.TINYINT;
      col._is_nullable = false;
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "TNW_Nazwa";
      col._type = DBTypes.NVARCHAR_50_;
      col._is_nullable = false;
      table.AddColumn(col);

      DBIndex index = new DBIndex(); 
      index = new DBIndex();
      // The constraint name is used exactly as written and does not follow the PK_<table name>
      // pattern of the other tables. Renaming it changes the name of the constraint.
      index._name = "PK__TNW_TabeleNadawa";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "TNW_ID", false, false);
      table.AddIndex(index);

      DBCheckConstraint checkConstraint = new DBCheckConstraint();
      
      DBForeignKey foreignKey = new DBForeignKey();


      return table;
    }

    #endregion TNW_TabeleNadawanieWartosciKlucza
  }
}
