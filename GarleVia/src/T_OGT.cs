/*
 * Builds a DBTable for OGT_ObiektyGrafikaTypowe with fourteen columns and a clustered primary key
 * on OGT_ID. Unlike most tables in this set, it declares no foreign keys, so the schema ties its
 * rows to no other table. Every column except OGT_KolorKrzeselek is explicitly NOT NULL, so
 * inserts must supply all the sizes and margins.
 */
namespace GarleVia
{
  public class T_OGT
  {
    public static DBTable CreateTable()
    {
      var table = new DBTable();
      table._Name = "OGT_ObiektyGrafikaTypowe";

      var column = new DBColumn();
      column = new DBColumn();
      column._name = "OGT_ID";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      // OGT_IloscMiejsc and OGT_Ksztalt are TINYINT, which limits each to 0 through 255.
      column = new DBColumn();
      column._name = "OGT_IloscMiejsc";
      column._type = DBTypes.TINYINT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OGT_Ksztalt";
      column._type = DBTypes.TINYINT;
      column._is_nullable = false;
      table.AddColumn(column);

      // OGT_Kolor, like OGT_KolorKrzeselek below, is INT and can hold any 32-bit signed value.
      column = new DBColumn();
      column._name = "OGT_Kolor";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OGT_Wysokosc";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OGT_Szerokosc";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      // NVARCHAR(50) limits the name to 50 characters; SQL Server rejects a longer value on insert
      // rather than trimming it.
      column._name = "OGT_Nazwa";
      column._type = DBTypes.NVARCHAR_50_;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OGT_RozmieszczenieReczne";
      column._type = DBTypes.BIT;
      column._is_nullable = false;
      // The default is written as SQL text, so it is passed along as the literal ((0)) and applies
      // only when an insert omits this column.
      column._default_value = "((0))";
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OGT_Gora";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OGT_Dol";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OGT_Lewo";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OGT_Prawo";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      // This is the only column in the table that leaves _is_nullable at the DBColumn default.
      column = new DBColumn();
      column._name = "OGT_KolorKrzeselek";
      column._type = DBTypes.INT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "OGT_Timestamp";
      column._type = DBTypes.TIMESTAMP;
      column._is_nullable = false;
      table.AddColumn(column);

      var index = new DBIndex();
      index = new DBIndex();
      index._name = "PK_OGT_ObiektyGrafikaTypowe";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "OGT_ID", false);
      table.AddIndex(index);

      var check = new DBCheckConstraint();

      var foreignKey = new DBForeignKey();

      return table;
    }
  }
}
