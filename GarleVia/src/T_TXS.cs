/*
 * Constructs a DBTable description for TXS_TzrXSsp that pairs an SSP_StanowiskaSprzedazy row with
 * a TZR_TypyZamknieciaRachunku row. It has a clustered primary key on TXS_ID, a lookup index on
 * TXS_SSPID and one foreign key per link column.
 */
namespace GarleVia
{
    public class T_TXS
    {
        public static DBTable CreateTable()
        {
            DBTable Tabela = new DBTable();
            Tabela._Name = "TXS_TzrXSsp";

DBColumn K = new DBColumn();
K = new DBColumn();
K._name = "TXS_ID";
K._type = DBTypes.INT;
K._is_nullable = false;
K._column_prefix = DBColumnPrefixes.HIDE;
K._friendly_name = "<H>";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TXS_SSPID";
K._type = DBTypes.INT;
K._is_nullable = false;
K._friendly_name = "Stanowisko sprzedaży";
K._description = "Identyfikator stanowiska sprzedaży, dla którego wykonuje się powiązanie. ";
Tabela.AddColumn(K);
K = new DBColumn();
// TXS_TZRID is TINYINT, not INT like TXS_SSPID. The foreign key below pairs it with TZR_ID, so any
// type change here has to be matched there.
K._name = "TXS_TZRID";
K._type = DBTypes.TINYINT;
K._is_nullable = false;
K._friendly_name = "Typ zamknięcia rachunku";
K._description = "Identyfikator typu zamknięcia rachunku, dla którego wykonuje się powiązanie. ";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "TXS_Timestamp";
K._type = DBTypes.TIMESTAMP;
K._is_nullable = false;
Tabela.AddColumn(K);
DBIndex I = new DBIndex();
I = new DBIndex();
I._name = "IX_TXS_SSPID";
I.AddField(1,"TXS_SSPID",false,false);
Tabela.AddIndex(I);
I = new DBIndex();
I._name = "PK_TXS_TzrXSsp";
I._is_unique = true;
I._is_primary_key = true;
I._is_clustered = true;
I._is_constraint = true;
I.AddField(1,"TXS_ID",false,false);
Tabela.AddIndex(I);
DBCheckConstraint C = new DBCheckConstraint();
DBForeignKey F = new DBForeignKey();
F = new DBForeignKey();
F._name = "FK_CD_TXS_TzrXSsp_SSP_StanowiskaSprzedazy";
F._parent_column = "TXS_SSPID";
F._referenced_object = "SSP_StanowiskaSprzedazy";
F._referenced_column = "SSP_ID";
Tabela.AddForeignKey(F);
// Of the two link columns, only TXS_SSPID gets its own index in this table, so this key's column
// TXS_TZRID is not indexed here.
F = new DBForeignKey();
F._name = "FK_CD_TXS_TzrXSsp_TZR_TypyZamknieciaRachunku";
F._parent_column = "TXS_TZRID";
F._referenced_object = "TZR_TypyZamknieciaRachunku";
F._referenced_column = "TZR_ID";
Tabela.AddForeignKey(F);

            return Tabela;
        }
    }
}
