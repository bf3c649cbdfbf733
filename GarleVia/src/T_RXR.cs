/*
 * Builds and returns a DBTable describing RXR_RzlXRzm, which links rows of RZL_RezerwacjeLinijki,
 * RZM_RezerwacjeMeldunki and DSL_DokumentySprzedazyLinijki. The three BIGINT link columns get
 * their own single-column indexes and their own foreign keys. RXR_ID is the clustered primary key.
 * RXR_CzyWyslane and RXR_Timestamp are not nullable.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
  public class T_RXR  
  {

    #region RXR_RzlXRzm

    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "RXR_RzlXRzm";

      DBColumn col = new DBColumn();
      col = new DBColumn();
      col._name = "RXR_ID";
      col._type = DBTypes.BIGINT;
      col._is_nullable = false;
      table.AddColumn(col);
      // The three link columns RXR_RZLID, RXR_RZMID and RXR_DSLID never set _is_nullable, so they
      // keep whatever value DBColumn starts with. The ID, flag and timestamp columns set it to
      // false explicitly.
      col = new DBColumn();
      col._name = "RXR_RZLID";
      col._type = DBTypes.BIGINT;
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "RXR_RZMID";
      col._type = DBTypes.BIGINT;
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "RXR_DSLID";
      col._type = DBTypes.BIGINT;
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "RXR_CzyWyslane";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "RXR_Timestamp";
      col._type = DBTypes.TIMESTAMP;
      col._is_nullable = false;
      table.AddColumn(col);

      DBIndex index = new DBIndex(); 
      index = new DBIndex();
      index._name = "PK_RXR";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "RXR_ID", false, false);
      table.AddIndex(index);

      // Each foreign-key column gets a separate non-unique index. A change to one of these link
      // columns should keep its index and its foreign key in step.
      index = new DBIndex();
      index._name = "RXR_IndexDSLID";
      index.AddField(1, "RXR_DSLID", false, false);
      table.AddIndex(index);

      index = new DBIndex();
      index._name = "RXR_IndexRZLID";
      index.AddField(1, "RXR_RZLID", false, false);
      table.AddIndex(index);

      index = new DBIndex();
      index._name = "RXR_IndexRZMID";
      index.AddField(1, "RXR_RZMID", false, false);
      table.AddIndex(index);

      DBCheckConstraint checkConstraint = new DBCheckConstraint();
      
      DBForeignKey foreignKey = new DBForeignKey();

      // Each referenced ID column has to be BIGINT to match the parent columns declared above.
      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_RXR_RzlXRzm_DSL_DokumentySprzedazyLinijki";
      foreignKey._parent_column = "RXR_DSLID";
      foreignKey._referenced_object = "DSL_DokumentySprzedazyLinijki";
      foreignKey._referenced_column = "DSL_ID";
      table.AddForeignKey(foreignKey);
      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_RXR_RzlXRzm_RZL_RezerwacjeLinijki";
      foreignKey._parent_column = "RXR_RZLID";
      foreignKey._referenced_object = "RZL_RezerwacjeLinijki";
      foreignKey._referenced_column = "RZL_ID";
      table.AddForeignKey(foreignKey);
      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_RXR_RzlXRzm_RZM_RezerwacjeMeldunki";
      foreignKey._parent_column = "RXR_RZMID";
      foreignKey._referenced_object = "RZM_RezerwacjeMeldunki";
      foreignKey._referenced_column = "RZM_ID";
      table.AddForeignKey(foreignKey);
      return table;
    }

    #endregion RXR_RzlXRzm
  }
}
