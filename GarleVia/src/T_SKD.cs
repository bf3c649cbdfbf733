/*
 * Builds and returns a DBTable for SKD_SkanyDokumentow. It has seven non-nullable columns and a
 * clustered primary key on SKD_ID, and it declares no foreign keys, so SKD_OPRID is not tied to
 * another table here.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
  public class T_SKD  
  {

    #region SKD_SkanyDokumentow

    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "SKD_SkanyDokumentow";

      DBColumn col = new DBColumn();
      col = new DBColumn();
      col._name = "SKD_ID";
      col._type = DBTypes.BIGINT;
      col._is_nullable = false;
      table.AddColumn(col);
      col = new DBColumn();
      // If this maps to SQL Server smalldatetime, values are stored to the minute, so seconds are
      // lost.
      col._name = "SKD_Data";
      col._type = DBTypes.SMALLDATETIME;
      col._is_nullable = false;
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SKD_OPRID";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SKD_Opis";
      col._type = DBTypes.NVARCHAR_200_;
      col._is_nullable = false;
      table.AddColumn(col);
      col = new DBColumn();
      // Because this VARBINARY column is not nullable, every row must include image bytes when it
      // is inserted.
      col._name = "SKD_Obraz";
      col._type = DBTypes.VARBINARY;
      col._is_nullable = false;
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SKD_CzyWyslane";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "SKD_Timestamp";
      col._type = DBTypes.TIMESTAMP;
      col._is_nullable = false;
      table.AddColumn(col);

      DBIndex index = new DBIndex(); 
      index = new DBIndex();
      index._name = "PK_SKD_SkanyDokumentow";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "SKD_ID", false, false);
      table.AddIndex(index);

      DBCheckConstraint checkConstraint = new DBCheckConstraint();
      
      DBForeignKey foreignKey = new DBForeignKey();


      return table;
    }

    #endregion SKD_SkanyDokumentow
  }
}
