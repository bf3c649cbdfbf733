/*
 * Builds a DBTable for PKW_PoziomKwalifikacji: four columns with display names and descriptions,
 * and a clustered primary key on PKW_ID. It declares no other index and no foreign key.
 */
namespace GarleVia
{
  public class T_PKW
  {
    public static DBTable CreateTable()
    {
      var table = new DBTable();
      table._Name = "PKW_PoziomKwalifikacji";

      var column = new DBColumn();
      column = new DBColumn();
      column._name = "PKW_ID";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      // Only the key column gets the HIDE prefix; its friendly name still reads ID.
      column._column_prefix = DBColumnPrefixes.HIDE;
      column._friendly_name = "ID";
      table.AddColumn(column);

      column = new DBColumn();
      // PKW_Nr is an INT separate from the key, so level numbers are chosen freely. Nothing in
      // this schema makes them unique, so two rows may share a level.
      column._name = "PKW_Nr";
      column._type = DBTypes.INT;
      column._is_nullable = false;
      column._friendly_name = "Poziom";
      column._description = "Określa poziom danej kwalifikacji. Im poziom kwalifikacji wyższy tym wykonanie zabiegu wykonane jest z lepszą jakością.";
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PKW_Nazwa";
      column._type = DBTypes.NVARCHAR_50_;
      column._is_nullable = false;
      column._friendly_name = "Nazwa";
      column._description = "Nazwa poziomu kwalifikacji";
      table.AddColumn(column);

      column = new DBColumn();
      column._name = "PKW_Timestamp";
      column._type = DBTypes.TIMESTAMP;
      column._is_nullable = false;
      table.AddColumn(column);

      var index = new DBIndex();
      index = new DBIndex();
      index._name = "PK_PKW_PoziomKwalifikacji";
      index._is_unique = true;
      index._is_primary_key = true;
      index._is_clustered = true;
      index._is_constraint = true;
      index.AddField(1, "PKW_ID", false);
      table.AddIndex(index);

      var check = new DBCheckConstraint();

      var foreignKey = new DBForeignKey();

      return table;
    }
  }
}
