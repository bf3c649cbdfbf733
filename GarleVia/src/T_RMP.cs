/*
 * Describes RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe, where each row links one
 * RZM_RezerwacjeMeldunki row, one POD_PomieszczeniaDodatkowe row and one OPR_Operatorzy row,
 * together with a required date and a BIT flag. All seven columns are non-null, the clustered
 * primary key on RMP_ID is the only index, and three DBForeignKey objects enforce the links.
 */
namespace GarleVia
{
  public class T_RMP
  {
    public static DBTable CreateTable()
    {
      DBTable oT = new DBTable();
      oT._Name = "RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe";
      DBColumn oC = new DBColumn();
      oC = new DBColumn();
      oC._name = "RMP_ID";
      oC._type = DBTypes.BIGINT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RMP_RZMID";
      oC._type = DBTypes.BIGINT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RMP_PODID";
      oC._type = DBTypes.INT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RMP_OPRID";
      oC._type = DBTypes.INT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RMP_Data";
      oC._type = DBTypes.SMALLDATETIME;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RMP_CzyWyslane";
      oC._type = DBTypes.BIT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RMP_Timestamp";
      oC._type = DBTypes.TIMESTAMP;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      // Only the primary key is declared here; the three link columns get foreign keys below but
      // no index of their own.
      DBIndex oI = new DBIndex();
      oI = new DBIndex();
      oI._name = "PK_RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe";
      oI._is_unique = true;
      oI._is_primary_key = true;
      oI._is_clustered = true;
      oI._is_constraint = true;
      oI.AddField(1, "RMP_ID", false, false);
      oT.AddIndex(oI);
      DBCheckConstraint oCC = new DBCheckConstraint();
      DBForeignKey oFK = new DBForeignKey();
      // Each foreign key names its referencing column in _parent_column and its target in
      // _referenced_object and _referenced_column; they are added in OPR, POD, RZM order.
      oFK = new DBForeignKey();
      oFK._name = "FK_RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe_OPR_Operatorzy";
      oFK._parent_column = "RMP_OPRID";
      oFK._referenced_object = "OPR_Operatorzy";
      oFK._referenced_column = "OPR_ID";
      oT.AddForeignKey(oFK);
      oFK = new DBForeignKey();
      oFK._name = "FK_RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe_POD_PomieszczeniaDodatkowe";
      oFK._parent_column = "RMP_PODID";
      oFK._referenced_object = "POD_PomieszczeniaDodatkowe";
      oFK._referenced_column = "POD_ID";
      oT.AddForeignKey(oFK);
      oFK = new DBForeignKey();
      // This key ties RMP_RZMID to RZM_ID in RZM_RezerwacjeMeldunki.
      oFK._name = "FK_RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe_RMP_RezerwacjeMeldunkiPomieszczeniaDodatkowe";
      oFK._parent_column = "RMP_RZMID";
      oFK._referenced_object = "RZM_RezerwacjeMeldunki";
      oFK._referenced_column = "RZM_ID";
      oT.AddForeignKey(oFK);
      return oT;
    }
  }
}
