/*
 * Builds in-memory descriptions of database tables and SQL Server views, one class per object,
 * each with a static CreateTable or CreateView factory that returns a newly built DBTable or
 * DBView. Table factories set fields on fresh TortaDor column, index, check and foreign-key
 * objects and hand each to the table's Add methods in turn. View factories store the complete
 * CREATE VIEW text and, for four of the five views, a unique clustered index, which SQL Server
 * accepts only on views created WITH SCHEMABINDING. The factories share no state and can be called
 * in any order, but foreign keys name other tables by string, so those tables must exist in the
 * database before the keys can be created.
 */
using TortaDor;
using System.Windows.Forms;

namespace GarleVia
{
    /// <summary>
    /// Describes AXC_ArtXStp, which pairs an ART_Artykuly row with an STP_StanowiskaProdukcji row;
    /// the unique index IX_Unikalny allows each pair only once.
    /// </summary>
    public class T_AXC
    {
        /// <summary>
        /// Each call builds and returns a new DBTable, so a caller can change the result without
        /// affecting what later calls return.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "AXC_ArtXStp";
            DBColumn c = new DBColumn();
            DBIndex i = new DBIndex();

            // A fresh DBColumn is made for every column so that flags set on one, such as
            // _is_nullable, do not carry into the next; the object created on the declaration line
            // above is replaced before use.
            c = new DBColumn();
            c._name = "AXC_ID";
            c._type = DBTypes.INT;
            c._is_nullable=false;
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "AXC_ARTID";
            c._type = DBTypes.INT;
            c._is_nullable=false;
            t.AddColumn(c);


            c = new DBColumn();
            c._name = "AXC_STPID";
            c._type = DBTypes.INT;
            c._is_nullable=false;
            t.AddColumn(c);


            // Unlike the three INT columns, this TIMESTAMP column leaves _is_nullable at whatever
            // DBColumn sets by default.
            c = new DBColumn();
            c._name = "AXC_Timestamp";
            c._type = DBTypes.TIMESTAMP;
            t.AddColumn(c);

            // Separate single-column indexes cover lookups by STP or by article alone; the
            // composite unique index below leads with AXC_ARTID, so on its own it would mainly
            // serve the article side.
            i = new DBIndex();
            i._name = "IX_AXC_STPID";
            // The leading number gives this field's place within the index; the two booleans are
            // passed as false in every four-argument AddField call in this file.
            i.AddField(1, "AXC_STPID", false, false);
            t.AddIndex(i);

            i = new DBIndex();
            i._name = "IX_AXCARTID";
            i.AddField(1, "AXC_ARTID", false, false);
            t.AddIndex(i);

            // Unique over the pair (AXC_ARTID, AXC_STPID): inserting article 5 with STP 2 a second
            // time fails, while article 5 with STP 3 is accepted.
            i = new DBIndex();
            i._name = "IX_Unikalny";
            i._is_unique = true;
            i.AddField(1, "AXC_ARTID", false, false);
            i.AddField(2, "AXC_STPID", false, false);
            t.AddIndex(i);

            // Primary key on AXC_ID; it sets unique, primary key, clustered and constraint
            // together, the same combination used for every primary key in this file.
            i = new DBIndex();
            i._name = "PK_AXC_ArtXStp";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered=true;
            i._is_constraint=true;
            i.AddField(1, "AXC_ID", false, false);
            t.AddIndex(i);

            DBCheckConstraint ck = new DBCheckConstraint();



            DBForeignKey f=new DBForeignKey();
            
            // Foreign keys name the referenced table and column by string, so
            // STP_StanowiskaProdukcji.STP_ID and ART_Artykuly.ART_ID must exist, with matching
            // types, before these keys can be created.
            f = new DBForeignKey();
            f._name = "FK_AXC_ArtXStp_STP_StanowiskaProdukcji";
            f._parent_column = "AXC_STPID";
            f._referenced_object = "STP_StanowiskaProdukcji";
            f._referenced_column = "STP_ID";
            t.AddForeignKey(f);

            f = new DBForeignKey();
            f._name = "FK_CD_AXC_ArtXStp_ART_Artykuly";
            f._parent_column = "AXC_ARTID";
            f._referenced_object = "ART_Artykuly";
            f._referenced_column = "ART_ID";
            t.AddForeignKey(f);


            return t;
        }
    }

    /// <summary>
    /// Describes ARN_ArtykulyNazwy, which holds language-specific text variants of an article,
    /// keyed by article and language as the unique constraint below shows.
    /// </summary>
    public class T_ARN
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "ARN_ArtykulyNazwy";
            DBColumn c = new DBColumn();
            DBIndex i = new DBIndex();

            // ARN columns also carry _friendly_name and _description strings, and the ID is given
            // the HIDE column prefix; these are set only as metadata on the DBColumn objects.
            c = new DBColumn();
            c._name = "ARN_ID";
            c._type = DBTypes.INT;
            c._is_nullable=false;
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = " Indeks";
            c._description = " Klucz główny w tabeli nazw artykułów.";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ARN_ARTID";
            c._type = DBTypes.INT;
            c._is_nullable=false;
            c._friendly_name = "Artykuł";
            c._description = " Identyfikator artykułu, dla którego definiowane są nazwy.";
            t.AddColumn(c);


            c = new DBColumn();
            // TINYINT language ID; SQL Server requires it to match the type of JEZ_Jezyki.JEZ_ID
            // for the foreign key below to be created.
            c._name = "ARN_JEZID";
            c._type = DBTypes.TINYINT;
            c._is_nullable=false;
            c._friendly_name = "Język";
            c._description = " Identyfikator języka, dla którego definiowane są nazwy.";
            t.AddColumn(c);


            // The four NVARCHAR(50) name columns and the NVARCHAR(500) description leave
            // _is_nullable unset, unlike the ID columns and ARN_Timestamp.
            c = new DBColumn();
            c._name = "ARN_NazwaArtykulu";
            c._type = DBTypes.NVARCHAR_50_;
            c._friendly_name = "Nazwa podstawowa";
            c._description = " Podstawowa nazwa artykułu w definiowanym języku.";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ARN_NazwaNaDrukarceZamowien";
            c._type = DBTypes.NVARCHAR_50_;
            c._friendly_name = "Nazwa na zamówieniu";
            c._description = " Nazwa artykułu drukowana na drukarce zamówień w definiowanym języku.";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ARN_NazwaNaDF";
            c._type = DBTypes.NVARCHAR_50_;
            c._friendly_name = "Nazwa fiskalna";
            c._description = " Nazwa artykułu drukowana na urządzeniu fiskalnym w definiowanym języku.";
            t.AddColumn(c);


            c = new DBColumn();
            c._name = "ARN_NazwaNaFV";
            c._type = DBTypes.NVARCHAR_50_;
            c._friendly_name = "Nazwa na fakturze";
            c._description = " Nazwa artykułu drukowana na fakturze VAT w definiowanym języku.";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ARN_OpisDlaKlienta";
            c._type = DBTypes.NVARCHAR_500_;
            c._friendly_name = "Opis dla klienta";
            c._description = "Krótki opis potrawy przeznaczony dla klienta";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ARN_Timestamp";
            c._type = DBTypes.TIMESTAMP;
            c._is_nullable = false;
            t.AddColumn(c);

            

            // Unique constraint on (ARN_ARTID, ARN_JEZID) allows at most one row per article and
            // language: a second row for article 10 in language 2 is rejected, while article 10 in
            // language 3 is accepted.
            i = new DBIndex();
            i._name = "IX_ARN_ArtukulyNazwy";
            i._is_unique = true;
            i._is_constraint = true;
            i.AddField(1, "ARN_ARTID", false, false);
            i.AddField(2, "ARN_JEZID", false, false);
            t.AddIndex(i);

            i = new DBIndex();
            i._name = "PK_ARN_ArtukulyNazwy";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered=true;
            i._is_constraint=true;
            i.AddField(1, "ARN_ID", false, false);
            t.AddIndex(i);

            // The check rejects any ARN_ID of 0 or below, so ARN_ID 1 passes and ARN_ID 0 fails;
            // the text uses the parenthesised form SQL Server uses when it stores check
            // definitions.
            DBCheckConstraint ck = new DBCheckConstraint();
            ck = new DBCheckConstraint();
            ck._name = "CK_ARN_IDWiekszeOdZera";
            ck._text = "([ARN_ID]>(0))";
            t.AddCheckConstraint(ck);


            DBForeignKey f=new DBForeignKey();
            f = new DBForeignKey();
            f._name = "FK_ARN_ArtukulyNazwy_JEZ_Jezyki";
            f._parent_column = "ARN_JEZID";
            f._referenced_object = "JEZ_Jezyki";
            f._referenced_column = "JEZ_ID";
            t.AddForeignKey(f);

            f = new DBForeignKey();
            // Together with the language key above, a name row can be inserted only once both its
            // article and its language already exist.
            f._name = "FK_CD_ARN_ArtukulyNazwy_ART_Artykuly";
            f._parent_column = "ARN_ARTID";
            f._referenced_object = "ART_Artykuly";
            f._referenced_column = "ART_ID";
            t.AddForeignKey(f);


            return t;
        }
    }

    /// <summary>
    /// Describes an indexed view exposing only the TZR_TypyZamknieciaRachunku rows whose
    /// TZR_CzyZablokowany is 0, with a subset of their columns.
    /// </summary>
    public class VTZR_TypyZamknieciaRachunkuAktywne
    {
        public static DBView CreateView()
        {
            DBView v = new DBView();
            v._Name = "VTZR_TypyZamknieciaRachunkuAktywne";
            // SQL Server allows a clustered index on a view only if it was created WITH
            // SCHEMABINDING and names tables with two-part dbo. names; schema binding also blocks
            // changes to the referenced columns while the view exists.
            v._Text = @"
CREATE VIEW [dbo].[VTZR_TypyZamknieciaRachunkuAktywne]
WITH SCHEMABINDING 
AS
SELECT        TZR_ID, TZR_Skrot, TZR_Nazwa, TZR_CzyParagon, TZR_CzyRachunek, TZR_CzyFaktura, TZR_CzyZastrzezony
FROM            dbo.TZR_TypyZamknieciaRachunku
WHERE        (TZR_CzyZablokowany = 0)

";

            DBIndex i = new DBIndex();

            // The unique clustered index on TZR_ID materialises the view; creating it fails if
            // TZR_ID repeats among the unblocked rows, and blocked rows are simply absent from it.
            i = new DBIndex();
            i._name = "IX_VTZRM_MAIN";
            i._is_unique = true;
            i._is_clustered = true;
            // The view form of AddField takes only a column name and a flag, with no position
            // number.
            i.AddField("TZR_ID", false);
            v.AddIndex(i);

            return v;
        }
    }

    /// <summary>
    /// Describes an indexed view that counts, for each TKL_TKNID, the TKL_TurnusyKolonijneLinijki
    /// rows whose TKL_DataAnulacji is NULL.
    /// </summary>
    public class VTKL_IloscTKL
    {
        public static DBView CreateView()
        {
            DBView v = new DBView();
            v._Name = "VTKL_IloscTKL";
            // SQL Server requires COUNT_BIG(*) rather than COUNT(*) in an indexed view with GROUP
            // BY. Example: a TKNID with three lines, two of them with TKL_DataAnulacji set, yields
            // Ilosc 1; a TKNID whose lines are all cancelled yields no row, not a row with 0.
            v._Text = @"




CREATE VIEW [dbo].[VTKL_IloscTKL]
WITH SCHEMABINDING
AS
SELECT        TKL_TKNID AS TKN_id, COUNT_BIG(*) AS Ilosc
FROM            dbo.TKL_TurnusyKolonijneLinijki
WHERE        (TKL_DataAnulacji IS NULL)
GROUP BY TKL_TKNID
";

            DBIndex i = new DBIndex();

            // The key uses the alias TKN_id under which the grouped column is exposed; GROUP BY
            // makes it unique per row, so the unique index can be built.
            i = new DBIndex();
            i._name = "IX_VTKL_TKNID";
            i._is_unique = true;
            i._is_clustered = true;
            i.AddField("TKN_id", false);
            v.AddIndex(i);

            return v;
        }


    }

    /// <summary>
    /// Describes an indexed view joining each SNK_SpisyZNaturyKategorie row to its
    /// SNN_SpisyZNaturyNaglowki header and exposing SNK_KATID, SNN_MAGID and SNN_DataSpisu.
    /// </summary>
    public class VSNN_KontrolaUnikalnosciSpisuZNatury
    {
        public static DBView CreateView()
        {
            DBView v = new DBView();
            v._Name = "VSNN_KontrolaUnikalnosciSpisuZNatury";
            v._Text = @"
CREATE VIEW [dbo].[VSNN_KontrolaUnikalnosciSpisuZNatury]
WITH SCHEMABINDING
AS
SELECT        dbo.SNK_SpisyZNaturyKategorie.SNK_KATID, dbo.SNN_SpisyZNaturyNaglowki.SNN_MAGID, dbo.SNN_SpisyZNaturyNaglowki.SNN_DataSpisu
FROM            dbo.SNK_SpisyZNaturyKategorie INNER JOIN
                         dbo.SNN_SpisyZNaturyNaglowki ON dbo.SNN_SpisyZNaturyNaglowki.SNN_ID = dbo.SNK_SpisyZNaturyKategorie.SNK_SNNID

";

            DBIndex i = new DBIndex();

            // The view's rule lives in this unique clustered index over all three columns: SQL
            // Server rejects any change to either base table that would give two joined rows the
            // same KATID, MAGID and date, so the same KATID under two headers with equal MAGID and
            // date fails, while a different date is accepted.
            i = new DBIndex();
            i._name = "IX_VSNN_Main";
            i._is_unique = true;
            i._is_clustered = true;
            i.AddField("SNK_KATID", false);
            i.AddField("SNN_MAGID", false);
            i.AddField("SNN_DataSpisu", false);


            v.AddIndex(i);

            return v;
        }
    }

    /// <summary>
    /// Describes a plain view that flattens JSL_JadlospisySzablonyLinijki rows with their JSN
    /// header, operator, POS, ART, ZDI and optional REN rows.
    /// </summary>
    public class VJSN_WidokJadlospisySzablony
    {
        public static DBView CreateView()
        {
            DBView v = new DBView();
            v._Name = "VJSN_WidokJadlospisySzablony";
            // Neither SCHEMABINDING nor an index is given, so this view is not materialised.
            // REN_RecepturyNaglowki is the only LEFT OUTER JOIN: a line with no recipe still
            // appears, with REN_Nazwa '' and JSL_RENID 0 through ISNULL, while a line lacking its
            // header, operator, POS, article or ZDI row is dropped by the INNER joins.
            v._Text = @"CREATE VIEW dbo.VJSN_WidokJadlospisySzablony
AS
SELECT     dbo.JSN_JadlospisySzablonyNaglowki.JSN_ID, dbo.JSN_JadlospisySzablonyNaglowki.JSN_Nazwa, dbo.JSN_JadlospisySzablonyNaglowki.JSN_Opis, 
                      dbo.JSN_JadlospisySzablonyNaglowki.JSN_OPRID, dbo.JSN_JadlospisySzablonyNaglowki.JSN_DataModyfikacji, 
                      dbo.JSN_JadlospisySzablonyNaglowki.JSN_CzyZablokowany, dbo.JSN_JadlospisySzablonyNaglowki.JSN_IloscDni, dbo.POS_Posilki.POS_Nazwa, 
                      dbo.POS_Posilki.POS_Skrot, dbo.POS_Posilki.POS_Nr, dbo.ART_Artykuly.ART_Nr, dbo.ART_Artykuly.ART_Nazwa, ISNULL(dbo.REN_RecepturyNaglowki.REN_Nazwa, 
                      '') AS REN_Nazwa, dbo.JSL_JadlospisySzablonyLinijki.JSL_ID, dbo.JSL_JadlospisySzablonyLinijki.JSL_Dzien, dbo.JSL_JadlospisySzablonyLinijki.JSL_ZDIID, 
                      dbo.JSL_JadlospisySzablonyLinijki.JSL_POSID, dbo.JSL_JadlospisySzablonyLinijki.JSL_ARTID, ISNULL(dbo.JSL_JadlospisySzablonyLinijki.JSL_RENID, 0) 
                      AS JSL_RENID, dbo.JSL_JadlospisySzablonyLinijki.JSL_NrPozycji, dbo.JSL_JadlospisySzablonyLinijki.JSL_Wariant, dbo.JSL_JadlospisySzablonyLinijki.JSL_ILosc, 
                      dbo.JSL_JadlospisySzablonyLinijki.JSL_Zawartosc, dbo.ZDI_ZywienieDiety.ZDI_ID, dbo.ZDI_ZywienieDiety.ZDI_Nazwa, dbo.OPR_Operatorzy.OPR_Imie, 
                      dbo.OPR_Operatorzy.OPR_Nazwisko
FROM         dbo.JSL_JadlospisySzablonyLinijki INNER JOIN
                      dbo.JSN_JadlospisySzablonyNaglowki ON dbo.JSL_JadlospisySzablonyLinijki.JSL_JSNID = dbo.JSN_JadlospisySzablonyNaglowki.JSN_ID INNER JOIN
                      dbo.OPR_Operatorzy ON dbo.JSN_JadlospisySzablonyNaglowki.JSN_OPRID = dbo.OPR_Operatorzy.OPR_ID INNER JOIN
                      dbo.POS_Posilki ON dbo.JSL_JadlospisySzablonyLinijki.JSL_POSID = dbo.POS_Posilki.POS_ID INNER JOIN
                      dbo.ART_Artykuly ON dbo.JSL_JadlospisySzablonyLinijki.JSL_ARTID = dbo.ART_Artykuly.ART_ID LEFT OUTER JOIN
                      dbo.REN_RecepturyNaglowki ON dbo.JSL_JadlospisySzablonyLinijki.JSL_RENID = dbo.REN_RecepturyNaglowki.REN_ID INNER JOIN
                      dbo.ZDI_ZywienieDiety ON dbo.JSL_JadlospisySzablonyLinijki.JSL_ZDIID = dbo.ZDI_ZywienieDiety.ZDI_ID
";

            DBIndex i = new DBIndex();


            return v;
        }
    }

    /// <summary>
    /// Describes an indexed view listing articles with ART_CzyUsuniety = 0, joined to their content
    /// unit and to categories whose KAT_KGRID is 1, with several derived flags.
    /// </summary>
    public class VART_ArtykulyWszystkie
    {
        public static DBView CreateView()
        {
            DBView v = new DBView();
            v._Name = "VART_ArtykulyWszystkie";
            // Flags come from CASE cast to BIT: VART_CzyDoProdukcji is 1 only for
            // ART_CzyMaRecepture 1 with ART_CzyPodlegaRozbiorowi 0, so 1 and 1 give 0; the stock
            // and sale flags likewise need the positive flag 1 and its blocked flag 0. ISNULL
            // gives 0 for a missing WAGID or producer and 3 for a missing sale precision. Because
            // every join is INNER, an article with no unit or no KGRID 1 category is absent, and
            // one linked to two such categories appears twice.
            v._Text = @"CREATE VIEW dbo.VART_ArtykulyWszystkie
WITH SCHEMABINDING 
AS
SELECT        dbo.ART_Artykuly.ART_ID AS VART_ARTID, dbo.ART_Artykuly.ART_Nazwa AS VART_Nazwa, dbo.JEM_JednostkiMiary.JEM_Nazwa AS VART_JMZ, dbo.ART_Artykuly.ART_Nr AS VART_Nr, 
                         dbo.ART_Artykuly.ART_CzyPodlegaRozbiorowi AS VART_CzyPodlegaRozbiorowi, dbo.ART_Artykuly.ART_VATNr AS VART_VATNr, dbo.ART_Artykuly.ART_JEMIDZawartosci AS VART_JMZID, 
                         dbo.ART_Artykuly.ART_MarzaProcent AS VART_MarzaProcent, dbo.ART_Artykuly.ART_MarzaKwota AS VART_MarzaKwota, dbo.ART_Artykuly.ART_CzyProduktDotowany AS VART_CzyProduktDotowany, 
                         dbo.ART_Artykuly.ART_ZaokraglenieDlaAsygnat AS VART_ZaokraglenieDlaAsygnat, dbo.ART_Artykuly.ART_KRMID AS VART_KRMID, dbo.ART_Artykuly.ART_CenaKatalogowa AS VART_CenaKatalogowa, 
                         dbo.KAT_Kategorie.KAT_Nazwa AS VART_NazwaKategorii, CONVERT(BIT, CASE WHEN ART_CZyMArecepture = 1 AND ART_CzyPodlegarozbiorowi = 0 THEN 1 ELSE 0 END) AS VART_CzyDoProdukcji, CONVERT(BIT, 
                         CASE WHEN ART_CzyMagazynowany = 1 AND ART_CZYZABLOKOWANYMAGAZYNOWO = 0 THEN 1 ELSE 0 END) AS VART_CzyMagazynowany, CONVERT(BIT, CASE WHEN ART_CzyZablokowanySprzedazowo = 0 AND 
                         ART_CZYSprzedawany = 1 THEN 1 ELSE 0 END) AS VART_CzySprzedawany, dbo.ART_Artykuly.ART_JEMIDSprzedazy AS VART_JEMIDSprzedazy, dbo.ART_Artykuly.ART_Skrot AS VART_Skrot, STR(dbo.KAT_Kategorie.KAT_ID) 
                         AS VART_KodyKategorii, dbo.ART_Artykuly.ART_CiezarWlasciwy AS VART_CiezarWlasciwy, dbo.KAT_Kategorie.KAT_Skrot AS VART_KATSkrot, 
                         dbo.ART_Artykuly.ART_CzyZablokowanySprzedazowo AS VART_CzyZablokowanySprzedazowo, dbo.ART_Artykuly.ART_CzyZablokowanyMagazynowo AS VART_CzyZablokowanyMagazynowo, 
                         dbo.KAT_Kategorie.KAT_ID AS VART_KATID, dbo.ART_Artykuly.ART_CzyMaRecepture AS VART_CzyMaRecepture, ISNULL(dbo.ART_Artykuly.ART_WAGID, 0) AS VART_WAGID, dbo.ART_Artykuly.ART_PKWiU AS VART_PKWiU, 
                         dbo.ART_Artykuly.ART_ARRID AS VART_ARRID, dbo.ART_Artykuly.ART_VATNrZakupu AS VART_VATNrZakupu, ISNULL(dbo.ART_Artykuly.ART_KONIDProducenta, 0) AS ART_KONIDProducenta, 
                         dbo.KAT_Kategorie.KAT_CzyCechaP, dbo.KAT_Kategorie.KAT_CzyCechaR, dbo.KAT_Kategorie.KAT_CzyCechaK, dbo.ART_Artykuly.ART_PunktyMinus, dbo.ART_Artykuly.ART_ATCID AS VART_ATCID, 
                         ISNULL(dbo.ART_Artykuly.ART_PrecyzjaSprzedazy, 3) AS VART_PrecyzjaSprzedazy, dbo.KAT_Kategorie.KAT_Nr, dbo.ART_Artykuly.ART_OgraniczenieSprzedazy
FROM            dbo.ART_Artykuly INNER JOIN
                         dbo.JEM_JednostkiMiary ON dbo.ART_Artykuly.ART_JEMIDZawartosci = dbo.JEM_JednostkiMiary.JEM_ID INNER JOIN
                         dbo.AXK_ArtXKat ON dbo.ART_Artykuly.ART_ID = dbo.AXK_ArtXKat.AXK_ARTID INNER JOIN
                         dbo.KAT_Kategorie ON dbo.AXK_ArtXKat.AXK_KATID = dbo.KAT_Kategorie.KAT_ID AND dbo.KAT_Kategorie.KAT_KGRID = 1
WHERE        (dbo.ART_Artykuly.ART_CzyUsuniety = 0)
";

            DBIndex i = new DBIndex();

            // The unique clustered key spans article, category, KRMID and WAGID, so an article
            // listed under several categories still has distinct keys; building the index fails if
            // two rows share all four values, and a null WAGID is keyed as 0 through ISNULL.
            i = new DBIndex();
            i._name = "VART_AWIndexMain";
            i._is_unique = true;
            i._is_clustered = true;
            i.AddField("VART_ARTID", false);
            i.AddField("VART_KATID", false);
            i.AddField("VART_KRMID", false);
            i.AddField("VART_WAGID", false);

            v.AddIndex(i);

            return v;
        }

    }



    /// <summary>
    /// Describes ZIL_ZmianyIlosciLudzi, rows tied to a PXD_PosXDsn entry that record a decimal
    /// amount, an integer count, a time and a sent flag, keyed by a BIGINT ID.
    /// </summary>
    public class T_ZIL
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "ZIL_ZmianyIlosciLudzi";
            DBColumn c = new DBColumn();
            DBIndex i = new DBIndex();

            c = new DBColumn();
            c._name = "ZIL_ID";
            // BIGINT lets ZIL_ID grow past the INT limit of 2147483647.
            c._type = DBTypes.BIGINT;
            c._is_nullable=false;
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ZIL_PXDID";
            c._type = DBTypes.INT;
            c._is_nullable=false;
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ZIL_IloscOsobNaPosilek";
            // DECIMAL(9,3) holds 6 digits before the point and 3 after, so 123456.789 fits while
            // 1000000 overflows.
            c._type = DBTypes.DECIMAL_9_3_;
            c._is_nullable=false;
            t.AddColumn(c);


            c = new DBColumn();
            c._name = "ZIL_IloscPolowek";
            c._type = DBTypes.INT;
            c._is_nullable=false;
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ZIL_Czas";
            // SMALLDATETIME stores time to the minute, so seconds are rounded away on insert.
            c._type = DBTypes.SMALLDATETIME;
            c._is_nullable=false;
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ZIL_CzyWyslane";
            c._type = DBTypes.BIT;
            c._is_nullable=false;
            t.AddColumn(c);


            c = new DBColumn();
            c._name = "ZIL_Timestamp";
            c._type = DBTypes.TIMESTAMP;
            c._is_nullable=false;
            t.AddColumn(c);

            // Non-unique index on ZIL_PXDID serves finding every row for one PXD entry; many rows
            // per PXDID are allowed.
            i = new DBIndex();
            i._name = "IX_ZIL_PXDID";
            i.AddField(1, "ZIL_PXDID", false, false);
            t.AddIndex(i);

            i = new DBIndex();
            i._name = "PK_ZIL_ZmianyIlosciLudzi";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered=true;
            i._is_constraint=true;
            i.AddField(1, "ZIL_ID", false, false);
            t.AddIndex(i);

            DBCheckConstraint ck = new DBCheckConstraint();



            DBForeignKey f=new DBForeignKey();
            
            f = new DBForeignKey();
            f._name = "FK_ZIL_ZmianyIlosciLudzi_PXD_PosXDsn";
            f._parent_column = "ZIL_PXDID";
            f._referenced_object = "PXD_PosXDsn";
            f._referenced_column = "PXD_ID";
            t.AddForeignKey(f);

            return t;
        }
    }

    /// <summary>
    /// Describes ZAD_Zadania: named entries with a frequency code, day lists, an hour, parameters
    /// and conditions, each linked to a ZAR_ZadaniaRodzaje kind and to an operator.
    /// </summary>
    public class T_ZAD
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "ZAD_Zadania";
            DBColumn c = new DBColumn();
            DBIndex i = new DBIndex();

            c = new DBColumn();
            c._name = "ZAD_ID";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ZAD_Nazwa";
            c._type = DBTypes.NVARCHAR_50_;
            c._is_nullable = false;
            t.AddColumn(c);

            // TINYINT holds only values 0 through 255.
            c = new DBColumn();
            c._name = "ZAD_Czestotliwosc";
            c._type = DBTypes.TINYINT;
            c._is_nullable = false;
            t.AddColumn(c);

            // The four VARCHAR(MAX) columns, ZAD_Godzina and ZAD_OPRID leave _is_nullable unset,
            // unlike ZAD_ID, ZAD_Nazwa, ZAD_Czestotliwosc and ZAD_ZARID.
            c = new DBColumn();
            c._name = "ZAD_DniMiesiaca";
            c._type = DBTypes.VARCHAR_MAX_;
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ZAD_DniTygodnia";
            c._type = DBTypes.VARCHAR_MAX_;
            t.AddColumn(c);

            // SMALLINT must match the type of ZAR_ZadaniaRodzaje.ZAR_ID for the foreign key below
            // to be created.
            c = new DBColumn();
            c._name = "ZAD_ZARID";
            c._type = DBTypes.SMALLINT;
            c._is_nullable = false;
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ZAD_Godzina";
            c._type = DBTypes.TINYINT;
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ZAD_Parametry";
            c._type = DBTypes.VARCHAR_MAX_;
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ZAD_WarunkiWykonania";
            c._type = DBTypes.VARCHAR_MAX_;
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ZAD_OPRID";
            c._type = DBTypes.INT;
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "ZAD_Timestamp";
            c._type = DBTypes.TIMESTAMP;
            t.AddColumn(c);

            // The clustered primary key on ZAD_ID is the only index, so lookups by ZARID or OPRID
            // have no index of their own here.
            i = new DBIndex();
            i._name = "PK_ZAD_Zadania";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;
            i.AddField(1, "ZAD_ID", false, false);
            t.AddIndex(i);

            DBCheckConstraint ck = new DBCheckConstraint();

            DBForeignKey f = new DBForeignKey();

            // Each task row can reference only an existing OPR_Operatorzy row through ZAD_OPRID
            // and an existing ZAR_ZadaniaRodzaje row through ZAD_ZARID.
            f = new DBForeignKey();
            f._name = "FK_ZAD_Zadania_OPR_Operatorzy";
            f._parent_column = "ZAD_OPRID";
            f._referenced_object = "OPR_Operatorzy";
            f._referenced_column = "OPR_ID";
            t.AddForeignKey(f);

            f = new DBForeignKey();
            f._name = "FK_ZAD_Zadania_ZAR_ZadaniaRodzaje";
            f._parent_column = "ZAD_ZARID";
            f._referenced_object = "ZAR_ZadaniaRodzaje";
            f._referenced_column = "ZAR_ID";
            t.AddForeignKey(f);

            return t;
        }
    }

    /// <summary>
    /// Describes UDM_UslugiDodatkoweMiedzynarodoweOpisy, name and description rows per language for
    /// UDH_UslugiDodatkoweHotel entries.
    /// </summary>
    public class T_UDM
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "UDM_UslugiDodatkoweMiedzynarodoweOpisy";
            DBColumn c = new DBColumn();
            DBIndex i = new DBIndex();

            c = new DBColumn();
            c._name = "UDM_ID";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            // As with ARN_ID, the ID is given the HIDE prefix and a friendly name; UDM_UDHID and
            // UDM_Timestamp are the columns left without one.
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = "ID";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "UDM_UDHID";
            c._type = DBTypes.INT;
            c._is_nullable=false;
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "UDM_JEZID";
            c._type = DBTypes.TINYINT;
            c._is_nullable=false;
            c._friendly_name = "Język";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "UDM_Nazwa";
            c._type = DBTypes.NVARCHAR_50_;
            c._is_nullable = false;
            c._friendly_name = "Nazwa";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "UDM_Opis";
            // Non-nullable NVARCHAR(1000), so every row must supply a description, even if only an
            // empty string.
            c._type = DBTypes.NVARCHAR_1000_;
            c._is_nullable = false;
            c._friendly_name = "Opis";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "UDM_Timestamp";
            c._type = DBTypes.TIMESTAMP;
            c._is_nullable = false;
            t.AddColumn(c);

            // The primary key is the only index, so the pair (UDM_UDHID, UDM_JEZID) carries no
            // uniqueness rule of its own here.
            i = new DBIndex();
            i._name = "PK_UDM_UslugiDodatkoweMiedzynarodoweOpisy";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;
            i.AddField(1, "UDM_ID", false, false);
            t.AddIndex(i);

            DBCheckConstraint ck = new DBCheckConstraint();

            DBForeignKey f = new DBForeignKey();

            // UDM_JEZID is TINYINT like ARN_JEZID, matching the same JEZ_Jezyki.JEZ_ID column that
            // both keys reference.
            f = new DBForeignKey();
            f._name = "FK_UDM_UslugiDodatkoweMiedzynarodoweOpisy_JEZ_Jezyki";
            f._parent_column = "UDM_JEZID";
            f._referenced_object = "JEZ_Jezyki";
            f._referenced_column = "JEZ_ID";
            t.AddForeignKey(f);

            f = new DBForeignKey();
            f._name = "FK_UDM_UslugiDodatkoweMiedzynarodoweOpisy_UDH_UslugiDodatkoweHotel";
            f._parent_column = "UDM_UDHID";
            f._referenced_object = "UDH_UslugiDodatkoweHotel";
            f._referenced_column = "UDH_ID";
            t.AddForeignKey(f);

            return t;
        }
    }

    /// <summary>
    /// Describes TOH_TypyObciazenHotelowych, a two-column table of ID and name whose only index is
    /// the primary key, with no checks or foreign keys.
    /// </summary>
    public class T_TOH
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "TOH_TypyObciazenHotelowych";
            DBColumn c = new DBColumn();
            DBIndex i = new DBIndex();

            // A TINYINT key allows at most 256 distinct IDs, 0 through 255.
            c = new DBColumn();
            c._name = "TOH_ID";
            c._type = DBTypes.TINYINT;
            c._is_nullable = false;
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "TOH_Nazwa";
            c._type = DBTypes.NVARCHAR_50_;
            c._is_nullable = false;
            t.AddColumn(c);

            i = new DBIndex();
            i._name = "PK_TOH_TypyObciazenHotelowych";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;
            i.AddField(1, "TOH_ID", false, false);
            t.AddIndex(i);

            DBCheckConstraint ck = new DBCheckConstraint();
            DBForeignKey f = new DBForeignKey();

            return t;
        }
    }

    /// <summary>
    /// Describes SZT_SzufladyTypy, types with a symbol, a name and BIT flags for how each type is
    /// connected; all seven columns are non-nullable.
    /// </summary>
    public class T_SZT
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "SZT_SzufladyTypy";
            DBColumn c = new DBColumn();
            DBIndex i = new DBIndex();

            c = new DBColumn();
            c._name = "SZT_ID";
            c._type = DBTypes.TINYINT;
            c._is_nullable = false;
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = "ID";
            c._description = " Identyfikator typu szuflady";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SZT_Skrot";
            // NCHAR(10) is fixed length, so a shorter symbol is padded with spaces to 10
            // characters when stored.
            c._type = DBTypes.NCHAR_10_;
            c._is_nullable = false;
            c._friendly_name = "Symbol";
            c._description = "Symbol typu szuflady";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SZT_Nazwa";
            c._type = DBTypes.NVARCHAR_50_;
            c._is_nullable = false;
            c._friendly_name = "Nazwa";
            c._description = "Nazwa typu szuflady";
            t.AddColumn(c);

            // The four connection flags are independent BIT columns with no check among them, so a
            // row may set several of them or none.
            c = new DBColumn();
            c._name = "SZT_CzyCOM";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._friendly_name = "RS232";
            c._description = " Czy ten rodzaj szuflady podłączony jest do portu RS232/COM komputera";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SZT_CzyUSB";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._friendly_name = "USB";
            c._description = " Czy ten rodzaj szuflady podłączony jest do portu USB komputera";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SZT_CzyDrukarka";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._friendly_name = "Drukarka";
            c._description = " Czy ten rodzaj szuflady podłączony jest do drukarki komputera";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SZT_CzyDF";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._friendly_name = "DF";
            c._description = " Czy ten rodzaj szuflady podłączony jest do drukarki fiskalnej komputera";
            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SZT_CzyZewnetrzna";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            // "((0))" is the doubly parenthesised form SQL Server reports for a default of 0; an
            // insert that omits this non-nullable column stores 0 rather than failing, and it is
            // the only column in this file given a default.
            c._default_value = "((0))";

            c._friendly_name = "Zewnętrzny driver";
            c._description = " Czy ten rodzaj szuflady jest obsługiwany przez zewnętrzny program ";
            t.AddColumn(c);

            i = new DBIndex();
            i._name = "PK_SZT_SzufladyTypy";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;
            i.AddField(1, "SZT_ID", false, false);
            t.AddIndex(i);

            DBCheckConstraint ck = new DBCheckConstraint();
            DBForeignKey f = new DBForeignKey();

            return t;
        }
    }



    
}
