/*
 * Creates a DBTable description for WKT_WyswietlaczeKlientaTypy with three non-nullable columns, a
 * clustered primary key on WKT_ID, and no timestamp, check constraint or foreign key.
 */
namespace GarleVia
{
    public class T_WKT
    {
        public static DBTable CreateTable()
        {
            DBTable Tabela = new DBTable();
            Tabela._Name = "WKT_WyswietlaczeKlientaTypy";

DBColumn K = new DBColumn();
K = new DBColumn();
K._name = "WKT_ID";
K._type = DBTypes.INT;
K._is_nullable = false;
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "WKT_Skrot";
// NCHAR(10) is fixed width, so shorter values are stored padded with spaces to ten characters.
K._type = DBTypes.NCHAR_10_;
K._is_nullable = false;
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "WKT_Nazwa";
K._type = DBTypes.NVARCHAR_50_;
K._is_nullable = false;
Tabela.AddColumn(K);
DBIndex I = new DBIndex();
I = new DBIndex();
I._name = "PK_WKT_WyswietlaczeKlientaTypy";
I._is_unique = true;
I._is_primary_key = true;
I._is_clustered = true;
I._is_constraint = true;
I.AddField(1,"WKT_ID",false,false);
Tabela.AddIndex(I);
DBCheckConstraint C = new DBCheckConstraint();
DBForeignKey F = new DBForeignKey();

            return Tabela;
        }
    }
}
