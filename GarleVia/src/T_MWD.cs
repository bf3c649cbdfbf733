/*
 * Builds a schema description of the MWD_MasowyWydrukDokumentow table as a DBTable object: eight
 * columns, a clustered primary key on MWD_ID and five foreign keys. No database is touched here;
 * the caller gets the finished DBTable and decides what to do with it. Each call to CreateTable
 * constructs fresh DBColumn, DBIndex and DBForeignKey objects, so no instance is shared between
 * calls or tables.
 */
namespace GarleVia
{
  public class T_MWD
  {
    /// <summary>
    /// One local per object kind is reused. Each block assigns a new instance, sets its fields and
    /// hands it to the table before the variable moves on to the next object.
    /// </summary>
    public static DBTable CreateTable()
    {
      var table = new DBTable();
      table._Name = "MWD_MasowyWydrukDokumentow";

      var column = new DBColumn();
      column = new DBColumn();
      column._name = "MWD_ID";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "MWD_DORID";
      column._type = DBTypes.TINYINT;
      column._is_nullable = false;
      table.AddColumn(column);

      // MWD_LOKID, MWD_KONID and MWD_MAGID never set _is_nullable, so their nullability is
      // whatever DBColumn starts with. If that allows NULL, a NULL in one of them skips the
      // matching foreign-key check below.
      column = new DBColumn();
      column._name = "MWD_LOKID";
      column._type = DBTypes.INT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "MWD_KONID";
      column._type = DBTypes.INT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "MWD_MAGID";
      column._type = DBTypes.INT;
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "MWD_RADID";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      table.AddColumn(column);

      // TINYINT holds 0 to 255, so a copy count above 255 cannot be stored.
      column = new DBColumn();
      column._name = "MWD_IloscKopii";
      column._type = DBTypes.TINYINT;
      column._is_nullable = false;
      table.AddColumn(column);

      column = new DBColumn();
      // As SQL Server's timestamp (rowversion), this value is set by the server and changes on
      // every update of the row; it holds no date.
      column._name = "MWD_Timestamp";
      column._type = DBTypes.TIMESTAMP;
      column._is_nullable = false;
      table.AddColumn(column);

      var index = new DBIndex();
      index = new DBIndex();
      index._name = "PK_MWD_MasowyWydrukDokumentow";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "MWD_ID", false);
      table.AddIndex(index);

      var check = new DBCheckConstraint();

      var foreignKey = new DBForeignKey();
      foreignKey = new DBForeignKey();
      // MWD_DORID is declared TINYINT, so DOR_ID must have the same type for this foreign key to
      // be accepted.
      foreignKey._name = "FK_MWD_MasowyWydrukDokumentow_DOR_DokumentyRodzaje";
      foreignKey._parent_column = "MWD_DORID";
      foreignKey._referenced_object = "DOR_DokumentyRodzaje";
      foreignKey._referenced_column = "DOR_ID";
      table.AddForeignKey(foreignKey);

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_MWD_MasowyWydrukDokumentow_KON_Kontrahenci";
      foreignKey._parent_column = "MWD_KONID";
      foreignKey._referenced_object = "KON_Kontrahenci";
      foreignKey._referenced_column = "KON_ID";
      table.AddForeignKey(foreignKey);

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_MWD_MasowyWydrukDokumentow_LOK_Lokale";
      foreignKey._parent_column = "MWD_LOKID";
      foreignKey._referenced_object = "LOK_Lokale";
      foreignKey._referenced_column = "LOK_ID";
      table.AddForeignKey(foreignKey);

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_MWD_MasowyWydrukDokumentow_MAG_Magazyny";
      foreignKey._parent_column = "MWD_MAGID";
      foreignKey._referenced_object = "MAG_Magazyny";
      foreignKey._referenced_column = "MAG_ID";
      table.AddForeignKey(foreignKey);

      foreignKey = new DBForeignKey();
      foreignKey._name = "FK_MWD_MasowyWydrukDokumentow_RAD_RaportyDevEx";
      foreignKey._parent_column = "MWD_RADID";
      foreignKey._referenced_object = "RAD_RaportyDevEx";
      foreignKey._referenced_column = "RAD_ID";
      table.AddForeignKey(foreignKey);

      return table;
    }
  }
}
