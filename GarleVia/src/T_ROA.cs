/*
 * Describes ROA_RodzajeZasobowAgenciDostepnosc, where each row gives a required date range,
 * ROA_OdDnia to ROA_DoDnia, for one ROZ_RodzajeZasobow row referenced through ROA_ROZID. Every
 * column here also carries a _friendly_name, and three of them are marked with
 * DBColumnPrefixes.HIDE.
 */
namespace GarleVia
{
  public class T_ROA
  {
    public static DBTable CreateTable()
    {
      DBTable oT = new DBTable();
      oT._Name = "ROA_RodzajeZasobowAgenciDostepnosc";
      DBColumn oC = new DBColumn();
      oC = new DBColumn();
      oC._name = "ROA_ID";
      oC._type = DBTypes.INT;
      oC._is_nullable = false;
      // ROA_ID, ROA_ROZID and ROA_Timestamp carry the HIDE prefix and friendly names that start
      // with a space, while the two date columns have neither.
      oC._column_prefix = DBColumnPrefixes.HIDE;
      oC._friendly_name = " ID";
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "ROA_ROZID";
      oC._type = DBTypes.INT;
      oC._is_nullable = false;
      oC._column_prefix = DBColumnPrefixes.HIDE;
      oC._friendly_name = " Rodzaj zasobu";
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "ROA_OdDnia";
      oC._type = DBTypes.SMALLDATETIME;
      oC._is_nullable = false;
      oC._friendly_name = "Dostępny od";
      oT.AddColumn(oC);
      oC = new DBColumn();
      // ROA_DoDnia is required like ROA_OdDnia; the table declares no check constraint relating
      // the two dates.
      oC._name = "ROA_DoDnia";
      oC._type = DBTypes.SMALLDATETIME;
      oC._is_nullable = false;
      oC._friendly_name = "Dostępny do";
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "ROA_Timestamp";
      oC._type = DBTypes.TIMESTAMP;
      oC._is_nullable = false;
      oC._column_prefix = DBColumnPrefixes.HIDE;
      oC._friendly_name = " Timestamp";
      oT.AddColumn(oC);
      DBIndex oI = new DBIndex();
      oI = new DBIndex();
      oI._name = "PK_ROA_RodzajeZasobowAgenciDostepnosc";
      oI._is_unique = true;
      oI._is_primary_key = true;
      oI._is_clustered = true;
      oI._is_constraint = true;
      oI.AddField(1, "ROA_ID", false, false);
      oT.AddIndex(oI);
      DBCheckConstraint oCC = new DBCheckConstraint();
      DBForeignKey oFK = new DBForeignKey();
      // The only foreign key links ROA_ROZID to ROZ_ID, so each row must point to an existing
      // ROZ_RodzajeZasobow row.
      oFK = new DBForeignKey();
      oFK._name = "FK_ROA_RodzajeZasobowAgenciDostepnosc_ROZ_RodzajeZasobow";
      oFK._parent_column = "ROA_ROZID";
      oFK._referenced_object = "ROZ_RodzajeZasobow";
      oFK._referenced_column = "ROZ_ID";
      oT.AddForeignKey(oFK);
      return oT;
    }
  }
}
