/*
 * Builds and returns the DBTable definition of PSZ_PrintSpoolerZamowienia, one row per order print
 * spooler. Some columns give identity and type, others give where output goes (file, encoding,
 * workstation, resource, computer), and flags and hours decide which bills and positions print. A
 * clustered primary key and four foreign keys to PLK_Pliki, PSK_PrintSpoolerKodowanieZnakow,
 * PST_PrintSpoolerTypy and STA_Stanowiska follow. No check constraint is added, so the rules in
 * the column descriptions are not enforced by this definition.
 */
using System;
using TortaDor;

namespace GarleVia
{
    public class T_PSZ
    {
/// <summary>
/// Tworzy obiekt tabeli PSZ_PrintSpoolerZamowienia.
/// </summary>
		public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "PSZ_PrintSpoolerZamowienia";
        
//kolumny---------------------------------------------------------------------
DBColumn column;

// The TINYINT key limits ids to 0 through 255, so the table can hold at most 256 spoolers.
column = new DBColumn();
column._name = "PSZ_ID";
column._type = DBTypes.TINYINT;
column._is_nullable = false;
column._column_prefix = DBColumnPrefixes.HIDE;
column._friendly_name = @"Indeks";
column._description = @"Klucz główny w tabeli spoolerów zamówień.";
table.AddColumn(column);

column = new DBColumn();
column._name = "PSZ_Nazwa";
column._type = DBTypes.NVARCHAR_50_;
column._is_nullable = false;
column._friendly_name = @"Nazwa";
column._description = @" Nazwa spoolera zamówień.";
table.AddColumn(column);

// A required type id, checked against PST_ID by a foreign key, so a spooler row cannot be inserted
// before its type exists.
column = new DBColumn();
column._name = "PSZ_PSTID";
column._type = DBTypes.TINYINT;
column._is_nullable = false;
column._friendly_name = @"Typ";
column._description = @"Typ spoolera zamówień.";
table.AddColumn(column);

column = new DBColumn();
column._name = "PSZ_PLKID";
column._type = DBTypes.INT;
column._friendly_name = @"Plik schematu";
column._description = @"Plik zawierający schemat zamówienia.";
table.AddColumn(column);

// A required encoding id, checked against PSK_ID. Together with the type, this is one of the two
// references that set _is_nullable to false; the file and workstation columns below do not.
column = new DBColumn();
column._name = "PSZ_PSKID";
column._type = DBTypes.TINYINT;
column._is_nullable = false;
column._friendly_name = @"Kodowanie";
column._description = @"Schemat kodowania znaków wykorzystany w print spoolerze.";
table.AddColumn(column);

// No schema rule links this column to PSZ_NazwaKomputeraObslugujacego, so both can be stored on
// the same row.
column = new DBColumn();
column._name = "PSZ_STAID";
column._type = DBTypes.INT;
column._friendly_name = @"Stanowisko";
column._description = @"Stanowisko, na którym będzie obsługiwany print spooler. Gdy wypelniony ignorowane jest pole nazwa komputera.";
table.AddColumn(column);

// Required and up to 250 characters. One text column holds either a resource name or an ECR
// number, so a number is stored as text, for example '3' rather than 3.
column = new DBColumn();
column._name = "PSZ_Zasob";
column._type = DBTypes.NVARCHAR_250_;
column._is_nullable = false;
column._friendly_name = @"Zasób/Numer drukarki ECR";
column._description = @"Nazwa zasobu (drukarki) do którego kierowane jest zamówienie lub numer na kasie ECR";
table.AddColumn(column);

column = new DBColumn();
column._name = "PSZ_NazwaKomputeraObslugujacego";
column._type = DBTypes.NVARCHAR_50_;
column._friendly_name = @"Komputer";
column._description = @"Nazwa komputera, na którym istnieje zaistalowany print spooler, który będzie obsługiwał wydruk zamówień dla tego spoolera.";
table.AddColumn(column);

column = new DBColumn();
column._name = "PSZ_CzyRazemZZestawamiWybieracSkladniki";
column._type = DBTypes.BIT;
column._is_nullable = false;
column._default_value = "((0))";
column._friendly_name = @"Czy zestawy razem ze składnikami";
column._description = @"Czy skladniki zestawów/pizz drukować razem na tym samym bonie z zestawami/pizzami. W przeciwnym razie decydować będzie przypisanie drukarki do składnika. Zestaw może się w takim przypadku drukować na wielu drukarkach. ";
table.AddColumn(column);

column = new DBColumn();
column._name = "PSZ_CzyZablokowany";
column._type = DBTypes.BIT;
column._is_nullable = false;
column._default_value = "((0))";
column._friendly_name = @"Zablokowany";
column._description = @" Flaga określa czy dany spooler jest zablokowany w użyciu.";
table.AddColumn(column);

column = new DBColumn();
column._name = "PSZ_CzyPrezentowacNaKDS";
column._type = DBTypes.BIT;
column._is_nullable = false;
column._default_value = "((1))";
column._friendly_name = @"Czy prezentować na KDS";
column._description = @"Czy pozycje zamówione przez ten spooler zamówień powinny być prezentowane na KDS. ";
table.AddColumn(column);

// The local, takeaway and delivery flags default to 1, so a new spooler prints for those bill
// types unless they are switched off.
column = new DBColumn();
column._name = "PSZ_CzyDlaRachunkowLokalnych";
column._type = DBTypes.BIT;
column._is_nullable = false;
column._default_value = "((1))";
column._friendly_name = @"Czy dla rachunków lokalnych";
column._description = @"Czy wydruk wykonywać dla rachunków lokalnych (nie na wynos i nie z dostawą i nie na stolik).";
table.AddColumn(column);

// Unlike its three sibling bill-type flags, this one sets neither _is_nullable nor a default, so
// its value for new rows depends on DBColumn's own defaults.
column = new DBColumn();
column._name = "PSZ_CzyDlaRachunkowNaStolik";
column._type = DBTypes.BIT;
column._friendly_name = @"Czy dla rachunków na stolik";
column._description = @"Czy wydruk wykonywać dla rachunków ze wskazanym stolikiem.";
table.AddColumn(column);

column = new DBColumn();
column._name = "PSZ_CzyDlaRachunkowNaWynos";
column._type = DBTypes.BIT;
column._is_nullable = false;
column._default_value = "((1))";
column._friendly_name = @"Czy dla rachunków na wynos";
column._description = @"Czy wydruk wykonywać dla rachunków oznaczonych w typie otwarcia jako na wynos";
table.AddColumn(column);

column = new DBColumn();
column._name = "PSZ_CzyDlaRachunkowZDostawa";
column._type = DBTypes.BIT;
column._is_nullable = false;
column._default_value = "((1))";
column._friendly_name = @"Czy dla rachunków z dostawą";
column._description = @"Czy wydruk wykonywać dla rachunków oznaczonych w typie otwarcia jako rachunki z dostarczeniem do klienta.";
table.AddColumn(column);

// PSZ_CzyStorna, PSZ_CzyZwroty and PSZ_CzyZwykle each default to 1, so a new spooler prints
// voided, negative and ordinary positions alike. CzyZwykle covers the positions that are neither
// voids nor returns, so setting all three to 0 leaves no position to print.
column = new DBColumn();
column._name = "PSZ_CzyStorna";
column._type = DBTypes.BIT;
column._is_nullable = false;
column._default_value = "((1))";
column._friendly_name = @"Czy drukować storna";
column._description = @"Czy wykonywać wydruk dla pozycji stornowanych.";
table.AddColumn(column);

column = new DBColumn();
column._name = "PSZ_CzyZwroty";
column._type = DBTypes.BIT;
column._is_nullable = false;
column._default_value = "((1))";
column._friendly_name = @"Czy drukować zwroty";
column._description = @"Czy wykonywać wydruk dla pozycji ujemnych.";
table.AddColumn(column);

column = new DBColumn();
column._name = "PSZ_CzyZwykle";
column._type = DBTypes.BIT;
column._is_nullable = false;
column._default_value = "((1))";
column._friendly_name = @"Czy drukować zwyczajne";
column._description = @"Czy wykonywać wydruk dla pozycji zwyczajnych (nie storna i nie zwroty).";
table.AddColumn(column);

// OdGodz and DoGodz are SMALLDATETIME columns marked with the TIME prefix. No check constraint
// requires both to be set together or orders them, so a range such as 22:00 to 06:00, with DoGodz
// earlier than OdGodz, is accepted.
column = new DBColumn();
column._name = "PSZ_OdGodz";
column._type = DBTypes.SMALLDATETIME;
column._column_prefix = DBColumnPrefixes.TIME;
column._friendly_name = @"Od godziny";
column._description = @"Spooler działa od godziny (konieczne wypelnienie obu pól od i do godziny)";
table.AddColumn(column);

column = new DBColumn();
column._name = "PSZ_DoGodz";
column._type = DBTypes.SMALLDATETIME;
column._column_prefix = DBColumnPrefixes.TIME;
column._friendly_name = @"Do godziny";
column._description = @"Spooler działa do godziny (konieczne wypelnienie obu pól od i do godziny)";
table.AddColumn(column);


//Index tabeli---------------------------------------------------------------------
DBIndex index;

// The only index is the primary key, so names are not unique and two spoolers may share a
// PSZ_Nazwa.
index = new DBIndex();
index._name = "PK_PSZ_PrintSpoolerZamowienia";
index._is_unique = true;
index._is_primary_key = true;
index._is_clustered = true;
index._is_constraint = true;
index.AddField(1, "PSZ_ID", false);
table.AddIndex(index);


//Ograniczenia-------------------------------------------------------------------
DBCheckConstraint check;


//Klucze obce-------------------------------------------------------------------
DBForeignKey fk;

// SQL foreign keys skip NULLs, so a row without a file id passes this key, while any stored id
// must exist in PLK_ID.
fk = new DBForeignKey();
fk._name = "FK_PSZ_PrintSpoolerZamowienia_PLK_Pliki";
fk._parent_column = "PSZ_PLKID";
fk._referenced_object = "PLK_Pliki";
fk._referenced_column = "PLK_ID";
table.AddForeignKey(fk);

fk = new DBForeignKey();
fk._name = "FK_PSZ_PrintSpoolerZamowienia_PSK_PrintSpoolerKodowanieZnakow";
fk._parent_column = "PSZ_PSKID";
fk._referenced_object = "PSK_PrintSpoolerKodowanieZnakow";
fk._referenced_column = "PSK_ID";
table.AddForeignKey(fk);

fk = new DBForeignKey();
fk._name = "FK_PSZ_PrintSpoolerZamowienia_PST_PrintSpoolerTypy";
fk._parent_column = "PSZ_PSTID";
fk._referenced_object = "PST_PrintSpoolerTypy";
fk._referenced_column = "PST_ID";
table.AddForeignKey(fk);

fk = new DBForeignKey();
fk._name = "FK_PSZ_PrintSpoolerZamowienia_STA_Stanowiska";
fk._parent_column = "PSZ_STAID";
fk._referenced_object = "STA_Stanowiska";
fk._referenced_column = "STA_ID";
table.AddForeignKey(fk);



return table;
        }
    }
}
