/*
 * Produces a new DBTable description for TAM_TabeleMetadane, keyed by table name rather than by a
 * numeric ID, holding per-table BIT flags and a TAM_TNWID link to
 * TNW_TabeleNadawanieWartosciKlucza. It adds a clustered primary key on TAM_TabelaNazwa, a second
 * unique index on the name together with TAM_TNWID, and one foreign key. It defines no timestamp
 * column.
 */
namespace GarleVia
{
    public class T_TAM
    {
        public static DBTable CreateTable()
        {
            DBTable Tabela = new DBTable();
            Tabela._Name = "TAM_TabeleMetadane";

DBColumn K = new DBColumn();
K = new DBColumn();
// Because this name is the primary key, it must be non-nullable and each table name can appear
// only once. Its NVARCHAR(250) width caps how long a stored name may be.
K._name = "TAM_TabelaNazwa";
K._type = DBTypes.NVARCHAR_250_;
K._is_nullable = false;
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_TabelaUsunieteNazwa";
K._type = DBTypes.NVARCHAR_250_;
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzyTabelaSlownikowa";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzyTabelaTransakcyjna";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzyWysylacDane";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzyBrakUsuwaniaDanych";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
K._friendly_name = "pomija tworzenie trigera komunikacji delete";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzyWysylkaDwukierunkowa";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzyTabelaNieusuwalna";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
K._friendly_name = "tabela enumerator";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzyTabelaZNieusuwalnymID";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
K._friendly_name = "Auto trigger delete zabrania usuniecia ID = 1";
Tabela.AddColumn(K);
K = new DBColumn();
// Like most flags in this table, the six trigger flags are non-nullable with default ((0)), so an
// insert that omits them stores 0.
K._name = "TAM_CzyTriggerInsteadOfInsert";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzyTriggerInsteadOfUpdate";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzyTriggerInsteadOfDelete";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzyWlasnyTriggerInsteadOfInsert";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzyWlasnyTriggerInsteadOfUpdate";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzyWlasnyTriggerInsteadOfDelete";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
Tabela.AddColumn(K);
// An insert that omits TAM_TNWID stores 1. The foreign key below then requires
// TNW_TabeleNadawanieWartosciKlucza to hold a row with TNW_ID = 1, otherwise such an insert is
// rejected.
K = new DBColumn();
K._name = "TAM_TNWID";
K._type = DBTypes.TINYINT;
K._is_nullable = false;
K._default_value = "((1))";
Tabela.AddColumn(K);
// These three flags set no _is_nullable and no default, so they stay at DBColumn's defaults. If
// those defaults allow nulls, a row may hold neither 0 nor 1 here.
K = new DBColumn();
K._name = "TAM_CzyUnikalnaKolumnaNr";
K._type = DBTypes.BIT;
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzyUnikalnaKolumnaNazwa";
K._type = DBTypes.BIT;
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzyUnikalnaKolumnaSkrot";
K._type = DBTypes.BIT;
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzySkryptowacUpdate";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
K._friendly_name = "W procedurze startowej skryptuje update dla enumeratorow";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TAM_CzySkryptowacDelete";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
K._friendly_name = "W procedurze startowej skryptuje delete dla enumeratorow";
Tabela.AddColumn(K);
DBIndex I = new DBIndex();
I = new DBIndex();
I._name = "PK_TAM_TabeleMetadane";
I._is_unique = true;
I._is_primary_key = true;
I._is_clustered = true;
I._is_constraint = true;
I.AddField(1,"TAM_TabelaNazwa",false,false);
Tabela.AddIndex(I);
// AddField numbers the fields 1 and 2 in listed order, the name first and TAM_TNWID second. Since
// the name alone is already unique through the primary key, every name and TAM_TNWID pair is
// unique as well.
I = new DBIndex();
I._name = "TAM_Dodatkowy";
I._is_unique = true;
I.AddField(1,"TAM_TabelaNazwa",false,false);
I.AddField(2,"TAM_TNWID",false,false);
Tabela.AddIndex(I);
DBCheckConstraint C = new DBCheckConstraint();
DBForeignKey F = new DBForeignKey();
F = new DBForeignKey();
F._name = "FK_TAM_TabeleMetadane_TNW_TabeleNadawanieWartosciKlucza";
F._parent_column = "TAM_TNWID";
F._referenced_object = "TNW_TabeleNadawanieWartosciKlucza";
F._referenced_column = "TNW_ID";
Tabela.AddForeignKey(F);

            return Tabela;
        }
    }
}
