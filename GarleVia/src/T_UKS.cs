/*
 * Builds and returns a DBTable for UKS_UkladySali. Each row belongs to a group in
 * SSG_StanowiskaSprzedazyGrupy and to a background image in OBR_Obrazki, both through foreign
 * keys. There is a non-unique index on UKS_SSGID, and UKS_ID is the clustered primary key. All
 * columns are non-nullable. The scale, ID and timestamp columns have display metadata: HIDE
 * prefixes, friendly names and descriptions.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
  public class T_UKS  
  {

    #region UKS_UkladySali

    public static DBTable CreateTable()
    {
      DBTable table = new DBTable();
      table._Name = "UKS_UkladySali";

      DBColumn col = new DBColumn();
      col = new DBColumn();
      col._name = "UKS_ID";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      col._column_prefix = DBColumnPrefixes.HIDE;
      col._friendly_name = "Identyfikator";
      col._description = "Identyfikator układu sali";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "UKS_Nazwa";
      col._type = DBTypes.NVARCHAR_50_;
      col._is_nullable = false;
      col._friendly_name = "Nazwa";
      col._description = "Nazwa identyfikująca układ sali";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "UKS_SSGID";
      // UKS_SSGID is SMALLINT, and the foreign key below means SSG_ID must have the same type.
      col._type = DBTypes.SMALLINT;
      col._is_nullable = false;
      col._friendly_name = "Grupa stanowisk sprzedaży";
      col._description = "Grupa stanowisk sprzedaży, dla której ustalony jest układ sali";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "UKS_CzyDomyslny";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      // The default of 0 only fills in a value when none is given. Nothing in this definition
      // limits the number of rows per UKS_SSGID that have UKS_CzyDomyslny set to 1.
      col._default_value = "((0))";
      col._friendly_name = "Domyślny";
      col._description = "Określa, że dany układ sali jest domyślny dla danej sali";
      table.AddColumn(col);
      col = new DBColumn();
      // This column is not nullable and has an OBR_Obrazki foreign key, so every layout must
      // reference an existing image row.
      col._name = "UKS_PodkladObrazkaID";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      col._friendly_name = "Obraz";
      col._description = "Identyfikator obrazka który stanowi podkład sali";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "UKS_SzerokoscKrzesla";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      col._friendly_name = "Szerokość krzesła";
      col._description = " Ilość centymetrów szerokości krzesła";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "UKS_SkalaX";
      // If DECIMAL_9_4_ maps to SQL Server decimal(9,4), the column keeps four decimal places. The
      // default 0.1 is exact, and so is 0.0125, but 0.00125 would be rounded.
      col._type = DBTypes.DECIMAL_9_4_;
      col._is_nullable = false;
      col._default_value = "((0.1))";
      col._column_prefix = DBColumnPrefixes.HIDE;
      col._friendly_name = "Współczynnik X";
      col._description = " Współczynnik określający przeskalowanie w poziome";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "UKS_SkalaY";
      col._type = DBTypes.DECIMAL_9_4_;
      col._is_nullable = false;
      col._default_value = "((0.1))";
      col._column_prefix = DBColumnPrefixes.HIDE;
      col._friendly_name = "Współczynnik Y";
      col._description = " Współczynnik określający przeskalowanie w pionie";
      table.AddColumn(col);
      col = new DBColumn();
      col._name = "UKS_Timestamp";
      col._type = DBTypes.TIMESTAMP;
      col._is_nullable = false;
      table.AddColumn(col);

      DBIndex index = new DBIndex(); 
      index = new DBIndex();
      // This secondary index covers the SSG foreign-key column, so lookups of layouts by group can
      // use it.
      index._name = "IX_UKS_SSGID";
      index.AddField(1, "UKS_SSGID", false, false);
      table.AddIndex(index);

      index = new DBIndex();
      index._name = "PK_UKS_UkladySali";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "UKS_ID", false, false);
      table.AddIndex(index);

      DBCheckConstraint checkConstraint = new DBCheckConstraint();
      
      DBForeignKey foreignKey = new DBForeignKey();

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_UKS_UkladySali_OBR_Obrazki";
      foreignKey._parent_column = "UKS_PodkladObrazkaID";
      foreignKey._referenced_object = "OBR_Obrazki";
      foreignKey._referenced_column = "OBR_ID";
      table.AddForeignKey(foreignKey);
      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_UKS_UkladySali_SSG_StanowiskaSprzedazyGrupy";
      foreignKey._parent_column = "UKS_SSGID";
      foreignKey._referenced_object = "SSG_StanowiskaSprzedazyGrupy";
      foreignKey._referenced_column = "SSG_ID";
      table.AddForeignKey(foreignKey);
      return table;
    }

    #endregion UKS_UkladySali
  }
}
