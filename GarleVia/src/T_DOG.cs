/*
 * Builds and returns the description of table DOG_DokumentyGrupy. Besides type and nullability,
 * its columns carry a friendly name and description text. The key is a SMALLINT marked with
 * DBColumnPrefixes.HIDE. DOG_DOTID is tied by a foreign key to DOT_DokumentyTypy.
 */
using TortaDor;

namespace GarleVia
{
 public class T_DOG
 {
  public static DBTable CreateTable()
   {
    DBTable table = new DBTable();
    table._Name = "DOG_DokumentyGrupy";
    DBColumn column;
    column = new DBColumn();
    column._name = "DOG_ID";
    column._type = DBTypes.SMALLINT;
    column._is_nullable = false;
    column._column_prefix = DBColumnPrefixes.HIDE;
    column._friendly_name = "Indeks";
    column._description = " Klucz główny w tabeli grup dokumentów.";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "DOG_Skrot";
    column._type = DBTypes.NCHAR_10_;
    column._is_nullable = false;
    // The default is an SQL expression kept as text. An insert that omits DOG_Skrot still receives
    // a value and so meets the NOT NULL rule.
    column._default_value = "('')";
    column._friendly_name = "Symbol";
    column._description = " Symbol, skrót grupy";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "DOG_Nazwa";
    column._type = DBTypes.NVARCHAR_50_;
    column._is_nullable = false;
    column._friendly_name = "Nazwa";
    column._description = " Nazwa grupy dokumentów.";
    table.AddColumn(column);
    column = new DBColumn();
    // SQL Server requires a foreign key column to have the same type as the column it references.
    // This TINYINT therefore has to agree with DOT_ID, which the key at the end compares it
    // against.
    column._name = "DOG_DOTID";
    column._type = DBTypes.TINYINT;
    column._is_nullable = false;
    column._friendly_name = "Typ dokumentów";
    column._description = " Typ dokumentów (sprzedaży, magazynowe), których grupa dotyczy.";
    table.AddColumn(column);

    column = new DBColumn();
    column._name = "DOG_Timestamp";
    column._type = DBTypes.TIMESTAMP;
    column._is_nullable = false;
    table.AddColumn(column);
    DBIndex index;
    index = new DBIndex();
    index._name = "PK_DOG_DokumentyGrupy";
    index._is_unique = true;
    index._is_primary_key = true;
    index._is_clustered = true;
    index._is_constraint = true;
    index.AddField(1, "DOG_ID", false, false);
    table.AddIndex(index);

    DBForeignKey fk;
    // Every DOG row must point at an existing DOT_ID.
    fk = new DBForeignKey();
    fk._name = "FK_CD_DOG_DokumentyGrupy_DOT_DokumentyTypy";
    fk._parent_column = "DOG_DOTID";
    fk._referenced_object = "DOT_DokumentyTypy";
    fk._referenced_column = "DOT_ID";
    table.AddForeignKey(fk);
    return table;
   }
 }
}
