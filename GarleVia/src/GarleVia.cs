/*
 * Builds in-memory schema descriptions for a SQL Server database. Each T_ class's static
 * CreateTable fills a DBTable with columns, indexes and foreign keys, and each V class's
 * CreateView fills a DBView with its CREATE VIEW text and indexes. Every builder follows the same
 * order: create the container, set its name, add columns, then indexes, then foreign keys, and
 * return it. DBColumn carries one column's attributes. Its setters tie the identity seed and
 * increment to the identity flag and the computed flag to the expression, and IsStructEqual
 * compares two columns attribute by attribute.
 */
using System.Windows.Forms;

using TortaDor;
using LorroVia;

namespace GarleVia
{
    public class T_DNR
    { 
		/// <summary>
		/// Describes the document numbering table: a running number (DNR_Numer) and a reset date,
		/// optionally scoped by VAT register, sales station or document kind. DNR_FVRID, DNR_SSPID
		/// and DNR_DORID leave _is_nullable at its default of true, so a row may point at any of
		/// these or none. DNR_ID is the clustered primary key.
		/// </summary>
		public static DBTable CreateTable() { DBTable table = new DBTable();			table._Name = "DNR_DokumentyNumery";
			
			DBColumn col = new DBColumn();
			
			col = new DBColumn();
			col._name = "DNR_ID";
			// SMALLINT limits the key to 32767. _is_identity is never set, so seed and increment
			// stay 0 and key values are not generated by this definition.
			col._type = DBTypes.SMALLINT;
			col._is_nullable = false;
			// Friendly names and descriptions are stored only when non-empty, after passing
			// through Wspolne.Napis (see the DBColumn setters).
			col._friendly_name = "Identyfikator tabeli";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "DNR_FVRID";
			col._type = DBTypes.INT;
			col._friendly_name = "Identyfikator rejestru faktury VAT - wypełnione pole oznacza że dany rekord dotyczy rejestru faktur, relacja do tabeli FVR_FakturyVATRejestry";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "DNR_SSPID";
			col._type = DBTypes.INT;
			col._friendly_name = "Stanowisko sprzed.";
			col._description = "Identyfikator SSP_StanowiskaSprzedazy - pole wypełniane dla dokumentów sprzedaży, relacja do tabeli SSP_StanowiskaSprzedazy";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "DNR_DORID";
			col._type = DBTypes.TINYINT;
			col._friendly_name = "Rodzaj dokumentu";
			col._description = "Identyfikator rodzaju dokumentu, relacja do tabeli DOR_DokumentyRodzaje";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "DNR_Numer";
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._friendly_name = "Numer";
			col._description = "Maksymalny numer dokumentu danego typu istniejącego w bazie ";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "DNR_DataZerowania";
			col._type = DBTypes.SMALLDATETIME;
			// Apart from the key, DNR_Numer and this date are the only required columns, so every
			// row must carry both.
			col._is_nullable = false;
			col._friendly_name = "Data";
			col._description = "Data zerowania numeru dokumentu, umożliwia ustalenie maksymalnego numeru w zakresie dat";
			table.AddColumn(col);
			
			DBIndex index = new DBIndex();
			
			index = new DBIndex();
			index._name = "PK_DNR_DokumentyNumery";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			// The first argument numbers the field's position within the index;
			// ZXD_UnikalnyIndexDodatkowy below uses 1 and 2 for its two fields, and this key has
			// one.
			index.AddField(1, "DNR_ID", false, false);
			table.AddIndex(index);
			
			DBCheckConstraint checkConstraint = new DBCheckConstraint();
			
			DBForeignKey pFk = new DBForeignKey();
			
			pFk = new DBForeignKey();
			// Each foreign key names the child column, the referenced table and the referenced
			// column. SQL Server requires DNR_DORID (TINYINT) to match the type of DOR_ID for the
			// constraint to be created.
			pFk._name = "FK_CD_DNR_DokumentyNumery_DOR_DokumentyRodzaje";
			pFk._parent_column = "DNR_DORID";
			pFk._referenced_object = "DOR_DokumentyRodzaje";
			pFk._referenced_column = "DOR_ID";
			table.AddForeignKey(pFk);
			
			pFk = new DBForeignKey();
			pFk._name = "FK_CD_DNR_DokumentyNumery_FVR_FakturyVATRejestry";
			pFk._parent_column = "DNR_FVRID";
			pFk._referenced_object = "FVR_FakturyVATRejestry";
			pFk._referenced_column = "FVR_ID";
			table.AddForeignKey(pFk);
			
			pFk = new DBForeignKey();
			pFk._name = "FK_CD_DNR_DokumentyNumery_SSP_StanowiskaSprzedazy";
			pFk._parent_column = "DNR_SSPID";
			pFk._referenced_object = "SSP_StanowiskaSprzedazy";
			pFk._referenced_column = "SSP_ID";
			table.AddForeignKey(pFk);
			 return table;
			}
	}

    public class T_AKA
    { 
		/// <summary>
		/// Describes pass articles. Each row ties a required article (AKA_ARTID) to an optional
		/// component article, category and voucher type. Each row also carries a required amount
		/// and price, both DECIMAL(9, 2).
		/// </summary>
		public static DBTable CreateTable() { DBTable table = new DBTable();			table._Name = "AKA_ArtykulyKarnety";
			
			DBColumn col = new DBColumn();
			
			col = new DBColumn();
			col._name = "AKA_ID";
			col._type = DBTypes.INT;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "AKA_ARTID";
			col._type = DBTypes.INT;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			// This second reference to ART_Artykuly is nullable, while AKA_ARTID is not. Its
			// foreign key below ends in 1 because constraint names must be unique within the
			// schema.
			col._name = "AKA_ARTIDSkladnik";
			col._type = DBTypes.INT;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "AKA_KATID";
			col._type = DBTypes.INT;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "AKA_BTBID";
			col._type = DBTypes.INT;
			col._friendly_name = "Typ bonu";
			col._description = "Sprzedaż karnetu wygeneruje  bon danego typu o danej wartości";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "AKA_Kwota";
			col._type = DBTypes.DECIMAL_9_2_;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "AKA_Cena";
			col._type = DBTypes.DECIMAL_9_2_;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "AKA_Timestamp";
			// Unlike ZSP_Timestamp, this column is left nullable. IsStructEqual compares
			// _is_nullable, so another description of this column matches only if it is nullable
			// too.
			col._type = DBTypes.TIMESTAMP;
			table.AddColumn(col);
			
			DBIndex index = new DBIndex();
			
			index = new DBIndex();
			// Only a name and a field are set here. The primary key below also sets its unique,
			// primary-key, clustered and constraint flags.
			index._name = "IX_AKA_ARTID";
			index.AddField(1, "AKA_ARTID", false, false);
			table.AddIndex(index);
			
			index = new DBIndex();
			index._name = "PK_AKA_ArtykulyKarnety";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "AKA_ID", false, false);
			table.AddIndex(index);
			
			DBCheckConstraint checkConstraint = new DBCheckConstraint();
			
			DBForeignKey pFk = new DBForeignKey();
			
			pFk = new DBForeignKey();
			pFk._name = "FK_AKA_ArtykulyKarnety_BTB_BonyTypyBonow";
			pFk._parent_column = "AKA_BTBID";
			pFk._referenced_object = "BTB_BonyTypyBonow";
			pFk._referenced_column = "BTB_ID";
			table.AddForeignKey(pFk);
			
			pFk = new DBForeignKey();
			pFk._name = "FK_AKA_ArtykulyKarnety_KAT_Kategorie";
			pFk._parent_column = "AKA_KATID";
			pFk._referenced_object = "KAT_Kategorie";
			pFk._referenced_column = "KAT_ID";
			table.AddForeignKey(pFk);
			
			pFk = new DBForeignKey();
			pFk._name = "FK_CD_AKA_ArtykulyKarnety_ART_Artykuly";
			pFk._parent_column = "AKA_ARTID";
			pFk._referenced_object = "ART_Artykuly";
			pFk._referenced_column = "ART_ID";
			table.AddForeignKey(pFk);
			
			pFk = new DBForeignKey();
			pFk._name = "FK_CD_AKA_ArtykulyKarnety_ART_Artykuly1";
			pFk._parent_column = "AKA_ARTIDSkladnik";
			pFk._referenced_object = "ART_Artykuly";
			pFk._referenced_column = "ART_ID";
			table.AddForeignKey(pFk);
			 return table;
			}
	}
    
    public class DBColumn
    {    
	    /// <summary>
	    /// IsStructEqual compares the name with string ==.
	    /// </summary>
	    public string _name = string.Empty;

	    /// <summary>
	    /// No builder in this file sets it, and IsStructEqual does not compare it.
	    /// </summary>
	    public int _column_id;    

	    public DBTypes _type;    

	    /// <summary>
	    /// Defaults to nullable, so builders set it only for NOT NULL columns.
	    /// </summary>
	    public bool _is_nullable = true;

	    private bool m_bIs_identity;
	    /// <summary>
	    /// Setting the flag resets seed and increment: true gives 1 and 1, false gives 0 and 0. To
	    /// use other values, assign _ident_seed and _ident_incr after this property; setting the
	    /// flag afterwards overwrites them.
	    /// </summary>
	    public bool _is_identity
	    {
		    get
		    {
			    return m_bIs_identity;
		    }
		    set
		    {
			    m_bIs_identity = value;
			    
			    if(m_bIs_identity)
			    {
				    _ident_seed = 1;
				    _ident_incr = 1;
			    }
			    else
			    {
				    _ident_seed = 0;
				    _ident_incr = 0;
			    }
		    }
	    }
	    
	    public int _ident_seed;    

	    public int _ident_incr;    

	    public string _default_value = string.Empty;

	    public bool _is_computed;

	    private string m_strExpression = string.Empty;
	    /// <summary>
	    /// A non-empty expression marks the column computed, and an empty one clears the flag.
	    /// _is_computed is a plain public field, so a direct write to it is not checked against the
	    /// expression. A null value throws on Length.
	    /// </summary>
	    public string _expression
	    {
		    get
		    {
			    return m_strExpression;
		    }
		    set
		    {
			    m_strExpression = value;
			    
			    if(m_strExpression.Length > 0)
				    _is_computed = true;
			    else
				    _is_computed = false;
		    }
	    }
	    
	    public DBColumnPrefixes _column_prefix;
	    private string m_strFriendlyName = string.Empty;
	    /// <summary>
	    /// An empty value is ignored and the previous name is kept, so this setter cannot clear it.
	    /// A non-empty value is stored after passing through Wspolne.Napis. A null value throws on
	    /// Length.
	    /// </summary>
	    public string _friendly_name
	    {
		    get
		    {
			    return m_strFriendlyName;
		    }
		    set
		    {
			    if(value.Length > 0)
				    m_strFriendlyName = Wspolne.Napis(value);
		    }
	    }
	    
	    private string m_strDescription = string.Empty;
	    /// <summary>
	    /// Follows the same rule as _friendly_name: an empty value is ignored, and a non-empty
	    /// value goes through Wspolne.Napis.
	    /// </summary>
	    public string _description
	    {
		    get
		    {
			    return m_strDescription;
		    }
		    set
		    {
			    if(value.Length > 0)
				    m_strDescription = Wspolne.Napis(value);
		    }
	    }
	    
	   
 	    /// <summary>
 	    /// Returns false at the first mismatch in name, type, nullability, identity settings,
 	    /// computed expression or default value. Friendly name, description, prefix and _column_id
 	    /// are not compared. The flag picks which side's type goes through
 	    /// DBTypeHelper.ConvertDBType: true converts p_colB's type, false converts this column's
 	    /// type, and the other side is used as is. A null p_colB throws at the first comparison.
 	    /// </summary>
 	    public bool IsStructEqual(DBColumn p_colB, bool p_bConvertParameterColumnType)
	    {
		    // String == is ordinal and case-sensitive, so DNR_ID and dnr_id count as different
		    // names.
		    if(this._name != p_colB._name)
			    return false;

		    if(p_bConvertParameterColumnType)
		    {
			    if(this._type != DBTypeHelper.ConvertDBType(p_colB._type))
				    return false;
		    }
		    else
		    {
			    if(DBTypeHelper.ConvertDBType(this._type) != p_colB._type)
				    return false;
		    }
		    
		    // Returns false if one column allows NULL and the other does not.
		    if(this._is_nullable != p_colB._is_nullable)
			    return false;

		    // dla kolumn tabeli
		    if(this._is_identity != p_colB._is_identity ||
			    this._ident_seed != p_colB._ident_seed ||
			    this._ident_incr != p_colB._ident_incr)
			    return false;

		    // Both the flag and the text are checked. Expressions compare as exact strings, so a
		    // difference in spacing or parentheses counts as a mismatch.
		    if(this._is_computed != p_colB._is_computed ||
			    this._expression != p_colB._expression)
			    return false;
			
		    // dla kolumn funkcji i procedury
		    if(this._default_value != p_colB._default_value)
			    return false;

		    return true;
	    }
	
    }

    public class VOPR_OperatorzyAktywni
    { 
		/// <summary>
		/// Describes a schema-bound view over OPR_Operatorzy that keeps only operators with both
		/// OPR_CzyZablokowany and OPR_CzyUsuniety equal to 0. SQL Server requires WITH
		/// SCHEMABINDING before a view can carry the indexes added below. It also prevents changes
		/// to the base-table columns the view names while the view exists.
		/// </summary>
		public static DBView CreateView() { DBView view = new DBView();			view._Name = "VOPR_OperatorzyAktywni";
			view._Text = @"


CREATE VIEW [dbo].[VOPR_OperatorzyAktywni]
WITH SCHEMABINDING 
AS
SELECT        OPR_ID, OPR_OPGID, OPR_Skrot, OPR_Imie, OPR_Nazwisko, OPR_Login, OPR_Haslo, OPR_Karta, OPR_Opis, OPR_JEZID, OPR_PIN, OPR_UzytkownikWindows, OPR_STAIDInternet, OPR_CzyCRM, OPR_StopkaMaila, 
                         OPR_Email, OPR_GRKID, OPR_NumerPagera,OPR_CzyMozliwaAutoryzacjaPrzezInternet
FROM            dbo.OPR_Operatorzy
WHERE        (OPR_CzyZablokowany = 0) AND (OPR_CzyUsuniety = 0)

";
					
			// SQL Server allows nonclustered indexes on a view only once its unique clustered
			// index exists. VOPR_IndexMain, added last here, therefore has to be created before
			// the others when this definition is applied.
			DBIndex index = new DBIndex();
			
			index = new DBIndex();
			index._name = "IX_OPR_LOGIN";
			// Views use the two-argument AddField, which takes no explicit position number, unlike
			// the table indexes.
			index.AddField("OPR_Login", false);
			view.AddIndex(index);
			
			index = new DBIndex();
			index._name = "IX_VOPR_HASLO";
			index.AddField("OPR_Haslo", false);
			view.AddIndex(index);
			
			index = new DBIndex();
			index._name = "IX_VOPR_KARTA";
			index.AddField("OPR_Karta", false);
			view.AddIndex(index);
			
			index = new DBIndex();
			index._name = "IX_VOPR_PIN";
			index.AddField("OPR_PIN", false);
			view.AddIndex(index);
			
			index = new DBIndex();
			index._name = "IX_VOPR_UZYTKOWNIKWINDOWS";
			index.AddField("OPR_UzytkownikWindows", false);
			view.AddIndex(index);
			
			index = new DBIndex();
			// The unique clustered key is the pair (OPR_ID, OPR_OPGID), so each pair may appear
			// only once among the filtered operators.
			index._name = "VOPR_IndexMain";
			index._is_unique = true;
			index._is_clustered = true;
			index.AddField("OPR_ID", false);
			index.AddField("OPR_OPGID", false);
			view.AddIndex(index);
			 return view;
			}
	}

    public class VKOP_KosztProdukcji
    { 
		/// <summary>
		/// Sums stock-line costs per parent line. Only child lines with DML_DMLIDNadrzedny set and
		/// not 0 are included. They are inner-joined to their stock batch, so lines without a
		/// matching batch drop out, and grouped by parent line and document.
		/// </summary>
		public static DBView CreateView() { DBView view = new DBView();			view._Name = "VKOP_KosztProdukcji";
			// Each line's cost is -(DML_IloscJMZ / PTM_Zawartosc * PTM_CenaNettoJMM), converted to
			// DECIMAL(19, 9) and rounded to 2 places before summing. For example, IloscJMZ -4,
			// Zawartosc 2 and price 3.50 give -(-2 × 3.50) = 7.00. VKOP_KosztCalkowity adds every
			// line, while VKOP_KosztRzeczywisty adds only lines with DML_CzyZmieniloStan = 1;
			// other lines add 0.
			view._Text = @"CREATE VIEW [dbo].[VKOP_KosztProdukcji]
WITH SCHEMABINDING 
AS
SELECT     SUM(ISNULL(CASE WHEN DML_DokumentyMagazynoweLinijki_1.DML_CzyZmieniloStan = 1 THEN ROUND(CONVERT(DECIMAL(19, 9), 
                      - DML_DokumentyMagazynoweLinijki_1.DML_IloscJMZ / PTM_Zawartosc * PTM_CenaNettoJMM), 2) ELSE 0 END, 0)) AS VKOP_KosztRzeczywisty, 
                      SUM(ISNULL(ROUND(CONVERT(DECIMAL(19, 9), 
                      - (DML_DokumentyMagazynoweLinijki_1.DML_IloscJMZ / dbo.PTM_PartieTowarowMagazynowych.PTM_Zawartosc * dbo.PTM_PartieTowarowMagazynowych.PTM_CenaNettoJMM)),
                       2), 0)) AS VKOP_KosztCalkowity, COUNT_BIG(*) AS VKOP_Ilosc, DML_DokumentyMagazynoweLinijki_1.DML_DMLIDNadrzedny AS VKOP_DMLID, 
                      DML_DokumentyMagazynoweLinijki_1.DML_DMNID AS VKOP_DMNID
FROM         dbo.DML_DokumentyMagazynoweLinijki AS DML_DokumentyMagazynoweLinijki_1 INNER JOIN
                      dbo.PTM_PartieTowarowMagazynowych ON DML_DokumentyMagazynoweLinijki_1.DML_PTMID = dbo.PTM_PartieTowarowMagazynowych.PTM_ID
WHERE     (DML_DokumentyMagazynoweLinijki_1.DML_DMLIDNadrzedny IS NOT NULL) AND (DML_DokumentyMagazynoweLinijki_1.DML_DMLIDNadrzedny <> 0)
GROUP BY DML_DokumentyMagazynoweLinijki_1.DML_DMLIDNadrzedny, DML_DokumentyMagazynoweLinijki_1.DML_DMNID

";
					
			DBIndex index = new DBIndex();
			
			index = new DBIndex();
			// SQL Server requires COUNT_BIG(*) in an indexed view with GROUP BY, which is why
			// VKOP_Ilosc is selected. The unique key is VKOP_DMLID alone, while rows are grouped
			// by parent line and document. It therefore holds only while all child lines of one
			// parent line share one DML_DMNID.
			index._name = "VKOP_INDEXMAIN";
			index._is_unique = true;
			index._is_clustered = true;
			index.AddField("VKOP_DMLID", false);
			view.AddIndex(index);
			 return view;
			}
	}

    public class VDSW_DokumentySprzedazyWartosc
    { 
		/// <summary>
		/// Computes gross and net value per sales document. Storno lines (DSL_DataStorna set) are
		/// skipped. Lines linked to another line (DSL_DSLIDPowiazana set) add 0 to both sums but
		/// still count in VDSW_Ilosc. Without SCHEMABINDING or an index, SQL Server evaluates the
		/// view on every query rather than storing it.
		/// </summary>
		public static DBView CreateView() { DBView view = new DBView();			view._Name = "VDSW_DokumentySprzedazyWartosc";
			// When DSN_CzyKwotaNetto = 1, prices are net: 2 × 10.00 at 23 gives brutto 2 × 10 ×
			// 123 / 100 = 24.60 and netto 20.00. Otherwise prices are gross and netto subtracts
			// the VAT share: 3 × 12.30 gives brutto 36.90, VAT 36.90 × 23 / 123 = 6.90, and netto
			// 30.00. Rounding happens per line before SUM. A line with no header gets a null
			// DSN_CzyKwotaNetto from the LEFT JOIN and falls into the gross branch.
			view._Text = @"

CREATE VIEW [dbo].[VDSW_DokumentySprzedazyWartosc]

AS
SELECT        dbo.DSL_DokumentySprzedazyLinijki.DSL_DSNID AS VDSW_DSNID, SUM(ISNULL(CASE WHEN DSL_DSLIDPowiazana IS NULL THEN CASE WHEN DSN_CzyKwotaNetto = 1 THEN ROUND(CONVERT(DECIMAL(19,
                          9), DSL_Ilosc * DSL_CenaSprzedazyNetto * (100 + DSL_VATPROCENT) / 100), 2) ELSE ROUND(CONVERT(DECIMAL(19, 9), DSL_Ilosc * DSL_CenaSprzedazyBrutto), 2) END ELSE 0 END, 0)) AS VDSW_Brutto, 
                         SUM(ISNULL(CASE WHEN DSL_DSLIDPowiazana IS NULL THEN CASE WHEN DSN_CzyKwotaNetto = 1 THEN ROUND(CONVERT(DECIMAL(19, 9), DSL_Ilosc * DSL_CenaSprzedazyNetto), 2) 
                         ELSE ROUND(CONVERT(DECIMAL(19, 9), DSL_Ilosc * DSL_CenaSprzedazyBrutto), 2) - ROUND(CONVERT(DECIMAL(19, 9), DSL_Ilosc * DSL_CenaSprzedazyBrutto * DSL_VATProcent / (100 + DSL_VATProcent)), 2) 
                         END ELSE 0 END, 0)) AS VDSW_Netto, COUNT_BIG(*) AS VDSW_Ilosc
FROM            dbo.DSL_DokumentySprzedazyLinijki LEFT OUTER JOIN
                         dbo.DSN_DokumentySprzedazyNaglowki ON dbo.DSL_DokumentySprzedazyLinijki.DSL_DSNID = dbo.DSN_DokumentySprzedazyNaglowki.DSN_ID
WHERE        (dbo.DSL_DokumentySprzedazyLinijki.DSL_DataStorna IS NULL)
GROUP BY dbo.DSL_DokumentySprzedazyLinijki.DSL_DSNID


";
					
			DBIndex index = new DBIndex();
			 return view;
			}
	}

    public class T_ZXD
    { 
		/// <summary>
		/// Describes a link table between order lines (DZL) and stock lines (DML), with one row per
		/// pair and a sent flag. Every column except the timestamp is required.
		/// </summary>
		public static DBTable CreateTable() { DBTable table = new DBTable();			table._Name = "ZXD_DzlXDml";
			
			DBColumn col = new DBColumn();
			
			col = new DBColumn();
			col._name = "ZXD_ID";
			col._type = DBTypes.BIGINT;
			col._is_nullable = false;
			// Only ZXD_ID here and WOP_ID below set a column prefix, and both use HIDE.
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = "<H>";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZXD_DZLID";
			col._type = DBTypes.BIGINT;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZXD_DMLID";
			col._type = DBTypes.BIGINT;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZXD_CzyWyslane";
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZXD_Timestamp";
			col._type = DBTypes.TIMESTAMP;
			table.AddColumn(col);
			
			DBIndex index = new DBIndex();
			
			index = new DBIndex();
			index._name = "PK_ZXD_ZslXDml";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "ZXD_ID", false, false);
			table.AddIndex(index);
			
			index = new DBIndex();
			// Unique on the (ZXD_DZLID, ZXD_DMLID) pair, so inserting the same pair twice fails,
			// while each id on its own may repeat.
			index._name = "ZXD_UnikalnyIndexDodatkowy";
			index._is_unique = true;
			index.AddField(1, "ZXD_DZLID", false, false);
			index.AddField(2, "ZXD_DMLID", false, false);
			table.AddIndex(index);
			
			DBCheckConstraint checkConstraint = new DBCheckConstraint();
			
			DBForeignKey pFk = new DBForeignKey();
			
			// Only ZXD_DZLID gets a foreign key; ZXD_DMLID is not tied to another table by this
			// definition.
			pFk = new DBForeignKey();
			pFk._name = "FK_ZXD_DzlXDml_DZL_DokumentyZamowienLinijki";
			pFk._parent_column = "ZXD_DZLID";
			pFk._referenced_object = "DZL_DokumentyZamowienLinijki";
			pFk._referenced_column = "DZL_ID";
			table.AddForeignKey(pFk);
			 return table;
			}
	}

    public class T_ZSP
    { 
		/// <summary>
		/// Describes cleaning entries. Each row has a required date, sent flag and timestamp. It
		/// may also carry a status, resource, extra room, three operator roles with dates, a
		/// description and remarks.
		/// </summary>
		public static DBTable CreateTable() { DBTable table = new DBTable();			table._Name = "ZSP_ZasobySprzatanie";
			
			DBColumn col = new DBColumn();
			
			col = new DBColumn();
			col._name = "ZSP_ID";
			col._type = DBTypes.BIGINT;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZSP_ZSTID";
			col._type = DBTypes.INT;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZSP_ZASID";
			col._type = DBTypes.INT;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZSP_PODID";
			col._type = DBTypes.INT;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZSP_OPRIDPrzypisany";
			col._type = DBTypes.INT;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZSP_Data";
			col._type = DBTypes.SMALLDATETIME;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZSP_Opis";
			col._type = DBTypes.NVARCHAR_1000_;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZSP_OPRIDWykonal";
			col._type = DBTypes.INT;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZSP_DataWykonaniaSprzatania";
			col._type = DBTypes.SMALLDATETIME;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZSP_OPRIDKontrola";
			col._type = DBTypes.INT;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZSP_DataKontroli";
			col._type = DBTypes.SMALLDATETIME;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZSP_Uwagi";
			col._type = DBTypes.NVARCHAR_1000_;
			table.AddColumn(col);
			
			col = new DBColumn();
			// Nullable BIGINT with no foreign key or index in this definition.
			col._name = "ZSP_IDZInternetu";
			col._type = DBTypes.BIGINT;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZSP_CzyWyslane";
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZSP_Timestamp";
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;
			table.AddColumn(col);
			
			DBIndex index = new DBIndex();
			
			index = new DBIndex();
			index._name = "PK_ZSP_ZasobySprzatanie";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "ZSP_ID", false, false);
			table.AddIndex(index);
			
			DBCheckConstraint checkConstraint = new DBCheckConstraint();
			
			DBForeignKey pFk = new DBForeignKey();
			
			// Three keys reference OPR_Operatorzy through different role columns: control,
			// assigned and performed. Their names get suffixes 1 and 2 because constraint names
			// must be unique within the schema.
			pFk = new DBForeignKey();
			pFk._name = "FK_ZSP_ZasobySprzatanie_OPR_Operatorzy";
			pFk._parent_column = "ZSP_OPRIDKontrola";
			pFk._referenced_object = "OPR_Operatorzy";
			pFk._referenced_column = "OPR_ID";
			table.AddForeignKey(pFk);
			
			pFk = new DBForeignKey();
			pFk._name = "FK_ZSP_ZasobySprzatanie_OPR_Operatorzy1";
			pFk._parent_column = "ZSP_OPRIDPrzypisany";
			pFk._referenced_object = "OPR_Operatorzy";
			pFk._referenced_column = "OPR_ID";
			table.AddForeignKey(pFk);
			
			pFk = new DBForeignKey();
			pFk._name = "FK_ZSP_ZasobySprzatanie_OPR_Operatorzy2";
			pFk._parent_column = "ZSP_OPRIDWykonal";
			pFk._referenced_object = "OPR_Operatorzy";
			pFk._referenced_column = "OPR_ID";
			table.AddForeignKey(pFk);
			
			pFk = new DBForeignKey();
			pFk._name = "FK_ZSP_ZasobySprzatanie_POD_PomieszczeniaDodatkowe";
			pFk._parent_column = "ZSP_PODID";
			pFk._referenced_object = "POD_PomieszczeniaDodatkowe";
			pFk._referenced_column = "POD_ID";
			table.AddForeignKey(pFk);
			
			pFk = new DBForeignKey();
			pFk._name = "FK_ZSP_ZasobySprzatanie_ZAS_Zasoby";
			pFk._parent_column = "ZSP_ZASID";
			pFk._referenced_object = "ZAS_Zasoby";
			pFk._referenced_column = "ZAS_ID";
			table.AddForeignKey(pFk);
			
			pFk = new DBForeignKey();
			pFk._name = "FK_ZSP_ZasobySprzatanie_ZST_ZasobyStatusy";
			pFk._parent_column = "ZSP_ZSTID";
			pFk._referenced_object = "ZST_ZasobyStatusy";
			pFk._referenced_column = "ZST_ID";
			table.AddForeignKey(pFk);
			 return table;
			}
	}

    public class T_ZOL
    { 
		/// <summary>
		/// Describes inquiry lines. Each line belongs to a ZON header through ZOL_ZONID, which is
		/// both indexed and foreign-keyed. Each line names an article and a required quantity at
		/// three decimals.
		/// </summary>
		public static DBTable CreateTable() { DBTable table = new DBTable();			table._Name = "ZOL_ZapytaniaOfertoweLinijki";
			
			DBColumn col = new DBColumn();
			
			col = new DBColumn();
			col._name = "ZOL_ID";
			col._type = DBTypes.BIGINT;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZOL_ZONID";
			col._type = DBTypes.BIGINT;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZOL_ARTID";
			col._type = DBTypes.INT;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZOL_IloscPotrzebna";
			col._type = DBTypes.DECIMAL_9_3_;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZOL_JMZ";
			col._type = DBTypes.CHAR_3_;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZOL_Opis";
			col._type = DBTypes.NVARCHAR_200_;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZOL_CzyWyslane";
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZOL_Zawartosc";
			col._type = DBTypes.DECIMAL_9_3_;
			col._is_nullable = false;
			// Defaults are written as SQL expressions with the doubled parentheses SQL Server
			// reports. IsStructEqual compares _default_value as an exact string, so writing (1)
			// instead of ((1)) makes otherwise equal columns differ.
			col._default_value = "((1))";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZOL_JMM";
			col._type = DBTypes.CHAR_3_;
			col._is_nullable = false;
			col._default_value = "('szt')";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZOL_WielkoscOpakowania";
			col._type = DBTypes.DECIMAL_9_3_;
			col._is_nullable = false;
			col._default_value = "((1))";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZOL_CzyBezOkreslaniaOpakowania";
			col._type = DBTypes.BIT;
			col._is_nullable = false;
			col._default_value = "((0))";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZOL_KodKreskowy";
			col._type = DBTypes.NVARCHAR_50_;
			col._is_nullable = false;
			// The N prefix makes this a Unicode literal, matching the NVARCHAR(50) column.
			col._default_value = "(N'----')";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "ZOL_Timestamp";
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;
			table.AddColumn(col);
			
			DBIndex index = new DBIndex();
			
			index = new DBIndex();
			index._name = "IX_ZOL_ZONID";
			index.AddField(1, "ZOL_ZONID", false, false);
			table.AddIndex(index);
			
			index = new DBIndex();
			index._name = "PK_ZOL_ZapytaniaOfertoweLinijki";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "ZOL_ID", false, false);
			table.AddIndex(index);
			
			DBCheckConstraint checkConstraint = new DBCheckConstraint();
			
			DBForeignKey pFk = new DBForeignKey();
			
			pFk = new DBForeignKey();
			pFk._name = "FK_ZOL_ZapytaniaOfertoweLinijki_ZON_ZapytaniaOfertoweNaglowki";
			pFk._parent_column = "ZOL_ZONID";
			pFk._referenced_object = "ZON_ZapytaniaOfertoweNaglowki";
			pFk._referenced_column = "ZON_ID";
			table.AddForeignKey(pFk);
			 return table;
			}
	}

    public class T_WOP
    { 
		/// <summary>
		/// Describes packaging tare for scales. Each row has a number, a name and a mass at three
		/// decimals, and belongs to one WAG_Wagi row through WOP_WAGID.
		/// </summary>
		public static DBTable CreateTable() { DBTable table = new DBTable();			table._Name = "WOP_WagiOpakowania";
			
			DBColumn col = new DBColumn();
			
			col = new DBColumn();
			col._name = "WOP_ID";
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._column_prefix = DBColumnPrefixes.HIDE;
			col._friendly_name = "ID";
			col._description = " Identyfikator opakowania";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "WOP_Nr";
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._friendly_name = "Numer";
			col._description = "Numer porządkowy";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "WOP_Nazwa";
			col._type = DBTypes.NVARCHAR_50_;
			col._is_nullable = false;
			col._friendly_name = "Nazwa";
			col._description = "Nazwa opakowania";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "WOP_WAGID";
			col._type = DBTypes.INT;
			col._is_nullable = false;
			col._friendly_name = "Waga";
			col._description = " Waga do której opakowanie jest przypisanie";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "WOP_Masa";
			col._type = DBTypes.DECIMAL_9_3_;
			col._is_nullable = false;
			col._friendly_name = "Masa";
			col._description = " Masa opakowania";
			table.AddColumn(col);
			
			col = new DBColumn();
			col._name = "WOP_Timestamp";
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;
			table.AddColumn(col);
			
			DBIndex index = new DBIndex();
			
			index = new DBIndex();
			// Indexes WOP_WAGID, the column used by the foreign key below, so a scale's packages
			// can be found without a full scan.
			index._name = "IX_WOP_WAGID";
			index.AddField(1, "WOP_WAGID", false, false);
			table.AddIndex(index);
			
			index = new DBIndex();
			index._name = "PK_WOP_WagiOpakowania";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "WOP_ID", false, false);
			table.AddIndex(index);
			
			DBCheckConstraint checkConstraint = new DBCheckConstraint();
			
			DBForeignKey pFk = new DBForeignKey();
			
			pFk = new DBForeignKey();
			pFk._name = "FK_WOP_WagiOpakowania_WAG_Wagi";
			pFk._parent_column = "WOP_WAGID";
			pFk._referenced_object = "WAG_Wagi";
			pFk._referenced_column = "WAG_ID";
			table.AddForeignKey(pFk);
			 return table;
			}
	}
}
