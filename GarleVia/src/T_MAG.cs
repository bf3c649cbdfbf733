/*
 * Builds the DBTable for MAG_Magazyny and returns it. CreateTable lays down fifteen columns, then
 * a non-unique composite index on MAG_LOKID and MAG_SSPID. It then adds a clustered primary key on
 * MAG_ID and four foreign keys, to CEN_Cenniki, DOR_DokumentyRodzaje, LOK_Lokale and
 * SSP_StanowiskaSprzedazy. MAG_LOKID and MAG_SSPID are both non-null foreign keys, so every
 * warehouse row must name a LOK_Lokale row and an SSP_StanowiskaSprzedazy row.
 * MAG_DORIDPrzyjmowany and MAG_CENIDTransferow carry no non-null flag.
 */
using System.Windows.Forms;


namespace GarleVia
{
    public class T_MAG
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "MAG_Magazyny";

            // Columns

            DBColumn column = new DBColumn();

            t.AddColumn(new DBColumn()
            {
                _name = "MAG_ID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _column_prefix = DBColumnPrefixes.HIDE, 
                _friendly_name = "Indeks", 
                _description = "Identyfikator magazynu"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "MAG_Nr",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _friendly_name = "Numer", 
                _description = "Numer porządkowy magazynu."
            });

            // NCHAR_10_ names a fixed-length type, so shorter symbols are stored padded with
            // trailing spaces. Compare trimmed values.
            t.AddColumn(new DBColumn()
            {
                _name = "MAG_Skrot",
                _type = DBTypes.NCHAR_10_, 
                _is_nullable = false, 
                _friendly_name = "Symbol", 
                _description = "Symbol (skrót nazwy) magazynu."
            });

            t.AddColumn(new DBColumn()
            {
                _name = "MAG_Nazwa",
                _type = DBTypes.NVARCHAR_50_, 
                _is_nullable = false, 
                _friendly_name = "Nazwa", 
                _description = "Nazwa magazynu."
            });

            t.AddColumn(new DBColumn()
            {
                _name = "MAG_LOKID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _friendly_name = "Lokal w jakim magazyn się znajduje", 
                _description = "Przypisany do tego magazynu lokal"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "MAG_SSPID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _friendly_name = "Przypisane stanowisko sprzedaży", 
                _description = "Przypisane do tego magazynu stanowisko sprzedaży dla generowania dokumentów kasowych"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "MAG_Opis",
                _type = DBTypes.NVARCHAR_1000_, 
                _friendly_name = "Opis", 
                _description = "Opis magazynu."
            });

            t.AddColumn(new DBColumn()
            {
                _name = "MAG_CzyZablokowany",
                _type = DBTypes.BIT, 
                _is_nullable = false, 
                _default_value = "((0))", 
                _friendly_name = "Zablokowany", 
                _description = "Czy magazyn został zablokowany dla operacji."
            });

            // MAG_CzyDomyslny defaults to 0. Nothing in this description limits how many
            // warehouses of one lokal hold 1, so the code that writes rows keeps that rule.
            t.AddColumn(new DBColumn()
            {
                _name = "MAG_CzyDomyslny",
                _type = DBTypes.BIT, 
                _is_nullable = false, 
                _default_value = "((0))", 
                _friendly_name = "Czy domyślny magazyn ? ", 
                _description = " Określa magazyn domyślny dla danego lokalu"
            });

            // This is TINYINT because a SQL Server foreign key needs this type to equal DOR_ID's
            // type, which the key below references. Change both together.
            t.AddColumn(new DBColumn()
            {
                _name = "MAG_DORIDPrzyjmowany",
                _type = DBTypes.TINYINT, 
                _friendly_name = "Dokument przekazywany z centrali", 
                _description = "Rodzaj dokumentu magazynowego przekazywanego przez centralę w wyniku realizacji zamówień produkcji"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "MAG_CENIDTransferow",
                _type = DBTypes.INT, 
                _friendly_name = "Cennik transferów", 
                _description = "Cennik w jakim przyjmowane są transfery produktów"
            });

            // MAG_CzyCenaBrutto defaults to 1. It is the only default in this table other than 0.
            t.AddColumn(new DBColumn()
            {
                _name = "MAG_CzyCenaBrutto",
                _type = DBTypes.BIT, 
                _is_nullable = false, 
                _default_value = "((1))", 
                _friendly_name = "Czy cena transferu brutto ?", 
                _description = " jeżeli nie to ceny transferów będą brane przeliczane tak by odjąć VAT"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "MAG_CzyDomyslnyMagazynDystrybucji",
                _type = DBTypes.BIT, 
                _is_nullable = false, 
                _default_value = "((0))", 
                _friendly_name = "Czy magazyn dystrybucji ?"
            });

            // MAG_NumerGrupyMagazynow is non-null with a default of 0, so every warehouse created
            // without a group number shares group 0.
            t.AddColumn(new DBColumn()
            {
                _name = "MAG_NumerGrupyMagazynow",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _default_value = "((0))", 
                _friendly_name = "Numer grupy magazynów"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "MAG_Timestamp",
                _type = DBTypes.TIMESTAMP, 
                _is_nullable = false
            });

            // Indexes
            DBIndex index = new DBIndex();


        // MAG_DOdatkowy is not marked unique, so several warehouses may share one LOKID and SSPID
        // pair. With MAG_LOKID as the leading column, the index also serves lookups by MAG_LOKID
        // alone.
        index = new DBIndex();
        index._name = "MAG_DOdatkowy" ;
            index.AddField(1, "MAG_LOKID", false, false );
            index.AddField(2, "MAG_SSPID", false, false );
            t.AddIndex(index);


        index = new DBIndex();
        index._name = "PK_MAG_Magazyny" ;
        index._is_unique = true;
        index._is_primary_key = true;
        index._is_clustered = true;
        index._is_constraint = true;
            index.AddField(1, "MAG_ID", false, false ) ;
            t.AddIndex(index);
            
            // Check Constraints
            DBCheckConstraint check = new DBCheckConstraint();
            
            

            // Dependent Foreign Keys
        DBForeignKey foreignKey = new DBForeignKey();
// The four foreign keys cover MAG_CENIDTransferow, MAG_DORIDPrzyjmowany, MAG_LOKID and MAG_SSPID.
// Each referenced table, with its ID column, must exist before these keys can be created.
t.AddForeignKey(new DBForeignKey() { 
_name = "FK_MAG_Magazyny_CEN_Cenniki", 
_parent_column = "MAG_CENIDTransferow", 
_referenced_object = "CEN_Cenniki", 
_referenced_column = "CEN_ID"
 });

t.AddForeignKey(new DBForeignKey() { 
_name = "FK_MAG_Magazyny_DOR_DokumentyRodzaje", 
_parent_column = "MAG_DORIDPrzyjmowany", 
_referenced_object = "DOR_DokumentyRodzaje", 
_referenced_column = "DOR_ID"
 });

t.AddForeignKey(new DBForeignKey() { 
_name = "FK_MAG_Magazyny_LOK_Lokale", 
_parent_column = "MAG_LOKID", 
_referenced_object = "LOK_Lokale", 
_referenced_column = "LOK_ID"
 });

t.AddForeignKey(new DBForeignKey() { 
_name = "FK_MAG_Magazyny_SSP_StanowiskaSprzedazy", 
_parent_column = "MAG_SSPID", 
_referenced_object = "SSP_StanowiskaSprzedazy", 
_referenced_column = "SSP_ID"
 });



            return t;
        }
    }
}
