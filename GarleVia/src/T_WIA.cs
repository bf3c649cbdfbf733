/*
 * Builds a DBTable description for WIA_Wiadomosci with NVARCHAR(MAX) text, WIA_Nadano, a WaznaOd
 * to WaznaDo pair and an optional link to OPR_Operatorzy. The table is indexed on WIA_OPRID and
 * has a clustered primary key on WIA_ID.
 */
namespace GarleVia
{
    public class T_WIA
    {
        public static DBTable CreateTable()
        {
            DBTable Tabela = new DBTable();
            Tabela._Name = "WIA_Wiadomosci";

DBColumn K = new DBColumn();
K = new DBColumn();
K._name = "WIA_ID";
K._type = DBTypes.INT;
K._is_nullable = false;
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "WIA_Tresc";
K._type = DBTypes.NVARCHAR_MAX_;
K._is_nullable = false;
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "WIA_Nadano";
K._type = DBTypes.SMALLDATETIME;
K._is_nullable = false;
Tabela.AddColumn(K);
// WIA_OPRID sets no _is_nullable. If it allows nulls, a row can have no operator, because a SQL
// foreign key does not check NULL values.
K = new DBColumn();
K._name = "WIA_OPRID";
K._type = DBTypes.INT;
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "WIA_WaznaDo";
K._type = DBTypes.SMALLDATETIME;
K._is_nullable = false;
Tabela.AddColumn(K);
// Both ends of the validity pair are non-nullable SMALLDATETIME, so every row must set both.
K = new DBColumn();
K._name = "WIA_WaznaOd";
K._type = DBTypes.SMALLDATETIME;
K._is_nullable = false;
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "WIA_Timestamp";
K._type = DBTypes.TIMESTAMP;
K._is_nullable = false;
Tabela.AddColumn(K);
DBIndex I = new DBIndex();
I = new DBIndex();
I._name = "IX_WIA_OPRID";
I.AddField(1,"WIA_OPRID",false,false);
Tabela.AddIndex(I);
I = new DBIndex();
I._name = "PK_WIA_Wiadomosci";
I._is_unique = true;
I._is_primary_key = true;
I._is_clustered = true;
I._is_constraint = true;
I.AddField(1,"WIA_ID",false,false);
Tabela.AddIndex(I);
DBCheckConstraint C = new DBCheckConstraint();
DBForeignKey F = new DBForeignKey();
F = new DBForeignKey();
F._name = "FK_WIA_Wiadomosci_OPR_Operatorzy";
F._parent_column = "WIA_OPRID";
F._referenced_object = "OPR_Operatorzy";
F._referenced_column = "OPR_ID";
Tabela.AddForeignKey(F);

            return Tabela;
        }
    }
}
