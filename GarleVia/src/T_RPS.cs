/*
 * Describes RPS_RozliczenieProdukcjiSprzedaz, which joins an RPL_RozliczenieProdukcjiLinijki row
 * through RPS_RPLID to a DSL_DokumentySprzedazyLinijki row through RPS_DSLID, with RPS_Ilosc and
 * RPS_Cena decimals. Each link column has its own index and foreign key next to the clustered
 * primary key on RPS_ID.
 */
namespace GarleVia
{
  public class T_RPS
  {
    public static DBTable CreateTable()
    {
      DBTable oT = new DBTable();
      oT._Name = "RPS_RozliczenieProdukcjiSprzedaz";
      DBColumn oC = new DBColumn();
      oC = new DBColumn();
      oC._name = "RPS_ID";
      oC._type = DBTypes.BIGINT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RPS_RPLID";
      oC._type = DBTypes.BIGINT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      // RPS_DSLID, RPS_Ilosc and RPS_Cena leave _is_nullable at the DBColumn default, unlike the
      // other four columns, which are set to non-null.
      oC = new DBColumn();
      oC._name = "RPS_DSLID";
      oC._type = DBTypes.BIGINT;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RPS_Ilosc";
      // In SQL DECIMAL(9,3) terms there are nine digits in all, three of them after the point,
      // which gives a largest value of 999999.999.
      oC._type = DBTypes.DECIMAL_9_3_;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RPS_Cena";
      // With scale 2 instead, DECIMAL_9_2_ keeps seven digits before the point, up to 9999999.99.
      oC._type = DBTypes.DECIMAL_9_2_;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RPS_CzyWyslane";
      oC._type = DBTypes.BIT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RPS_Timestamp";
      oC._type = DBTypes.TIMESTAMP;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      DBIndex oI = new DBIndex();
      oI = new DBIndex();
      oI._name = "IX_RPS_DSLID";
      oI.AddField(1, "RPS_DSLID", false, false);
      oT.AddIndex(oI);
      oI = new DBIndex();
      oI._name = "IX_RPS_RPLID";
      oI.AddField(1, "RPS_RPLID", false, false);
      oT.AddIndex(oI);
      oI = new DBIndex();
      oI._name = "PK_RPS_RozliczenieProdukcjiSprzedaz";
      oI._is_unique = true;
      oI._is_primary_key = true;
      oI._is_clustered = true;
      oI._is_constraint = true;
      oI.AddField(1, "RPS_ID", false, false);
      oT.AddIndex(oI);
      DBCheckConstraint oCC = new DBCheckConstraint();
      DBForeignKey oFK = new DBForeignKey();
      oFK = new DBForeignKey();
      oFK._name = "FK_RPS_RozliczenieProdukcjiSprzedaz_DSL_DokumentySprzedazyLinijki";
      oFK._parent_column = "RPS_DSLID";
      oFK._referenced_object = "DSL_DokumentySprzedazyLinijki";
      oFK._referenced_column = "DSL_ID";
      oT.AddForeignKey(oFK);
      oFK = new DBForeignKey();
      oFK._name = "FK_RPS_RozliczenieProdukcjiSprzedaz_RPL_RozliczenieProdukcjiLinijki";
      oFK._parent_column = "RPS_RPLID";
      oFK._referenced_object = "RPL_RozliczenieProdukcjiLinijki";
      oFK._referenced_column = "RPL_ID";
      oT.AddForeignKey(oFK);
      // Returns the newly built description; each call makes a separate DBTable.
      return oT;
    }
  }
}
