/*
 * Builds and returns a new DBTable for FPL_FormyPlatnosci: twenty-one columns with friendly names
 * and, for most, Polish descriptions. It adds one lookup index, three unique indexes that keep the
 * symbol, number and name distinct, and a clustered primary key on FPL_ID. Two check constraints
 * reject blank text and IDs or numbers below 1. Five foreign keys tie the reference columns to
 * their tables by name.
 */
namespace GarleVia
{
    public class T_FPL
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "FPL_FormyPlatnosci";


            // FPL_ID is TINYINT, and the check constraint below requires it to exceed zero. Within
            // SQL Server's tinyint range of 0 to 255, the valid IDs therefore run from 1 to 255.
            // FPL_Nr follows the same range.
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "FPL_ID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = " Indeks";
            column._description = " Identyfikator formy płatności";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_Nr";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._friendly_name = "Numer";
            column._description = "Numer porządkowy formy płatności";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_Skrot";
            column._type = DBTypes.NCHAR_10_;
            column._is_nullable = false;
            column._friendly_name = "Symbol";
            column._description = "Symbol/skrót nazwy formy płatności.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            column._description = " Pełna nazwa formy płatności.";
            table.AddColumn(column);
            // FPL_FPTID is non-nullable, so every row must point at an existing
            // FPT_FormyPlatnosciTypy row through the foreign key below. FPL_FRBID and FPL_TZRID do
            // not set _is_nullable to false.
            column = new DBColumn();
            column._name = "FPL_FPTID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._friendly_name = "Typ";
            column._description = "Typ formy płatności.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_FRBID";
            column._type = DBTypes.INT;
            column._friendly_name = "Rabat";
            column._description = " Identyfikator rabatu związanego z formą płatności.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_TZRID";
            column._type = DBTypes.TINYINT;
            column._friendly_name = "Typ zamknięcia rachunku";
            column._description = " Wskazanie na typ zamknięcia rachunku, czyli rodzaj dokumentów kończących rachunek. ";
            table.AddColumn(column);
            // This column is a non-nullable TINYINT with no default. Each insert must supply a day
            // count, and as a tinyint it fits 0 to 255.
            column = new DBColumn();
            column._name = "FPL_TerminPlatnosciDni";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._friendly_name = "Termin płatności";
            column._description = " Domyślny termin płatności - ilość dni dla form kredytowych.";
            table.AddColumn(column);
            // The BIT flags FPL_CzyZablokowana, FPL_CzyWymagaPodaniaNominalow,
            // FPL_CzyWymagaPodaniaNumeru, FPL_CzyZastrzezona, FPL_CzyOpisujeStraty and
            // FPL_CzyPytacOKwoteWPos are all non-nullable with default 0. An insert that names
            // none of them leaves each at 0.
            column = new DBColumn();
            column._name = "FPL_CzyZablokowana";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Zablokowana";
            column._description = " Flaga określająca zablokowanie formy platnosci w użyciu.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_Opis";
            column._type = DBTypes.NVARCHAR_1000_;
            column._friendly_name = "Opis";
            column._description = "Opis formy płatności.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_WALID";
            column._type = DBTypes.TINYINT;
            column._friendly_name = "Waluta";
            column._description = " Wskazanie na walutę zapłaty daną formą płatności.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_CzyWymagaPodaniaNominalow";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Wymaga podania nominałów";
            column._description = "Czy użycie formy płatności wymaga podczas sprzedaży podania nominałów. ";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_SAUID";
            column._type = DBTypes.TINYINT;
            column._friendly_name = "Autoryzacja transakcji";
            column._description = "Przypisuje sposób autoryzacji transakcji daną formą płatności, może być niezdefiniowany.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_CzyWymagaPodaniaNumeru";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Wymaga podania numeru";
            column._description = "Czy użycie formy płatności wymaga podczas sprzedaży podania numeru bonu/talonu/banknotu.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_CzyZastrzezona";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Zastrzeżona forma płatności";
            column._description = "Użycie formy płatności w POS-ie wymaga specjalnych uprawnień";
            table.AddColumn(column);
            // FPL_VATNr stores a rate number, not an ID, and has no foreign key. Nothing in this
            // definition checks it against an existing VAT rate.
            column = new DBColumn();
            column._name = "FPL_VATNr";
            column._type = DBTypes.TINYINT;
            column._friendly_name = "Numer wymuszanej stawki VAT";
            column._description = "Wymusza stawkę VAT o podanym numerze";
            table.AddColumn(column);
            // Per their friendly names, the two point columns work as a pair: points = grosze /
            // FPL_IlePunktowKosztujeGrosz, and grosze = points * FPL_IleGroszyKosztujePunkt. With
            // a divisor of 100, a 2500-grosz bill earns 25 points; with a multiplier of 5, those
            // 25 points are worth 125 grosze. No check constraint covers these columns, so nothing
            // here excludes 0 or negative values.
            column = new DBColumn();
            column._name = "FPL_IlePunktowKosztujeGrosz";
            column._type = DBTypes.INT;
            column._friendly_name = "Ile kosztuje grosz (punkty = grosze/dzielnik)";
            column._description = "Dzielnik wartości rachunku przy przeliczeniu na punktu. Ile groszy musi wydać klient, aby otrzymać jeden punkt.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_IleGroszyKosztujePunkt";
            column._type = DBTypes.INT;
            column._friendly_name = "Ile groszy za punkt  (grosze = punkty * mnożnik)";
            column._description = "Mnożnik zebranych punktów przy przeliczeniu na grosze.Ile groszy trzeba dać klientowi w zamian za 1 punkt, który wcześniej zebrał";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_CzyOpisujeStraty";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Czy opisuje straty ?";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_CzyPytacOKwoteWPos";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Czy pytać o kwotę w POS";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPL_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            // IX_FPL_SAUID is the only non-unique index here. It serves lookups by FPL_SAUID,
            // which is also the parent column of a foreign key below.
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_FPL_SAUID";
            index.AddField(1, "FPL_SAUID", false, false);
            table.AddIndex(index);
            // The three unique indexes are flagged as constraints, so name, number and symbol each
            // stay distinct across rows. A second row with FPL_Nr 3, when one already has 3, would
            // be refused.
            index = new DBIndex();
            index._name = "IX_FPL_UnikalnaNazwa";
            index._is_unique = true;
            index._is_constraint = true;
            index.AddField(1, "FPL_Nazwa", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_FPL_UnikalnyNumer";
            index._is_unique = true;
            index._is_constraint = true;
            index.AddField(1, "FPL_Nr", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_FPL_UnikalnySkrot";
            index._is_unique = true;
            index._is_constraint = true;
            index.AddField(1, "FPL_Skrot", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_FPL_FormyPlatnosci";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "FPL_ID", false, false);
            table.AddIndex(index);
            // This check rejects a blank symbol or name. ltrim strips leading spaces and len
            // ignores trailing ones, so for FPL_Skrot = '   ', ltrim gives '', len gives 0, and 0
            // > 0 fails. A value such as ' K' passes with length 1.
            DBCheckConstraint constraint = new DBCheckConstraint();
            constraint = new DBCheckConstraint();
            constraint._name = "CK_FPL_FormyPlatnosci";
            constraint._text = "(len(ltrim([FPL_skrot]))>(0) AND len(ltrim([FPL_nazwa]))>(0))";
            table.AddCheckConstraint(constraint);
            // This check keeps both FPL_ID and FPL_Nr at 1 or above. An insert with FPL_Nr = 0
            // fails it, even though the tinyint type allows 0.
            constraint = new DBCheckConstraint();
            constraint._name = "CK_FPL_IDiNRWiekszeOdZera";
            constraint._text = "([FPL_ID]>(0) AND [FPL_Nr]>(0))";
            table.AddCheckConstraint(constraint);
            // There is one foreign key per reference column. FPL_FRBID, FPL_TZRID, FPL_WALID and
            // FPL_SAUID leave _is_nullable unset, while FPL_FPTID must hold a value, so each row
            // must reference an existing FPT_ID.
            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_FPL_FormyPlatnosci_FPT_FormyPlatnosciTypy";
            foreignKey._parent_column = "FPL_FPTID";
            foreignKey._referenced_object = "FPT_FormyPlatnosciTypy";
            foreignKey._referenced_column = "FPT_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_FPL_FormyPlatnosci_FRB_FormyRabatowania";
            foreignKey._parent_column = "FPL_FRBID";
            foreignKey._referenced_object = "FRB_FormyRabatowania";
            foreignKey._referenced_column = "FRB_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_FPL_FormyPlatnosci_SAU_SposobyAutoryzacjiTransakcji";
            foreignKey._parent_column = "FPL_SAUID";
            foreignKey._referenced_object = "SAU_SposobyAutoryzacjiTransakcji";
            foreignKey._referenced_column = "SAU_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_FPL_FormyPlatnosci_TZR_TypyZamknieciaRachunku";
            foreignKey._parent_column = "FPL_TZRID";
            foreignKey._referenced_object = "TZR_TypyZamknieciaRachunku";
            foreignKey._referenced_column = "TZR_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_FPL_FormyPlatnosci_WAL_Waluty";
            foreignKey._parent_column = "FPL_WALID";
            foreignKey._referenced_object = "WAL_Waluty";
            foreignKey._referenced_column = "WAL_ID";
            table.AddForeignKey(foreignKey);
            return table;
        }
    }
}
