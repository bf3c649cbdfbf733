/*
 * Assembles a new DBTable description for SXC_SspXCen that links SSP_StanowiskaSprzedazy rows to
 * CEN_Cenniki rows, with a date range, eight BIT day flags and a SMALLINT hour range. Besides the
 * clustered primary key on SXC_ID, it adds three single-column indexes and two foreign keys, one
 * for each link column.
 */
namespace GarleVia
{
    public class T_SXC
    {
        public static DBTable CreateTable()
        {
            DBTable Tabela = new DBTable();
            Tabela._Name = "SXC_SspXCen";

DBColumn K = new DBColumn();
K = new DBColumn();
K._name = "SXC_ID";
K._type = DBTypes.INT;
K._is_nullable = false;
K._column_prefix = DBColumnPrefixes.HIDE;
K._friendly_name = "<H>";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "SXC_SSPID";
K._type = DBTypes.INT;
K._is_nullable = false;
K._friendly_name = "Stanowisko sprzedaży";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "SXC_CENID";
K._type = DBTypes.INT;
K._is_nullable = false;
K._friendly_name = "Cennik";
Tabela.AddColumn(K);
// "(getdate())" is a SQL Server expression, so an insert that omits SXC_DataOd stores the server's
// current date and time. SXC_DataDo below sets neither a default nor _is_nullable, so both stay at
// DBColumn's defaults.
K = new DBColumn();
K._name = "SXC_DataOd";
K._type = DBTypes.SMALLDATETIME;
K._is_nullable = false;
K._default_value = "(getdate())";
K._friendly_name = "Od dnia";
K._description = "Data od której cennik ma obowiązywać";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "SXC_DataDo";
K._type = DBTypes.SMALLDATETIME;
K._friendly_name = "Do dnia";
K._description = "Data do kiedy cennik ma obowiązywać";
Tabela.AddColumn(K);
K = new DBColumn();
// Every flag from here through SXC_CzySw is non-nullable with default ((1)), so an insert that
// omits them stores 1 in all eight.
K._name = "SXC_CzyPn";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((1))";
K._friendly_name = "Pn.";
K._description = "Czy cennik obowiązuje w poniedziałki?";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "SXC_CzyWt";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((1))";
K._friendly_name = "Wt.";
K._description = "Czy cennik obowiązuje we wtorki?";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "SXC_CzySr";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((1))";
K._friendly_name = "Śr.";
K._description = "Czy cennik obowiązuje w środy?";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "SXC_CzyCz";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((1))";
K._friendly_name = "Cz.";
K._description = "Czy cennik obowiązuje we czwartki?";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "SXC_CzyPt";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((1))";
K._friendly_name = "Pt.";
K._description = "Czy cennik obowiązuje w piątki?";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "SXC_CzySo";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((1))";
K._friendly_name = "So.";
K._description = "Czy cennik obowiązuje w soboty?";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "SXC_CzyNi";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((1))";
K._friendly_name = "Nd.";
K._description = "Czy cennik obowiązuje w niedziele?";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "SXC_CzySw";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((1))";
K._friendly_name = "Św.";
K._description = "Czy cennik obowiązuje w święta kalendarzowe?";
Tabela.AddColumn(K);
// SXC_OdGodz and SXC_DoGodz are stored as SMALLINT, so whatever unit the TIME prefix implies,
// neither column can hold values outside -32768 to 32767. An insert that omits both stores 0 and
// 1439.
K = new DBColumn();
K._name = "SXC_OdGodz";
K._type = DBTypes.SMALLINT;
K._is_nullable = false;
K._default_value = "((0))";
K._column_prefix = DBColumnPrefixes.TIME;
K._friendly_name = "Od godziny";
K._description = "Cennik obowiązuje od wskazanej godziny";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "SXC_DoGodz";
K._type = DBTypes.SMALLINT;
K._is_nullable = false;
K._default_value = "((1439))";
K._column_prefix = DBColumnPrefixes.TIME;
K._friendly_name = "Do godziny";
K._description = "Cennik obowiązuje do wskazanej godziny";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "SXC_Timestamp";
K._type = DBTypes.TIMESTAMP;
Tabela.AddColumn(K);
// These three indexes set only a name and one field, leaving the uniqueness, primary-key and
// clustering flags at DBIndex's defaults, whereas PK_SXC_SspXCen below sets all four flags to
// true.
DBIndex I = new DBIndex();
I = new DBIndex();
I._name = "IX_SXC_CENID";
I.AddField(1,"SXC_CENID",false,false);
Tabela.AddIndex(I);
I = new DBIndex();
I._name = "IX_SXC_DATA";
I.AddField(1,"SXC_DataOd",false,false);
Tabela.AddIndex(I);
I = new DBIndex();
I._name = "IX_SXC_SSPID";
I.AddField(1,"SXC_SSPID",false,false);
Tabela.AddIndex(I);
I = new DBIndex();
I._name = "PK_SXC_SspXCen";
I._is_unique = true;
I._is_primary_key = true;
I._is_clustered = true;
I._is_constraint = true;
I.AddField(1,"SXC_ID",false,false);
Tabela.AddIndex(I);
DBCheckConstraint C = new DBCheckConstraint();
// The keys refer to columns by name only, so renaming SXC_CENID or SXC_SSPID above also means
// updating _parent_column here and the matching index field.
DBForeignKey F = new DBForeignKey();
F = new DBForeignKey();
F._name = "FK_CD_SXC_SspXCen_CEN_Cenniki";
F._parent_column = "SXC_CENID";
F._referenced_object = "CEN_Cenniki";
F._referenced_column = "CEN_ID";
Tabela.AddForeignKey(F);
F = new DBForeignKey();
F._name = "FK_CD_SXC_SspXCen_SSP_StanowiskaSprzedazy";
F._parent_column = "SXC_SSPID";
F._referenced_object = "SSP_StanowiskaSprzedazy";
F._referenced_column = "SSP_ID";
Tabela.AddForeignKey(F);

            return Tabela;
        }
    }
}
