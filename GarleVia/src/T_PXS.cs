/*
 * Builds a DBTable for PXS_PszXSsp, whose rows tie together a PSZ_PrintSpoolerZamowienia row, an
 * SSP_StanowiskaSprzedazy row and a KAT_Kategorie row. All four columns are NOT NULL. Each of the
 * three reference columns has its own index and foreign key, and PXS_ID is the clustered primary
 * key. Unlike the other tables in this set, no timestamp column is declared.
 */
namespace GarleVia
{
  public class T_PXS
  {
    public static DBTable CreateTable()
    {
      var table = new DBTable();
      table._Name = "PXS_PszXSsp";

      var column = new DBColumn();
      column = new DBColumn();
      column._name = "PXS_ID";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      column._column_prefix = DBColumnPrefixes.HIDE;
      column._friendly_name = "ID";
      column._description = "Identyfikator powiązania drukarek zamówień do stanowisk sprzedaży";
      table.AddColumn(column);

      column = new DBColumn();
      // PXS_PSZID is TINYINT, so PSZ_ID must be TINYINT too for the foreign key below to hold, and
      // spooler IDs stay within 0 to 255.
      column._name = "PXS_PSZID";
      column._type = DBTypes.TINYINT;
      column._is_nullable = false;
      column._friendly_name = "Spooler zamówień";
      column._description = "Wskazuje spooler zamówiń który obsługuje wydruki ze stanowiska dla kategorii";
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PXS_SSPID";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      column._friendly_name = "Stanowisko";
      column._description = "Stanowisko sprzedaży, z  którego zamówienia obsługiwane są przez spooler zamówień";
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PXS_KATID";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      column._friendly_name = "Kategoria";
      column._description = " Określa które kategorie artykułów będą obsługiwane przez spooler";
      table.AddColumn(column);

      // Each reference column gets a single-field index, so lookups by category, spooler or
      // station, and foreign-key checks when parent rows are deleted, need not scan this table.
      var index = new DBIndex();
      index = new DBIndex();
      index._name = "IX_PXS_KATID";
      index.AddField(1, "PXS_KATID", false);
      table.AddIndex(index);

      index = new DBIndex();
      index._name = "IX_PXS_PSZID";
      index.AddField(1, "PXS_PSZID", false);
      table.AddIndex(index);

      index = new DBIndex();
      index._name = "IX_PXS_SSPID";
      index.AddField(1, "PXS_SSPID", false);
      table.AddIndex(index);

      index = new DBIndex();
      index._name = "PK_PXS_PszXSsp";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "PXS_ID", false);
      table.AddIndex(index);

      var check = new DBCheckConstraint();

      var foreignKey = new DBForeignKey();
      foreignKey = new DBForeignKey();
      // These constraint names carry an FK_CD_ prefix, unlike the FK_ names of the other tables.
      // Anything that finds constraints by name must use them exactly as written.
      foreignKey._name = "FK_CD_PXS_PszXSsp_KAT_Kategorie";
      foreignKey._parent_column = "PXS_KATID";
      foreignKey._referenced_object = "KAT_Kategorie";
      foreignKey._referenced_column = "KAT_ID";
      table.AddForeignKey(foreignKey);

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_CD_PXS_PszXSsp_PSZ_PrintSpoolerZamowienia";
      foreignKey._parent_column = "PXS_PSZID";
      foreignKey._referenced_object = "PSZ_PrintSpoolerZamowienia";
      foreignKey._referenced_column = "PSZ_ID";
      table.AddForeignKey(foreignKey);

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_CD_PXS_PszXSsp_SSP_StanowiskaSprzedazy";
      foreignKey._parent_column = "PXS_SSPID";
      foreignKey._referenced_object = "SSP_StanowiskaSprzedazy";
      foreignKey._referenced_column = "SSP_ID";
      table.AddForeignKey(foreignKey);

      return table;
    }
  }
}
