/*
 * Returns a newly built DBTable description for SXT_SspXTor, which pairs an
 * SSP_StanowiskaSprzedazy row with a TOR_TypyOtwarciaRachunku row and also carries an ordering
 * number and one flag. Its indexes are the clustered primary key on SXT_ID and a lookup index on
 * SXT_SSPID.
 */
namespace GarleVia
{
    public class T_SXT
    {
        public static DBTable CreateTable()
        {
            DBTable Tabela = new DBTable();
            Tabela._Name = "SXT_SspXTor";

DBColumn K = new DBColumn();
K = new DBColumn();
K._name = "SXT_ID";
K._type = DBTypes.INT;
K._is_nullable = false;
K._column_prefix = DBColumnPrefixes.HIDE;
K._friendly_name = "<H>";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "SXT_SSPID";
K._type = DBTypes.INT;
K._is_nullable = false;
K._friendly_name = "Stanowisko sprzedaży";
K._description = "Identyfikator stanowiska sprzedaży, dla którego wykonuje się powiązanie. ";
Tabela.AddColumn(K);
K = new DBColumn();
// SXT_TORID is TINYINT while the station column is INT. The foreign key below pairs it with
// TOR_ID, so changing this type means the type of TOR_ID has to match.
K._name = "SXT_TORID";
K._type = DBTypes.TINYINT;
K._is_nullable = false;
K._friendly_name = "Typ otwarcia rachunku";
K._description = "Identyfikator typu otwarcia rachunku, dla którego wykonuje się powiązanie. ";
Tabela.AddColumn(K);
// SXT_Kolejnosc sets no _is_nullable and no default value, so whether rows may leave the order
// unset depends on DBColumn's default.
K = new DBColumn();
K._name = "SXT_Kolejnosc";
K._type = DBTypes.INT;
K._friendly_name = "Kolejność";
K._description = " Liczba porządkowa okreslająca kolejność wyświetlanych typów otwarć";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "SXT_CzyZablokowacNapiwki";
K._type = DBTypes.BIT;
K._is_nullable = false;
K._default_value = "((0))";
K._friendly_name = "Zablokować napiwki";
K._description = "Flaga blokująca możliwość udzielenia napiwku";
Tabela.AddColumn(K);
// Unlike the station link's optional neighbours, this timestamp is explicitly marked non-nullable.
K = new DBColumn();
K._name = "SXT_Timestamp";
K._type = DBTypes.TIMESTAMP;
K._is_nullable = false;
Tabela.AddColumn(K);
DBIndex I = new DBIndex();
I = new DBIndex();
I._name = "IX_SXT_SSPID";
I.AddField(1,"SXT_SSPID",false,false);
Tabela.AddIndex(I);
I = new DBIndex();
I._name = "PK_SXT_SspXTor";
I._is_unique = true;
I._is_primary_key = true;
I._is_clustered = true;
I._is_constraint = true;
I.AddField(1,"SXT_ID",false,false);
Tabela.AddIndex(I);
DBCheckConstraint C = new DBCheckConstraint();
DBForeignKey F = new DBForeignKey();
F = new DBForeignKey();
F._name = "FK_CD_SXT_SspXTor_SSP_StanowiskaSprzedazy";
F._parent_column = "SXT_SSPID";
F._referenced_object = "SSP_StanowiskaSprzedazy";
F._referenced_column = "SSP_ID";
Tabela.AddForeignKey(F);
F = new DBForeignKey();
F._name = "FK_CD_SXT_SspXTor_TOR_TypyOtwarciaRachunku";
F._parent_column = "SXT_TORID";
F._referenced_object = "TOR_TypyOtwarciaRachunku";
F._referenced_column = "TOR_ID";
Tabela.AddForeignKey(F);

            return Tabela;
        }
    }
}
