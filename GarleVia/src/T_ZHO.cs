/*
 * Builds the definition of table ZHO_ZasobyHandloweOpisy, which holds a name and a description per
 * language for a header row in ZHN_ZasobyHandloweNaglowki. It has six columns, a clustered primary
 * key on ZHO_ID as its only index, and foreign keys to JEZ_Jezyki and the header table. A new
 * DBTable is built on each call.
 */
namespace GarleVia
{
  public class T_ZHO
  {
    public static DBTable CreateTable()
    {
      DBTable l_Table = new DBTable();
      l_Table._Name = "ZHO_ZasobyHandloweOpisy";
      DBColumn l_Col = new DBColumn();
      l_Col = new DBColumn();
      l_Col._name = "ZHO_ID";
      l_Col._type = DBTypes.INT;
      l_Col._is_nullable = false;
      l_Col._column_prefix = DBColumnPrefixes.HIDE;
      l_Col._friendly_name = " ID";
      l_Table.AddColumn(l_Col);
      l_Col = new DBColumn();
      l_Col._name = "ZHO_ZHNID";
      l_Col._type = DBTypes.INT;
      l_Col._is_nullable = false;
      // The header link is hidden like the ID, so only language, name and description carry
      // visible display names; the hidden columns' display names begin with a space.
      l_Col._column_prefix = DBColumnPrefixes.HIDE;
      l_Col._friendly_name = " Wskaźnik na nagłówek";
      l_Table.AddColumn(l_Col);
      l_Col = new DBColumn();
      l_Col._name = "ZHO_JEZID";
      l_Col._type = DBTypes.TINYINT;
      l_Col._is_nullable = false;
      l_Col._friendly_name = "Język";
      l_Table.AddColumn(l_Col);
      l_Col = new DBColumn();
      l_Col._name = "ZHO_Nazwa";
      l_Col._type = DBTypes.NVARCHAR_50_;
      l_Col._is_nullable = false;
      l_Col._friendly_name = "Nazwa";
      l_Table.AddColumn(l_Col);
      l_Col = new DBColumn();
      l_Col._name = "ZHO_Opis";
      // Descriptions use the 1000-character type and are non-nullable, so each row must supply
      // one.
      l_Col._type = DBTypes.NVARCHAR_1000_;
      l_Col._is_nullable = false;
      l_Col._friendly_name = "Opis";
      l_Table.AddColumn(l_Col);
      l_Col = new DBColumn();
      l_Col._name = "ZHO_Timestamp";
      l_Col._type = DBTypes.TIMESTAMP;
      l_Col._is_nullable = false;
      l_Table.AddColumn(l_Col);
      DBIndex l_Index = new DBIndex();
      l_Index = new DBIndex();
      l_Index._name = "PK_ZHO_ZasobyHandloweOpisy";
      l_Index._is_unique = true;
      l_Index._is_primary_key = true;
      l_Index._is_clustered = true;
      l_Index._is_constraint = true;
      l_Index.AddField(1, "ZHO_ID", false, false);
      l_Table.AddIndex(l_Index);
      DBCheckConstraint l_Check = new DBCheckConstraint();
      DBForeignKey l_Fkey = new DBForeignKey();
      l_Fkey = new DBForeignKey();
      l_Fkey._name = "FK_ZHO_ZasobyHandloweOpisy_JEZ_Jezyki";
      l_Fkey._parent_column = "ZHO_JEZID";
      l_Fkey._referenced_object = "JEZ_Jezyki";
      l_Fkey._referenced_column = "JEZ_ID";
      l_Table.AddForeignKey(l_Fkey);
      l_Fkey = new DBForeignKey();
      // Unlike T_ZGN, this table defines no index on its header or language column, only the
      // foreign keys.
      l_Fkey._name = "FK_ZHO_ZasobyHandloweOpisy_ZHN_ZasobyHandloweNaglowki";
      l_Fkey._parent_column = "ZHO_ZHNID";
      l_Fkey._referenced_object = "ZHN_ZasobyHandloweNaglowki";
      l_Fkey._referenced_column = "ZHN_ID";
      l_Table.AddForeignKey(l_Fkey);
      return l_Table;
    }
  }
}
