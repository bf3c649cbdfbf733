
/*
 * Builds the DBTable description of FVL_FakturyVATLinijki, whose rows are tied to
 * FVN_FakturyVATNaglowki by FVL_FVNID and optionally to ART_Artykuly by FVL_ARTID. Most columns
 * carry a _friendly_name, and some also carry a _description, alongside their type and
 * nullability. Flag columns get a ((0)) default. CreateTable then adds an index on the header
 * column and a primary key, both with fill factor 75, followed by three check constraints and two
 * foreign keys. The check texts and the index and key definitions refer to columns by name, so
 * each must stay in step with the column list above it.
 */
namespace GarleVia
{
  public class T_FVL
  {
    public static DBTable CreateTable()
    {
      DBTable Structure = new DBTable();
      Structure._Name = "FVL_FakturyVATLinijki"; // name of the table
      
      // Every column object here is created fresh, so a column that sets no _description or
      // _default_value does not inherit one from the column added before it.
      DBColumn one_column = new DBColumn();
      one_column = new DBColumn();
      one_column._name = "FVL_ID"; //1
      one_column._type = DBTypes.BIGINT; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "Identyfikator linijki faktury VAT";
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FVL_FVNID"; //1
      one_column._type = DBTypes.BIGINT; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "Identyfikator nagłówka faktury, relacja do tabeli FVN_FakturyVATNaglowki";
      Structure.AddColumn(one_column);
      
      // FVL_ARTID leaves _is_nullable at the DBColumn default, unlike FVL_FVNID. It is also the
      // parent column of the ART_Artykuly foreign key further down.
      one_column = new DBColumn();
      one_column._name = "FVL_ARTID"; //1
      one_column._type = DBTypes.INT; //2
      one_column._friendly_name = "Towar";
      one_column._description = "Identyfikator towaru zapisanego w pozycji faktury, relacja do tabeli ART_Artykuly"; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FVL_NazwaArtykulu"; //1
      one_column._type = DBTypes.NVARCHAR_200_; //2
      Structure.AddColumn(one_column);
      
      // SMALLINT holds values from -32768 to 32767. The CK_FVL_IDINumerWiekszeOdZera check below
      // allows values of zero and above.
      one_column = new DBColumn();
      one_column._name = "FVL_NrPozycji"; //1
      one_column._type = DBTypes.SMALLINT; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "LP";
      one_column._description = "Kolejny numer pozycji faktury VAT "; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      // CHAR_3_ names a fixed-length type, so a two-character symbol is stored padded to three
      // characters with a trailing space.
      one_column._name = "FVL_VATSymbol"; //1
      one_column._type = DBTypes.CHAR_3_; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "VAT";
      one_column._description = "Symbol stawki VAT (np.22%, zw.)"; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      // This column is one of the three that the CK_FVL_cenaCoNajmniejZero check requires to be
      // zero or more.
      one_column._name = "FVL_VATProcent"; //1
      one_column._type = DBTypes.DECIMAL_9_3_; //2
      one_column._is_nullable = false; //3
      one_column._column_prefix = DBColumnPrefixes.HIDE;
      one_column._friendly_name = "Procent stawki VAT";
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      // DECIMAL_19_6_ names a precision of 19 with 6 fractional digits, which leaves 13 digits
      // before the point.
      one_column._name = "FVL_Ilosc"; //1
      one_column._type = DBTypes.DECIMAL_19_6_; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "Ilość";
      one_column._description = "Ilość towaru zapisanego w linijce faktury"; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FVL_JMM"; //1
      one_column._type = DBTypes.CHAR_3_; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "JMZ";
      one_column._description = "Jednostka miary zawartości"; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      // DECIMAL_9_2_ names a precision of 9 with 2 fractional digits. The largest storable value
      // is therefore 9999999.99, with seven digits before the point.
      one_column._name = "FVL_CenaNettoJMM"; //1
      one_column._type = DBTypes.DECIMAL_9_2_; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "Cena netto";
      one_column._description = "Cena netto dla jednostki miary magazynowej"; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FVL_CenaBruttoJMM"; //1
      one_column._type = DBTypes.DECIMAL_9_2_; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "Cena brutto";
      one_column._description = "Cena brutto dla jednostki miary magazynowej"; //4
      Structure.AddColumn(one_column);
      
      // Neither of the two currency price columns sets _is_nullable, so both keep the DBColumn
      // default, unlike the non-currency price columns above.
      one_column = new DBColumn();
      one_column._name = "FVL_CenaWWalucieNettoJMM"; //1
      one_column._type = DBTypes.DECIMAL_9_2_; //2
      one_column._friendly_name = "Kurs waluty dla danej pozycji faktury";
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FVL_CenaWWalucieBruttoJMM"; //1
      one_column._type = DBTypes.DECIMAL_9_2_; //2
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FVL_ProcentRabatu"; //1
      one_column._type = DBTypes.DECIMAL_9_3_; //2
      one_column._friendly_name = "Rabat";
      one_column._description = "Wartość procentowa rabatu do linijki"; //4
      Structure.AddColumn(one_column);
      
      // The ((0)) default gives new rows a value of 0 when an insert omits this column. The same
      // default is used by the other flag columns in this table.
      one_column = new DBColumn();
      one_column._name = "FVL_CzyKorygowana"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((0))"; //6
      one_column._friendly_name = "Flaga określająca, czy dana pozycja została skorygowana - dot. faktur korekt";
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FVL_CzySpecyfikacjaZaliczki"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((0))"; //6
      one_column._friendly_name = "Flaga określająca, czy dana pozycja jest linijką specyfikacji zaliczki - dot. faktur zaliczkowych";
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FVL_Opis"; //1
      one_column._type = DBTypes.NVARCHAR_1000_; //2
      one_column._friendly_name = "Opis";
      one_column._description = "Opis pozycji faktury"; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FVL_PKWiU"; //1
      one_column._type = DBTypes.NVARCHAR_50_; //2
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FVL_CzyZafiskalizowana"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((0))"; //6
      Structure.AddColumn(one_column);
      
      // This column sets a ((0)) default but leaves _is_nullable at the DBColumn default.
      one_column = new DBColumn();
      one_column._name = "FVL_CenaNominalnaBrutto"; //1
      one_column._type = DBTypes.DECIMAL_9_2_; //2
      one_column._default_value = "((0))"; //6
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FVL_Koszt"; //1
      one_column._type = DBTypes.DECIMAL_9_2_; //2
      one_column._friendly_name = "Koszt do faktur VAT marża";
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FVL_CzyWyslane"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((0))"; //6
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "FVL_Timestamp"; //1
      one_column._type = DBTypes.TIMESTAMP; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      // A fill factor of 75 asks the server to fill index leaf pages only 75 percent full when the
      // index is built or rebuilt. This leaves a quarter of each page free for later inserts.
      DBIndex one_index = new DBIndex();
 one_index = new DBIndex();
      // This is the only non-primary index, and it covers FVL_FVNID, the header column that the
      // FVN_FakturyVATNaglowki foreign key uses.
      one_index._name = "FVL_IndexNaglowek";
      one_index._index_fill_factor = 75; //6
      one_index.AddField(1, "FVL_FVNID");
      Structure.AddIndex(one_index);
      
      one_index = new DBIndex();
      one_index._name = "PK_FVL_FakturyVATLinijki";
      one_index._is_unique = true;
      one_index._is_primary_key = true;
      one_index._is_clustered = true;
      one_index._is_constraint = true;
      one_index._index_fill_factor = 75; //6
      one_index.AddField(1, "FVL_ID");
      Structure.AddIndex(one_index);
      
      DBCheckConstraint one_check = new DBCheckConstraint();
 one_check = new DBCheckConstraint();
      // All three comparisons are joined by AND, so one failing value rejects the row. For
      // example, net 10.00, gross -1.00 and VAT 23 fails on the gross price, while all three at 0
      // pass because each test is >=.
      one_check._name = "CK_FVL_cenaCoNajmniejZero";
      one_check._text = "([FVL_CenaNettoJMM]>=(0) AND [FVL_CenaBruttoJMM]>=(0) AND [FVL_VATProcent]>=(0))";
      Structure.AddCheckConstraint(one_check);
      
      one_check = new DBCheckConstraint();
      one_check._name = "CK_FVL_CzyKorygowanaLubCzySpecyfikacjaZaliczki";
      one_check._text = "([FVL_CzyKorygowana]=(0) OR [FVL_CzySpecyfikacjaZaliczki]=(0) OR (1)=(1))";
      Structure.AddCheckConstraint(one_check);
      
      // IDs must be strictly positive, so an FVL_ID of 0 is rejected, whereas a position number of
      // 0 is accepted.
      one_check = new DBCheckConstraint();
      one_check._name = "CK_FVL_IDINumerWiekszeOdZera";
      one_check._text = "([FVL_ID]>(0) AND [FVL_NrPOzycji]>=(0))";
      Structure.AddCheckConstraint(one_check);
      
      DBForeignKey one_foreign = new DBForeignKey();
      one_foreign = new DBForeignKey();
      // Foreign keys are added after the columns and indexes they name. Each parent column string
      // must match a column added above.
      one_foreign._name = "FK_FVL_FakturyVATLinijki_ART_Artykuly";
      one_foreign._parent_column = "FVL_ARTID";
      one_foreign._referenced_object = "ART_Artykuly";
      one_foreign._referenced_column = "ART_ID";
      Structure.AddForeignKey(one_foreign);
      
      one_foreign = new DBForeignKey();
      one_foreign._name = "FK_FVL_FakturyVATLinijki_FVN_FakturyVATNaglowki";
      one_foreign._parent_column = "FVL_FVNID";
      one_foreign._referenced_object = "FVN_FakturyVATNaglowki";
      one_foreign._referenced_column = "FVN_ID";
      Structure.AddForeignKey(one_foreign);
      
      return Structure;
    }
  }
}
