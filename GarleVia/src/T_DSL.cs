/*
 * Builds, in CreateTable, a new DBTable description of DSL_DokumentySprzedazyLinijki. It adds the
 * columns first, then eight indexes, four check constraints and eighteen foreign keys, and returns
 * the result; nothing is shared between calls. Seven foreign-key columns are required: DSL_DSNID,
 * DSL_SSPID, DSL_ARTID, DSL_OPRID, DSL_DLTID, DSL_DLSID and DSL_JEMIDSprzedazy. Links such as the
 * bill, invoice line, discount, price list and both payment slots are nullable. The checks guard
 * the line number, gross selling price, VAT percent and DSL_Zawartosc.
 */
namespace GarleVia
{
    using TortaDor;
    
    
    /// <summary>
    /// Class that defines jobs for table DSL_DokumentySprzedazyLinijki
    /// Table DSL_DokumentySprzedazyLinijki - Linijki dokumentów sprzedazy (pozycje)
    /// </summary>
    public class T_DSL
    {
        /// <summary> 
        /// Static class method that defines columns, indexes, check constraints and foreign keys.
        /// Should return DBTable object.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "DSL_DokumentySprzedazyLinijki";

            DBColumn col = new DBColumn(); 

            // columns  
            col = new DBColumn();
            // DSL_ID is BIGINT and is the only column of the clustered primary key.
            // DSL_DSLIDPowiazana and DSL_DSLID2StopienPowiazania use the same BIGINT type, so
            // either can hold any DSL_ID value.
            col._name = "DSL_ID";
            col._type = DBTypes.BIGINT; 
            col._is_nullable = false;
            col._friendly_name = "Identyfikator linijki dokumentu sprzedaży";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Non-nullable, so every line needs a header row. The foreign key to
            // DSN_DokumentySprzedazyNaglowki enforces that, and IX_DSL_DSNID makes reading all
            // lines of one document a keyed lookup.
            col._name = "DSL_DSNID";
            col._type = DBTypes.BIGINT; 
            col._is_nullable = false;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = ";Identyfikator dokumentu sprzedaży, relacja do tabeli DSN_DokumentySprzedazyNaglowki";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Nullable link to another row of this same table, enforced by the self-referencing
            // foreign key below. A line with no related line stores null, which the foreign key
            // does not check.
            col._name = "DSL_DSLIDPowiazana";
            col._type = DBTypes.BIGINT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            // Unlike DSL_DSLIDPowiazana, this column has neither a foreign key nor an index. A
            // value matching no DSL_ID is accepted, and searches on it cannot use an index.
            col._name = "DSL_DSLID2StopienPowiazania";
            col._type = DBTypes.BIGINT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            // Nullable and indexed by IX_DSLFVLID, so lines can be found from an
            // FVL_FakturyVATLinijki row. The foreign key to that table is declared further down.
            col._name = "DSL_FVLID";
            col._type = DBTypes.BIGINT; 
            col._friendly_name = "Identyfikator linijki faktury VAT powiązanej z pozycją sprzedaży, relacja do tabeli FVL_FakturyVATLinijki";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Nullable reference to DSR_DokumentySprzedazyRachunki. IX_DSL_DSRID pairs it with
            // DSL_DataStorna, so a lookup by this column can also test the storno date within the
            // index.
            col._name = "DSL_DSRID";
            col._type = DBTypes.BIGINT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            // Required, and the foreign key to SSP_StanowiskaSprzedazy means each line names an
            // existing row there. This column gets no index in this definition.
            col._name = "DSL_SSPID";
            col._type = DBTypes.INT; 
            col._is_nullable = false;
            col._friendly_name = "Kasa";
            col._description = "Identyfikator SSP_StanowiskaSprzedazy, na której zabonowano towar, relacja do tabeli SSP_StanowiskaSprzedazy";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Required and indexed with fill factor 75. The foreign key to ART_Artykuly keeps
            // every line pointing at an existing article.
            col._name = "DSL_ARTID";
            col._type = DBTypes.INT; 
            col._is_nullable = false;
            col._friendly_name = "Towar";
            col._description = "Identyfikator towaru, relacja do tabeli ART_Artykuly";
            Table.AddColumn(col);    

            col = new DBColumn();
            // No foreign key is declared for DSL_RENID in this method, so the database does not
            // check it against any other table.
            col._name = "DSL_RENID";
            col._type = DBTypes.INT; 
            col._friendly_name = "Identyfikator REC_Receptury, pole wypełnione jeśli dana pozycja jest recepturą, relacja do tabeli REC_Receptury";
            Table.AddColumn(col);    

            col = new DBColumn();
            // DSL_FPLID1 and DSL_FPLID2 each get their own foreign key to FPL_FormyPlatnosci. They
            // pair with the FP1 and FP2 amount, currency, card-flag and authorisation columns
            // further down.
            col._name = "DSL_FPLID1";
            col._type = DBTypes.TINYINT; 
            col._friendly_name = "FP";
            col._description = "Identyfikator formy płatności danej linijki, relacja do tabeli FPL_FormyPlatnosci";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_FPLID2";
            col._type = DBTypes.TINYINT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            // Nullable. Its foreign key to FRB_FormyRabatowania is separate from
            // DSL_ProcentRabatu, which holds a percentage and has no range check.
            col._name = "DSL_FRBID";
            col._type = DBTypes.INT; 
            col._friendly_name = "Rabat";
            col._description = "Identyfikator rabatu do pozycji, relacja do tabeli FRB_FormyRabatowania";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Required. DSL_OPRIDStornujacego also points at OPR_Operatorzy, so the two foreign
            // keys carry different names, the second ending in 1, because constraint names must
            // differ.
            col._name = "DSL_OPRID";
            col._type = DBTypes.INT; 
            col._is_nullable = false;
            col._friendly_name = "Operator";
            col._description = "Identyfikator Operatora, który zabonował towar, relacja do tabeli OPR_Operatorzy";
            Table.AddColumn(col);    

            col = new DBColumn();
            // SMALLINT, non-nullable, and CK_DSL_DokumentySprzedazyLinijki_1 requires a value
            // above 0, so the allowed range is 1 to 32767. No unique index stops two lines of one
            // document from sharing a number.
            col._name = "DSL_NrPozycji";
            col._type = DBTypes.SMALLINT; 
            col._is_nullable = false;
            col._friendly_name = "LP";
            col._description = "Numer pozycji linijki dokumentu sprzedaży";
            Table.AddColumn(col);    

            col = new DBColumn();
            // DSL_DLTID and DSL_DLSID are both required TINYINT values (0 to 255). Each is bound
            // to its own lookup table and has its own index.
            col._name = "DSL_DLTID";
            col._type = DBTypes.TINYINT; 
            col._is_nullable = false;
            col._friendly_name = "Rodzaj linijki, relacja do tabeli DLT_DokumentySprzedazyLinijkiTypyPozycji";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_DLSID";
            col._type = DBTypes.TINYINT; 
            col._is_nullable = false;
            col._friendly_name = "Stan zamówienia - wykorzystywane do komunikacji pomiędzy kuchnią a stanowiskiem sprzedaży, relacja do tabeli DLS_DokumentySprzedazyLinijkiStanyZamowienia";
            Table.AddColumn(col);    

            col = new DBColumn();
            // DSL_PRNIDWymaganie and DSL_PRNIDNagroda are nullable INT columns with no foreign key
            // or index here.
            col._name = "DSL_PRNIDWymaganie";
            col._type = DBTypes.INT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_PRNIDNagroda";
            col._type = DBTypes.INT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            // Nullable TINYINT, so the value is null or 0 to 255. No check or foreign key
            // restricts it further.
            col._name = "DSL_KolejnoscPodawania";
            col._type = DBTypes.TINYINT; 
            col._friendly_name = "Kolejność podawania potrawy - parametr służący do ustalenia kolejności na zamówieniu";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_NrGoscia";
            col._type = DBTypes.TINYINT; 
            col._friendly_name = "Nr gościa";
            col._description = "Numer gościa, któremu należy podać daną potrawę ";
            Table.AddColumn(col);    

            col = new DBColumn();
            // DECIMAL(9,2) keeps two decimals and seven integer digits, so prices up to 9999999.99
            // fit. Only the gross selling price has a non-negative check; the net price has none.
            col._name = "DSL_CenaSprzedazyNetto";
            col._type = DBTypes.DECIMAL_9_2_; 
            col._is_nullable = false;
            col._friendly_name = "Cena netto";
            col._description = "Cena jednostkowa sprzedaży netto";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_CenaSprzedazyBrutto";
            col._type = DBTypes.DECIMAL_9_2_; 
            col._is_nullable = false;
            col._friendly_name = "Cena brutto";
            col._description = "Cena jednostkowa sprzedaży brutto";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Required but not tied by any constraint to the selling prices, so the nominal gross
            // price can differ from DSL_CenaSprzedazyBrutto.
            col._name = "DSL_CenaNominalnaBrutto";
            col._type = DBTypes.DECIMAL_9_2_; 
            col._is_nullable = false;
            col._friendly_name = "Cena nominalna (słownikowa) sprzedaży brutto";
            Table.AddColumn(col);    

            col = new DBColumn();
            // The net booking price defaults to 0 and cannot be null. The gross booking price
            // below is nullable with no default, so the schema does not keep the two in step.
            col._name = "DSL_CenaBonowaniaNetto";
            col._type = DBTypes.DECIMAL_9_2_; 
            col._is_nullable = false;
            col._default_value = "((0))";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_CenaBonowaniaBrutto";
            col._type = DBTypes.DECIMAL_9_2_; 
            Table.AddColumn(col);    

            col = new DBColumn();
            // DECIMAL(9,3) stores three decimals, so 12.5 is held as 12.500. Nothing limits the
            // value to the range 0 to 100.
            col._name = "DSL_ProcentRabatu";
            col._type = DBTypes.DECIMAL_9_3_; 
            col._friendly_name = "Rabat";
            col._description = "Procent rabatu do pozycji";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Required but unchecked, so this definition accepts zero and negative quantities.
            // DECIMAL(9,3) allows values up to 999999.999.
            col._name = "DSL_Ilosc";
            col._type = DBTypes.DECIMAL_9_3_; 
            col._is_nullable = false;
            col._friendly_name = "Ilość";
            col._description = "Ilość sprzedana";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Nullable, and no constraint ties the printed quantity to DSL_Ilosc.
            col._name = "DSL_IloscWydrukowanaNaZamowieniu";
            col._type = DBTypes.DECIMAL_9_3_; 
            col._friendly_name = "Wydrukowana ilość";
            col._description = " Ilość wydrukowana na drukarce zamówień";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_JEMIDSprzedazy";
            col._type = DBTypes.TINYINT; 
            col._is_nullable = false;
            col._friendly_name = "JM";
            col._description = "Jednostka miary sprzedaży";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Guarded by CK_DSL_VATProcentWiekszyRownyZeru (>= 0). DSL_VATSymbol below is stored
            // separately, and nothing checks that the two agree.
            col._name = "DSL_VATProcent";
            col._type = DBTypes.DECIMAL_9_3_; 
            col._is_nullable = false;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = "Procent stawki VAT";
            Table.AddColumn(col);    

            col = new DBColumn();
            // CHAR(3) is fixed width: shorter symbols are padded with spaces, and nothing longer
            // than three characters can be stored as is.
            col._name = "DSL_VATSymbol";
            col._type = DBTypes.CHAR_3_; 
            col._is_nullable = false;
            col._friendly_name = "VAT";
            col._description = "Symbol stawki VAT (np.22%, zw.)";
            Table.AddColumn(col);    

            col = new DBColumn();
            // SMALLDATETIME has minute precision, so seconds in the stored value are rounded off.
            col._name = "DSL_DataOperacji";
            col._type = DBTypes.SMALLDATETIME; 
            col._friendly_name = "Data zabonowania";
            col._description = "Data zabonowania (sprzedaży)";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_DataZamowienia";
            col._type = DBTypes.SMALLDATETIME; 
            col._friendly_name = "Data zamówienia";
            col._description = "Data i czas na jaką zamówiana jest dana pozycja";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Non-nullable BIT that takes 1 when an insert omits it.
            col._name = "DSL_CzyBrutto";
            col._type = DBTypes.BIT; 
            col._is_nullable = false;
            col._default_value = "((1))";
            col._friendly_name = "Flaga określająca, czy cena jest liczona od kwoty brutto";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Nullable SMALLDATETIME rather than a BIT. Its second place in IX_DSL_DSRID lets a
            // query on one DSL_DSRID test it, for example DSL_DataStorna IS NULL, using the index.
            col._name = "DSL_DataStorna";
            col._type = DBTypes.SMALLDATETIME; 
            col._friendly_name = "Storno";
            col._description = "Flaga określająca czy dana pozycja została wystornowana";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Nullable. No constraint here requires it to be set together with DSL_DataStorna, so
            // keeping the two consistent is left to the code that writes rows.
            col._name = "DSL_OPRIDStornujacego";
            col._type = DBTypes.INT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            // These BIT flags are non-nullable with defaults. An insert that omits them stores 0
            // for DSL_CzyZawieszenie and DSL_CzyRozchodowano, and 1 for DSL_CzyRozchodowywac.
            col._name = "DSL_CzyZawieszenie";
            col._type = DBTypes.BIT; 
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Flaga określająca, czy dana pozycja jest zawieszona czy formalnie sprzedana ";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_CzyRozchodowano";
            col._type = DBTypes.BIT; 
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Flaga określająca czy dana pozycja została rozchodowana";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_CzyRozchodowywac";
            col._type = DBTypes.BIT; 
            col._is_nullable = false;
            col._default_value = "((1))";
            col._friendly_name = "Flaga określająca czy dana pozycja podlega rozchodowi";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Nullable with a default of 0. The default applies only when an insert omits the
            // column; an explicit null is still stored.
            col._name = "DSL_NrDF";
            col._type = DBTypes.TINYINT; 
            col._default_value = "((0))";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_Opis";
            col._type = DBTypes.NVARCHAR_1000_; 
            col._friendly_name = "Opis";
            col._description = "Opis pozycji dokumentu sprzedaży";
            Table.AddColumn(col);    

            col = new DBColumn();
            // The FP1 and FP2 amounts and their WWalucie counterparts are nullable.
            // DSL_WALIDKwotyFP1 and DSL_WALIDKwotyFP2 name each slot's currency through separate
            // foreign keys to WAL_Waluty.
            col._name = "DSL_KwotaFP1";
            col._type = DBTypes.DECIMAL_9_2_; 
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_KwotaFP2";
            col._type = DBTypes.DECIMAL_9_2_; 
            Table.AddColumn(col);    

            col = new DBColumn();
            // Required flags defaulting to 0, one for each payment slot.
            col._name = "DSL_CzyKwotaFP1PobranaZKarty";
            col._type = DBTypes.BIT; 
            col._is_nullable = false;
            col._default_value = "((0))";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_CzyKwotaFP2PobranaZKarty";
            col._type = DBTypes.BIT; 
            col._is_nullable = false;
            col._default_value = "((0))";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_KwotaFP1WWalucie";
            col._type = DBTypes.DECIMAL_9_2_; 
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_KwotaFP2WWalucie";
            col._type = DBTypes.DECIMAL_9_2_; 
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_WALIDKwotyFP1";
            col._type = DBTypes.TINYINT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_WALIDKwotyFP2";
            col._type = DBTypes.TINYINT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            // Plain NVARCHAR(50) text, one for each payment slot, with no foreign key or index.
            col._name = "DSL_IDAutoryzacjiFP1";
            col._type = DBTypes.NVARCHAR_50_; 
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_IDAutoryzacjiFP2";
            col._type = DBTypes.NVARCHAR_50_; 
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_InformacjeDoKuchni";
            col._type = DBTypes.NVARCHAR_100_; 
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_CzyWydanieGratisu";
            col._type = DBTypes.BIT; 
            col._is_nullable = false;
            col._default_value = "((0))";
            Table.AddColumn(col);    

            col = new DBColumn();
            // DSL_IloscCzesciKrojona, DSL_IloscCzesciDzielona and DSL_IloscTalerzy are nullable
            // TINYINT counts, limited to 0 to 255 by the type alone.
            col._name = "DSL_IloscCzesciKrojona";
            col._type = DBTypes.TINYINT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_IloscCzesciDzielona";
            col._type = DBTypes.TINYINT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_IloscTalerzy";
            col._type = DBTypes.TINYINT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            // Nullable, and bound to CTL_CennikiTypyLinijek by a foreign key below.
            col._name = "DSL_CTLID";
            col._type = DBTypes.INT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_DataPrzygotowania";
            col._type = DBTypes.SMALLDATETIME; 
            col._friendly_name = "Data przygotowania";
            col._description = " Data określająca kiedy dana pozycja została przygotowana w kuchni i wydana";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Defaults to 1, and CK_DSL_ZawartoscWiekszaOdZera requires a value above 0. An insert
            // that omits it passes the check, while 0 or a negative value is refused.
            col._name = "DSL_Zawartosc";
            col._type = DBTypes.DECIMAL_9_3_; 
            col._is_nullable = false;
            col._default_value = "((1))";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Nullable TINYINT with no foreign key or check.
            col._name = "DSL_Wariant";
            col._type = DBTypes.TINYINT; 
            col._friendly_name = "Wielkosc porcji. Jeszcze nie ma tabeli.";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_CzyZablokowacRabatowanie";
            col._type = DBTypes.BIT; 
            col._is_nullable = false;
            col._default_value = "((0))";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Required cost defaulting to 0. It has no check, so negative values are accepted.
            col._name = "DSL_Koszt";
            col._type = DBTypes.DECIMAL_9_2_; 
            col._is_nullable = false;
            col._default_value = "((0))";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_CzyWyslane";
            col._type = DBTypes.BIT; 
            col._is_nullable = false;
            col._default_value = "((0))";
            Table.AddColumn(col);    

            col = new DBColumn();
            // Nullable, so a line may have no price list. When set, the foreign key requires a
            // matching CEN_Cenniki row.
            col._name = "DSL_CENID";
            col._type = DBTypes.INT; 
            col._friendly_name = "Cennik";
            col._description = "Cennik z którego sprzedana została dana linijka";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DSL_Timestamp";
            col._type = DBTypes.TIMESTAMP; 
            col._is_nullable = false;
            Table.AddColumn(col);    


            // indexes
            DBIndex idx = new DBIndex();

            idx = new DBIndex();
            idx._name = "IX_DSL_ARTID";
            idx._index_fill_factor = 75;
            idx.AddField(1, "DSL_ARTID", false, false);
            Table.AddIndex(idx);

            // No fill factor is set on this index, unlike the others, so it keeps whatever DBIndex
            // holds by default.
            idx = new DBIndex();
            idx._name = "IX_DSL_DLSID";
            idx.AddField(1, "DSL_DLSID", false, false);
            Table.AddIndex(idx);

            idx = new DBIndex();
            idx._name = "IX_DSL_DLTID";
            idx._index_fill_factor = 80;
            idx.AddField(1, "DSL_DLTID", false, false);
            Table.AddIndex(idx);

            idx = new DBIndex();
            idx._name = "IX_DSL_DSLIDPowiazana";
            idx._index_fill_factor = 80;
            idx.AddField(1, "DSL_DSLIDPowiazana", false, false);
            Table.AddIndex(idx);

            idx = new DBIndex();
            idx._name = "IX_DSL_DSNID";
            idx._index_fill_factor = 80;
            idx.AddField(1, "DSL_DSNID", false, false);
            Table.AddIndex(idx);

            idx = new DBIndex();
            // Two-column key, DSL_DSRID first and then DSL_DataStorna. It serves lookups by
            // DSL_DSRID alone or by DSL_DSRID plus the date, but not by DSL_DataStorna alone.
            idx._name = "IX_DSL_DSRID";
            idx._index_fill_factor = 75;
            idx.AddField(1, "DSL_DSRID", false, false);
            idx.AddField(2, "DSL_DataStorna", false, false);
            Table.AddIndex(idx);

            idx = new DBIndex();
            idx._name = "IX_DSLFVLID";
            idx._index_fill_factor = 75;
            idx.AddField(1, "DSL_FVLID", false, false);
            Table.AddIndex(idx);

            // The clustered primary key on DSL_ID uses fill factor 75, like most of the
            // single-column indexes here.
            idx = new DBIndex();
            idx._name = "PK_DSL_DokumentySprzedazyLinijki";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx._index_fill_factor = 75;
            idx.AddField(1, "DSL_ID", false, false);
            Table.AddIndex(idx);


            DBCheckConstraint check = new DBCheckConstraint();

            check = new DBCheckConstraint();
            check._name = "CK_DSL_DokumentySprzedazyLinijki_1";
            // Check texts are SQL expressions in bracketed form. This one rejects a DSL_NrPozycji
            // of 0 or below.
            check._text = "([DSL_NrPozycji]>(0))";
            Table.AddCheckConstraint(check);

            check = new DBCheckConstraint();
            check._name = "CK_DSL_KontrolaCenySprzedazy";
            // Zero passes this check, but -0.01 is refused. DSL_CenaSprzedazyNetto has no matching
            // check.
            check._text = "([DSL_CenaSprzedazyBrutto]>=(0))";
            Table.AddCheckConstraint(check);

            check = new DBCheckConstraint();
            check._name = "CK_DSL_VATProcentWiekszyRownyZeru";
            check._text = "([DSL_VATProcent]>=(0))";
            Table.AddCheckConstraint(check);

            check = new DBCheckConstraint();
            check._name = "CK_DSL_ZawartoscWiekszaOdZera";
            check._text = "([DSL_Zawartosc]>(0))";
            Table.AddCheckConstraint(check);

            // foreign keys
            DBForeignKey fk = new DBForeignKey(); 

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_ART_Artykuly";
            fk._parent_column = "DSL_ARTID";
            fk._referenced_object = "ART_Artykuly";
            fk._referenced_column = "ART_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_CEN_Cenniki";
            fk._parent_column = "DSL_CENID";
            fk._referenced_object = "CEN_Cenniki";
            fk._referenced_column = "CEN_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_CTL_CennikiTypyLinijek";
            fk._parent_column = "DSL_CTLID";
            fk._referenced_object = "CTL_CennikiTypyLinijek";
            fk._referenced_column = "CTL_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_DLS_DokumentySprzedazyLinijkiStanyZamowienia";
            fk._parent_column = "DSL_DLSID";
            fk._referenced_object = "DLS_DokumentySprzedazyLinijkiStanyZamowienia";
            fk._referenced_column = "DLS_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_DLT_DokumentySprzedazyLinijkiTypyPozycji";
            fk._parent_column = "DSL_DLTID";
            fk._referenced_object = "DLT_DokumentySprzedazyLinijkiTypyPozycji";
            fk._referenced_column = "DLT_ID";
            Table.AddForeignKey(fk);

            // Self-reference: when DSL_DSLIDPowiazana is not null, it must name an existing DSL_ID
            // in this same table.
            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_DSL_DokumentySprzedazyLinijki2";
            fk._parent_column = "DSL_DSLIDPowiazana";
            fk._referenced_object = "DSL_DokumentySprzedazyLinijki";
            fk._referenced_column = "DSL_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_DSN_DokumentySprzedazyNaglowki";
            fk._parent_column = "DSL_DSNID";
            fk._referenced_object = "DSN_DokumentySprzedazyNaglowki";
            fk._referenced_column = "DSN_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_DSR_DokumentySprzedazyRachunki";
            fk._parent_column = "DSL_DSRID";
            fk._referenced_object = "DSR_DokumentySprzedazyRachunki";
            fk._referenced_column = "DSR_ID";
            Table.AddForeignKey(fk);

            // Two foreign keys point at the same FPL_ID column, one for each payment slot, with
            // names that differ only by the trailing 1.
            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_FPL_FormyPlatnosci";
            fk._parent_column = "DSL_FPLID1";
            fk._referenced_object = "FPL_FormyPlatnosci";
            fk._referenced_column = "FPL_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_FPL_FormyPlatnosci1";
            fk._parent_column = "DSL_FPLID2";
            fk._referenced_object = "FPL_FormyPlatnosci";
            fk._referenced_column = "FPL_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_FRB_FormyRabatowania";
            fk._parent_column = "DSL_FRBID";
            fk._referenced_object = "FRB_FormyRabatowania";
            fk._referenced_column = "FRB_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_FVL_FakturyVATLinijki";
            fk._parent_column = "DSL_FVLID";
            fk._referenced_object = "FVL_FakturyVATLinijki";
            fk._referenced_column = "FVL_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_JEM_JednostkiMiary";
            fk._parent_column = "DSL_JEMIDSprzedazy";
            fk._referenced_object = "JEM_JednostkiMiary";
            fk._referenced_column = "JEM_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_OPR_Operatorzy";
            fk._parent_column = "DSL_OPRID";
            fk._referenced_object = "OPR_Operatorzy";
            fk._referenced_column = "OPR_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_OPR_Operatorzy1";
            fk._parent_column = "DSL_OPRIDStornujacego";
            fk._referenced_object = "OPR_Operatorzy";
            fk._referenced_column = "OPR_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_SSP_StanowiskaSprzedazy";
            fk._parent_column = "DSL_SSPID";
            fk._referenced_object = "SSP_StanowiskaSprzedazy";
            fk._referenced_column = "SSP_ID";
            Table.AddForeignKey(fk);

            // WAL_Waluty is likewise referenced twice, once for each slot's currency column.
            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_WAL_Waluty1";
            fk._parent_column = "DSL_WALIDKwotyFP1";
            fk._referenced_object = "WAL_Waluty";
            fk._referenced_column = "WAL_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_DSL_DokumentySprzedazyLinijki_WAL_Waluty2";
            fk._parent_column = "DSL_WALIDKwotyFP2";
            fk._referenced_object = "WAL_Waluty";
            fk._referenced_column = "WAL_ID";
            Table.AddForeignKey(fk);

            return Table;
        }
    }
}
