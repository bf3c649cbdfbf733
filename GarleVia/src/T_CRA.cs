/*
 * Describes the CRA_CRMArtykuly table as a DBTable with ten columns, every one non-nullable, plus
 * a non-unique index on CRA_CRMID, a clustered primary key on CRA_ID and three foreign keys. The
 * object is only assembled and returned; applying it is left to whatever consumes the result of
 * CreateTable.
 */
namespace GarleVia
{
  public class T_CRA
  {
    public static DBTable CreateTable()
    {
      DBTable tab = new DBTable();
      tab ._Name = "CRA_CRMArtykuly";

      DBColumn col;

      col = new DBColumn();
      col._name = "CRA_ID";
      col._type = DBTypes.BIGINT;
      col._is_nullable = false;
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "CRA_CRMID";
      col._type = DBTypes.BIGINT;
      col._is_nullable = false;
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "CRA_ARTID";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "CRA_OPRID";
      col._type = DBTypes.INT;
      col._is_nullable = false;
      tab.AddColumn(col);

      // DECIMAL(9,3) keeps three digits after the point and six before, so the largest quantity is
      // 999999.999; the price column below, DECIMAL(9,2), tops out at 9999999.99.
      col = new DBColumn();
      col._name = "CRA_Ilosc";
      col._type = DBTypes.DECIMAL_9_3_;
      col._is_nullable = false;
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "CRA_Cena";
      col._type = DBTypes.DECIMAL_9_2_;
      col._is_nullable = false;
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "CRA_DataWydania";
      col._type = DBTypes.SMALLDATETIME;
      col._is_nullable = false;
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "CRA_Opis";
      col._type = DBTypes.NVARCHAR_1000_;
      col._is_nullable = false;
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "CRA_Timestamp";
      col._type = DBTypes.TIMESTAMP;
      col._is_nullable = false;
      tab.AddColumn(col);

      // No default value is given and the column is non-nullable, so every insert must supply
      // CRA_CzyWyslane explicitly.
      col = new DBColumn();
      col._name = "CRA_CzyWyslane";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      tab.AddColumn(col);

      DBIndex idx;

      // Not unique, so many article rows may share one CRA_CRMID; the index serves lookups of all
      // rows for a given header.
      idx = new DBIndex();
      idx._name = "IX_CRA_CRMID";
      idx.AddField(1, "CRA_CRMID", false, false);
      tab.AddIndex(idx);

      idx = new DBIndex();
      idx._name = "PK_CRA_CRMArtykuly";
      idx._is_unique = true;
      idx._is_primary_key = true;
      idx._is_clustered = true;
      idx._is_constraint = true;
      idx.AddField(1, "CRA_ID", false, false);
      tab.AddIndex(idx);

      DBForeignKey fk;

      // Each foreign key ties one local column to the ID column of another table, so CRA_ARTID,
      // CRA_CRMID and CRA_OPRID must hold values already present there.
      fk = new DBForeignKey();
      fk._name = "FK_CRA_CRMArtykuly_ART_Artykuly";
      fk._parent_column = "CRA_ARTID";
      fk._referenced_object = "ART_Artykuly";
      fk._referenced_column = "ART_ID";
      tab.AddForeignKey(fk);

      fk = new DBForeignKey();
      fk._name = "FK_CRA_CRMArtykuly_CRM_CRMNaglowki";
      fk._parent_column = "CRA_CRMID";
      fk._referenced_object = "CRM_CRMNaglowki";
      fk._referenced_column = "CRM_ID";
      tab.AddForeignKey(fk);

      fk = new DBForeignKey();
      fk._name = "FK_CRA_CRMArtykuly_OPR_Operatorzy";
      fk._parent_column = "CRA_OPRID";
      fk._referenced_object = "OPR_Operatorzy";
      fk._referenced_column = "OPR_ID";
      tab.AddForeignKey(fk);


      return tab;
    }
  }
}
