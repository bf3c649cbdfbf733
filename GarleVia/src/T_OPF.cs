/*
 * Describes OPF_OperatorzyProfile, which stores saved layouts as text per operator. The DBTable
 * has five columns, a clustered primary key on OPF_ID, a check that OPF_ID is positive, and a
 * foreign key from OPF_OPRID to OPR_Operatorzy.OPR_ID. It is the only table among these files that
 * adds a check constraint, and its identifier is not marked HIDE. CreateTable builds a new object
 * on each call.
 */
using TortaDor;

namespace GarleVia
{
  /// <summary>
  /// Klasa tabeli OPF_OperatorzyProfile
  /// </summary>
  /// <descriptio
  public class T_OPF
  {
    /// <summary>
    /// Tworzenie struktury tabeli OPF_OperatorzyProfile
    ///  </summary>
    ///  <description>
    /// Tworzona tabela to </description>
    public static DBTable CreateTable()
    {
      DBTable dbTable = new DBTable();
        dbTable._Name = "OPF_OperatorzyProfile";
        //---
        DBColumn currentColumn = new DBColumn();
        currentColumn = new DBColumn(); currentColumn._name = "OPF_ID"; currentColumn._type = DBTypes.INT; currentColumn._is_nullable=false;             currentColumn._friendly_name="Identyfikator danego profilu";dbTable.AddColumn(currentColumn);
          // _is_nullable is left at the DBColumn default here, and the friendly name defines NULL
          // as a public profile visible to other users. This reference therefore has to accept a
          // missing operator.
          currentColumn = new DBColumn(); currentColumn._name = "OPF_OPRID"; currentColumn._type = DBTypes.INT;             currentColumn._friendly_name="Identyfikator operatora, do którego należy profil. Jeśli NULL to znaczy, że profil jest publiczny (widoczny przez innych użytkowników)";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "OPF_Klucz"; currentColumn._type = DBTypes.NVARCHAR_255_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Klucz, dodatkowy identyfikator danego profilu";dbTable.AddColumn(currentColumn);
          currentColumn = new DBColumn(); currentColumn._name = "OPF_Nazwa"; currentColumn._type = DBTypes.NVARCHAR_255_; currentColumn._is_nullable=false;dbTable.AddColumn(currentColumn);
          // NVARCHAR_MAX_ lets a whole serialized layout fit in one value, however long the
          // profile text grows.
          currentColumn = new DBColumn(); currentColumn._name = "OPF_Layout"; currentColumn._type = DBTypes.NVARCHAR_MAX_; currentColumn._is_nullable=false;             currentColumn._friendly_name="Zapisany profil w postaci tekstu";dbTable.AddColumn(currentColumn);
      //---
        DBIndex currentIndex = new DBIndex();
        currentIndex = new DBIndex();          currentIndex._name = "PK_OPF_OperatorzyProfile"; currentIndex._is_unique=true; currentIndex._is_primary_key = true; currentIndex._is_clustered = true; currentIndex._is_constraint = true; currentIndex.AddField(1, "OPF_ID", false, false);dbTable.AddIndex(currentIndex);
      //---
        DBCheckConstraint currentCheckConstraint = new DBCheckConstraint();
        // The text is a SQL predicate: an insert with OPF_ID 0 or -1 fails it, while 1 passes.
        currentCheckConstraint = new DBCheckConstraint(); currentCheckConstraint._name = "CK_OPF_IDWiekszeODZera"; currentCheckConstraint._text = "([OPF_ID]>(0))";dbTable.AddCheckConstraint(currentCheckConstraint);
      //---
        DBForeignKey currentForeignKey = new DBForeignKey();
        currentForeignKey = new DBForeignKey(); currentForeignKey._name = "FK_CD_OPF_OperatorzyProfile_OPR_Operatorzy"; currentForeignKey._parent_column = "OPF_OPRID"; currentForeignKey._referenced_object="OPR_Operatorzy"; currentForeignKey._referenced_column = "OPR_ID";dbTable.AddForeignKey(currentForeignKey);
      //----
      return dbTable;
    } //tworzenie tabeli OPF_OperatorzyProfile
  } // public class

}
