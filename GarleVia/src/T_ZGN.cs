/*
 * Builds the in-memory definition of table ZGN_ZywienieGrupyNazwy, which holds a name for each
 * feeding group and language. It has five columns, a non-unique index on group and language, a
 * clustered primary key on ZGN_ID, and foreign keys to JEZ_Jezyki and ZGZ_ZywienieGrupyZywieniowe.
 * CreateTable returns a fresh DBTable on each call and does not touch the database.
 */
namespace GarleVia
{
  public class T_ZGN
  {
    public static DBTable CreateTable()
    {
      DBTable l_Table = new DBTable();
      l_Table._Name = "ZGN_ZywienieGrupyNazwy";
      DBColumn l_Col = new DBColumn();
      l_Col = new DBColumn();
      l_Col._name = "ZGN_ID";
      l_Col._type = DBTypes.INT;
      l_Col._is_nullable = false;
      // The ID column is hidden through the HIDE prefix and its "<H>" display name.
      l_Col._column_prefix = DBColumnPrefixes.HIDE;
      l_Col._friendly_name = "<H>";
      l_Table.AddColumn(l_Col);
      l_Col = new DBColumn();
      l_Col._name = "ZGN_ZGZID";
      l_Col._type = DBTypes.INT;
      l_Col._is_nullable = false;
      l_Col._friendly_name = "Grupa żywionych";
      l_Table.AddColumn(l_Col);
      l_Col = new DBColumn();
      l_Col._name = "ZGN_JEZID";
      l_Col._type = DBTypes.TINYINT;
      l_Col._is_nullable = false;
      l_Col._friendly_name = "Język";
      l_Table.AddColumn(l_Col);
      l_Col = new DBColumn();
      l_Col._name = "ZGN_Nazwa";
      l_Col._type = DBTypes.NVARCHAR_50_;
      l_Col._is_nullable = false;
      l_Col._friendly_name = "Nazwa";
      l_Table.AddColumn(l_Col);
      l_Col = new DBColumn();
      // The timestamp column gets no display name, unlike the other columns.
      l_Col._name = "ZGN_Timestamp";
      l_Col._type = DBTypes.TIMESTAMP;
      l_Col._is_nullable = false;
      l_Table.AddColumn(l_Col);
      DBIndex l_Index = new DBIndex();
      l_Index = new DBIndex();
      // The index is not marked unique, so this definition allows more than one name for the same
      // group and language.
      l_Index._name = "IX_ZGN_ZGZIDJEZID";
      l_Index.AddField(1, "ZGN_ZGZID", false, false);
      l_Index.AddField(2, "ZGN_JEZID", false, false);
      l_Table.AddIndex(l_Index);
      l_Index = new DBIndex();
      l_Index._name = "PK_ZGN_ZywienieGrupyNazwy";
      l_Index._is_unique = true;
      l_Index._is_primary_key = true;
      l_Index._is_clustered = true;
      l_Index._is_constraint = true;
      l_Index.AddField(1, "ZGN_ID", false, false);
      l_Table.AddIndex(l_Index);
      DBCheckConstraint l_Check = new DBCheckConstraint();
      DBForeignKey l_Fkey = new DBForeignKey();
      l_Fkey = new DBForeignKey();
      // Each foreign key ties a local column to the ID column of the referenced table. Both key
      // columns are non-nullable, so every row needs a language and a group.
      l_Fkey._name = "FK_CD_ZGN_ZywienieGrupyNazwy_JEZ_Jezyki";
      l_Fkey._parent_column = "ZGN_JEZID";
      l_Fkey._referenced_object = "JEZ_Jezyki";
      l_Fkey._referenced_column = "JEZ_ID";
      l_Table.AddForeignKey(l_Fkey);
      l_Fkey = new DBForeignKey();
      l_Fkey._name = "FK_CD_ZGN_ZywienieGrupyNazwy_ZGZ_ZywienieGrupyZywieniowe";
      l_Fkey._parent_column = "ZGN_ZGZID";
      l_Fkey._referenced_object = "ZGZ_ZywienieGrupyZywieniowe";
      l_Fkey._referenced_column = "ZGZ_ID";
      l_Table.AddForeignKey(l_Fkey);
      return l_Table;
    }
  }
}
