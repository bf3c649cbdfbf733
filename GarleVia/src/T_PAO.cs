
/*
 * Builds the DBTable description of PAO_PalceOdciski. PAO_Dane is a required VARCHAR_MAX_ column,
 * and each row may be linked to a contractor through PAO_KONID and to an operator through
 * PAO_OPRID. CreateTable gives each link column its own index and a foreign key, to
 * KON_Kontrahenci and OPR_Operatorzy respectively. It then keys the table by a clustered primary
 * key on PAO_ID.
 */
namespace GarleVia
{
  public class T_PAO
  {
    public static DBTable CreateTable()
    {
      DBTable Structure = new DBTable();
      Structure._Name = "PAO_PalceOdciski"; // name of the table
      
      DBColumn one_column = new DBColumn();
      one_column = new DBColumn();
      one_column._name = "PAO_ID"; //1
      one_column._type = DBTypes.INT; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "PAO_Dane"; //1
      // VARCHAR_MAX_ names a variable-length type without the fixed upper length used by the other
      // text types here. It is non-nullable, so a row cannot be stored without it.
      one_column._type = DBTypes.VARCHAR_MAX_; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      // Both link columns leave _is_nullable at the DBColumn default. No check here requires
      // either of them to be filled.
      one_column = new DBColumn();
      one_column._name = "PAO_KONID"; //1
      one_column._type = DBTypes.INT; //2
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "PAO_OPRID"; //1
      one_column._type = DBTypes.INT; //2
      Structure.AddColumn(one_column);
      
      // Unlike the timestamp columns of the other tables here, this one leaves _is_nullable at the
      // DBColumn default.
      one_column = new DBColumn();
      one_column._name = "PAO_Timestamp"; //1
      one_column._type = DBTypes.TIMESTAMP; //2
      Structure.AddColumn(one_column);
      
      // Each link column gets a single-field index matching the foreign key that uses it.
      DBIndex one_index = new DBIndex();
 one_index = new DBIndex();
      one_index._name = "IX_PAO_KONID";
      one_index.AddField(1, "PAO_KONID");
      Structure.AddIndex(one_index);
      
      one_index = new DBIndex();
      one_index._name = "IX_PAO_OPRID";
      one_index.AddField(1, "PAO_OPRID");
      Structure.AddIndex(one_index);
      
      one_index = new DBIndex();
      one_index._name = "PK_PAO_PalceOdciski";
      one_index._is_unique = true;
      one_index._is_primary_key = true;
      one_index._is_clustered = true;
      one_index._is_constraint = true;
      one_index.AddField(1, "PAO_ID");
      Structure.AddIndex(one_index);
      
      DBCheckConstraint one_check = new DBCheckConstraint();
 one_check = new DBCheckConstraint();
      DBForeignKey one_foreign = new DBForeignKey();
      one_foreign = new DBForeignKey();
      // PAO_KONID must match an existing KON_ID whenever it holds a value.
      one_foreign._name = "FK_CD_PAO_PalceOdciski_KON_Kontrahenci";
      one_foreign._parent_column = "PAO_KONID";
      one_foreign._referenced_object = "KON_Kontrahenci";
      one_foreign._referenced_column = "KON_ID";
      Structure.AddForeignKey(one_foreign);
      
      one_foreign = new DBForeignKey();
      // PAO_OPRID must likewise match an existing OPR_ID whenever it holds a value.
      one_foreign._name = "FK_PAO_PalceOdciski_OPR_Operatorzy";
      one_foreign._parent_column = "PAO_OPRID";
      one_foreign._referenced_object = "OPR_Operatorzy";
      one_foreign._referenced_column = "OPR_ID";
      Structure.AddForeignKey(one_foreign);
      
      return Structure;
    }
  }
}
