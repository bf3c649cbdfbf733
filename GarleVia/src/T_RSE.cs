/*
 * Describes RSE_RezerwacjeStolikowEtykiety, a stand-alone table with no foreign keys. Its non-null
 * columns hold RSE_Nr, RSE_Skrot, RSE_Nazwa and an INT RSE_Kolor per row, and the rows are keyed
 * by a clustered primary key on RSE_ID.
 */
namespace GarleVia
{
  public class T_RSE
  {
    public static DBTable CreateTable()
    {
      DBTable oT = new DBTable();
      oT._Name = "RSE_RezerwacjeStolikowEtykiety";
      DBColumn oC = new DBColumn();
      oC = new DBColumn();
      oC._name = "RSE_ID";
      oC._type = DBTypes.INT;
      oC._is_nullable = false;
      // The first four columns also set _friendly_name and _description, and every description
      // string begins with a space; only RSE_ID uses the HIDE prefix.
      oC._column_prefix = DBColumnPrefixes.HIDE;
      oC._friendly_name = "Indeks";
      oC._description = " Identyfikator tabeli etykiet rezerwacji stolików.";
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RSE_Nr";
      oC._type = DBTypes.INT;
      oC._is_nullable = false;
      oC._friendly_name = "Numer";
      oC._description = " Numer porządkowy etykiety rezerwacji stolików.";
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RSE_Skrot";
      // NCHAR_10_ is fixed-length, so a shorter RSE_Skrot is padded with trailing spaces to ten
      // characters: a 3-character symbol is stored as those 3 characters plus 7 spaces.
      oC._type = DBTypes.NCHAR_10_;
      oC._is_nullable = false;
      oC._friendly_name = "Symbol";
      oC._description = " Symbol etykiety rezerwacji stolików.";
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RSE_Nazwa";
      oC._type = DBTypes.NVARCHAR_50_;
      oC._is_nullable = false;
      oC._friendly_name = "Nazwa";
      oC._description = " Nazwa etykiety rezerwacji stolików.";
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RSE_Kolor";
      oC._type = DBTypes.INT;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      oC = new DBColumn();
      oC._name = "RSE_Timestamp";
      oC._type = DBTypes.TIMESTAMP;
      oC._is_nullable = false;
      oT.AddColumn(oC);
      DBIndex oI = new DBIndex();
      oI = new DBIndex();
      oI._name = "PK_RSE_RezerwacjeStolikowEtykiety";
      oI._is_unique = true;
      oI._is_primary_key = true;
      oI._is_clustered = true;
      oI._is_constraint = true;
      oI.AddField(1, "RSE_ID", false, false);
      oT.AddIndex(oI);
      DBCheckConstraint oCC = new DBCheckConstraint();
      DBForeignKey oFK = new DBForeignKey();
      return oT;
    }
  }
}
