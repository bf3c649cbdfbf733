/*
 * Defines the DML_DokumentyMagazynoweLinijki table as a DBTable with seventeen columns, ten
 * indexes, three check constraints and one foreign key, and returns it for the caller to apply.
 * The DMLID, SNLID, DSLID and RENID link columns leave nullability to the DBColumn default. The
 * three check constraints tie the stock flags to each other and to DML_DMLIDSkadZdjal, so the flag
 * defaults and the constraints must be read together.
 */
namespace GarleVia
{
  public class T_DML
  {
    public static DBTable CreateTable()
    {
      DBTable tab = new DBTable();
      tab ._Name = "DML_DokumentyMagazynoweLinijki";

      DBColumn col;

      col = new DBColumn();
      col._name = "DML_ID";
      col._type = DBTypes.BIGINT;
      col._is_nullable = false;
      col._friendly_name = "Identyfikator linijki dokumentu magazynowego";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DML_DMNID";
      col._type = DBTypes.BIGINT;
      col._is_nullable = false;
      col._friendly_name = "Identyfikator dokumentu magazynowego, relacja do tabeli DokumentyMagazynoweNaglowki";
      tab.AddColumn(col);

      // This and the following link columns never set _is_nullable, so they take whatever DBColumn
      // defaults to; DML_ID, DML_DMNID and DML_PTMID are the only required identifier columns.
      col = new DBColumn();
      col._name = "DML_DMLIDZwiazany";
      col._type = DBTypes.BIGINT;
      col._friendly_name = "Identyfikator linijki dokumentu magazynowego, powiązanego z pozycją dokumentu magazynowego (Przyjęcie wewnętrzne - Wydanie wewnętrzne), relacja do tabeli DML_DokumentyMagazynoweLinijki";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DML_DMLIDNadrzedny";
      col._type = DBTypes.BIGINT;
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DML_SNLID";
      col._type = DBTypes.BIGINT;
      col._friendly_name = "Identyfikator linijki spisu z natury, powiązanego z pozycją dokumentu magazynowego (różnic inwentaryzacyjnych), relacja do tabeli SpisyzNaturyLinijki";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DML_DSLID";
      col._type = DBTypes.BIGINT;
      col._friendly_name = "Identyfikator linijki dokumentu sprzedaży, powiązanego z pozycją dokumentu magazynowego (rozchodu), relacja do tabeli DokumentySprzedazyLinijki";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DML_PTMID";
      col._type = DBTypes.BIGINT;
      col._is_nullable = false;
      col._friendly_name = "Identyfikator partii towaru, relacja do tabeli PartieTowarowMagazynowych";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DML_RENID";
      col._type = DBTypes.INT;
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DML_DMLIDSkadZdjal";
      col._type = DBTypes.BIGINT;
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DML_IloscJMZ";
      // DECIMAL(19,9) keeps nine decimal places and ten integer digits, so quantities as fine as
      // 0.000000001 are representable.
      col._type = DBTypes.DECIMAL_19_9_;
      col._is_nullable = false;
      col._friendly_name = "Ilość JMZ";
      col._description = "Ilość jednostkek miary zawartości";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DML_IloscPrzyjeta";
      col._type = DBTypes.DECIMAL_19_9_;
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DML_CzyUtworzeniePartii";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      col._default_value = "((0))";
      col._friendly_name = "Flaga określająca, czy dana pozycja dokumentu magazynowego tworzy nową partię towaru";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DML_CzyZmieniloStan";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      col._default_value = "((0))";
      tab.AddColumn(col);

      // Defaults to 1 while DML_CzyZmieniloStan defaults to 0; with both defaults
      // CK_DML_Rozchodowane_Nie_Zmienilo_Stanu evaluates (0=1 OR 1=0) as false, so an insert must
      // set at least one of these two flags explicitly.
      col = new DBColumn();
      col._name = "DML_CzyRozchodowana";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      col._default_value = "((1))";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DML_CzyWyslane";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      col._default_value = "((0))";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DML_CzyZweryfikowanoKodPaskowy";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      col._default_value = "((0))";
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DML_Timestamp";
      col._type = DBTypes.TIMESTAMP;
      col._is_nullable = false;
      tab.AddColumn(col);

      DBIndex idx;

      idx = new DBIndex();
      idx._name = "IX_DML_CzyRozchodowana";
      idx.AddField(1, "DML_CzyRozchodowana", false, false);
      tab.AddIndex(idx);

      // Column order matters: this index serves searches filtered on DML_CzyUtworzeniePartii
      // first, then narrowed by DML_PTMID and DML_DMNID, but not searches on DML_PTMID alone,
      // which use IX_DML_PTMID.
      idx = new DBIndex();
      idx._name = "IX_DML_CzyUtworzeniePartii";
      idx.AddField(1, "DML_CzyUtworzeniePartii", false, false);
      idx.AddField(2, "DML_PTMID", false, false);
      idx.AddField(3, "DML_DMNID", false, false);
      tab.AddIndex(idx);

      idx = new DBIndex();
      idx._name = "IX_DML_CzyZmieniloStan";
      // A fill factor of 80 leaves about 20% free space in each leaf page when the index is built,
      // reducing page splits as new keys arrive; the first two indexes keep the server default.
      idx._index_fill_factor = 80;
      idx.AddField(1, "DML_CzyZmieniloStan", false, false);
      tab.AddIndex(idx);

      idx = new DBIndex();
      idx._name = "IX_DML_DMLIDNadrzedny";
      idx._index_fill_factor = 80;
      idx.AddField(1, "DML_DMLIDNadrzedny", false, false);
      tab.AddIndex(idx);

      idx = new DBIndex();
      idx._name = "IX_DML_DMLIDSkadZdjal";
      idx._index_fill_factor = 80;
      idx.AddField(1, "DML_DMLIDSkadZdjal", false, false);
      tab.AddIndex(idx);

      idx = new DBIndex();
      idx._name = "IX_DML_DMNID";
      idx._index_fill_factor = 80;
      idx.AddField(1, "DML_DMNID", false, false);
      tab.AddIndex(idx);

      idx = new DBIndex();
      idx._name = "IX_DML_DSLID";
      idx._index_fill_factor = 80;
      idx.AddField(1, "DML_DSLID", false, false);
      tab.AddIndex(idx);

      idx = new DBIndex();
      idx._name = "IX_DML_PTMID";
      idx._index_fill_factor = 80;
      idx.AddField(1, "DML_PTMID", false, false);
      tab.AddIndex(idx);

      idx = new DBIndex();
      idx._name = "IX_DML_SNLID";
      idx._index_fill_factor = 80;
      idx.AddField(1, "DML_SNLID", false, false);
      tab.AddIndex(idx);

      idx = new DBIndex();
      idx._name = "PK_DML_DokumentyMagazynoweLinijki";
      idx._is_unique = true;
      idx._is_primary_key = true;
      idx._is_clustered = true;
      idx._is_constraint = true;
      idx._index_fill_factor = 80;
      // The clustered primary key also uses fill factor 80, so the data pages themselves are built
      // with that free space.
      idx.AddField(1, "DML_ID", false, false);
      tab.AddIndex(idx);

      DBCheckConstraint cc;

      cc = new DBCheckConstraint();
      cc._name = "CK_DML_IDWiekszeOdZera";
      // Rejects zero and negative identifiers, e.g. DML_ID = 0 fails while 1 passes.
      cc._text = "([DML_ID]>(0))";
      tab.AddCheckConstraint(cc);

      cc = new DBCheckConstraint();
      cc._name = "CK_DML_NierozchodowaneNieZmieniajaStanu";
      // A line with DML_DMLIDSkadZdjal set must also have DML_CzyZmieniloStan = 1; when
      // DML_DMLIDSkadZdjal is NULL the flag may be either value.
      cc._text = "([DML_DMLIDSkadZdjal] IS NULL OR [DML_CzyZmieniloStan]=(1))";
      tab.AddCheckConstraint(cc);

      cc = new DBCheckConstraint();
      cc._name = "CK_DML_Rozchodowane_Nie_Zmienilo_Stanu";
      // Equivalent to: if DML_CzyRozchodowana is 1 then DML_CzyZmieniloStan must be 1; lines with
      // DML_CzyRozchodowana = 0 pass regardless.
      cc._text = "([DML_CzyZmieniloStan]=(1) OR [DML_CzyRozchodowana]=(0))";
      tab.AddCheckConstraint(cc);

      DBForeignKey fk;


      // DML_RENID is the only column bound by a foreign key in this definition; the other link
      // columns are indexed, but their targets are not enforced here.
      fk = new DBForeignKey();
      fk._name = "FK_DML_DokumentyMagazynoweLinijki_REN_RecepturyNaglowki";
      fk._parent_column = "DML_RENID";
      fk._referenced_object = "REN_RecepturyNaglowki";
      fk._referenced_column = "REN_ID";
      tab.AddForeignKey(fk);


      return tab;
    }
  }
}
