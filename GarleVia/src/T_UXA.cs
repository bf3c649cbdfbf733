/*
 * Returns a new DBTable description for UXA_UprXArt, which links UPR_UrzadzeniaProgramowalne rows
 * to ART_Artykuly rows and carries UXA_PLU, UXA_Tara and an optional UXA_Rodzaj. It adds indexes
 * on both link columns, the clustered primary key, one check constraint and two foreign keys.
 */
namespace GarleVia
{
    public class T_UXA
    {
        public static DBTable CreateTable()
        {
            DBTable Tabela = new DBTable();
            Tabela._Name = "UXA_UprXArt";

DBColumn K = new DBColumn();
K = new DBColumn();
K._name = "UXA_ID";
K._type = DBTypes.INT;
K._is_nullable = false;
K._column_prefix = DBColumnPrefixes.HIDE;
K._friendly_name = " ID";
Tabela.AddColumn(K);
// UXA_UPRID carries the same HIDE prefix as UXA_ID, while UXA_ARTID below carries none.
K = new DBColumn();
K._name = "UXA_UPRID";
K._type = DBTypes.INT;
K._is_nullable = false;
K._column_prefix = DBColumnPrefixes.HIDE;
K._friendly_name = " ID urządzenia";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "UXA_ARTID";
K._type = DBTypes.INT;
K._is_nullable = false;
K._friendly_name = "Artykuł";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "UXA_PLU";
K._type = DBTypes.INT;
K._is_nullable = false;
K._friendly_name = "Numer na wadze";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "UXA_Tara";
// DECIMAL(9,4) keeps four digits after the point and five before, so the largest storable
// magnitude is 99999.9999.
K._type = DBTypes.DECIMAL_9_4_;
K._is_nullable = false;
K._friendly_name = "Tara";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "UXA_Rodzaj";
K._type = DBTypes.INT;
K._friendly_name = "Rodzaj artykułu na urządzeniu";
K._description = "Wartość opisujaca rodzaj artykułu na zadanym urządzeniu (np. rodzaj kodu kreskowego)";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "UXA_Timestamp";
K._type = DBTypes.TIMESTAMP;
Tabela.AddColumn(K);
DBIndex I = new DBIndex();
I = new DBIndex();
I._name = "IX_UXA_ARTID";
I.AddField(1,"UXA_ARTID",false,false);
Tabela.AddIndex(I);
I = new DBIndex();
I._name = "IX_UXA_UPRID";
I.AddField(1,"UXA_UPRID",false,false);
Tabela.AddIndex(I);
I = new DBIndex();
I._name = "PK_UXA_UprXArt";
I._is_unique = true;
I._is_primary_key = true;
I._is_clustered = true;
I._is_constraint = true;
I.AddField(1,"UXA_ID",false,false);
Tabela.AddIndex(I);
DBCheckConstraint C = new DBCheckConstraint();
// The check text "([UXA_PLU]>=(0))" accepts zero as well as positive values. A row with UXA_PLU =
// 0 passes, while -1 is rejected.
C = new DBCheckConstraint();
C._name = "CK_PLUMusiBycWiekszeOdZera";
C._text = "([UXA_PLU]>=(0))";
Tabela.AddCheckConstraint(C);
DBForeignKey F = new DBForeignKey();
F = new DBForeignKey();
F._name = "FK_CD_UXA_UprXArt_ART_Artykuly1";
F._parent_column = "UXA_ARTID";
F._referenced_object = "ART_Artykuly";
F._referenced_column = "ART_ID";
Tabela.AddForeignKey(F);
F = new DBForeignKey();
F._name = "FK_UXA_UprXArt_UPR_UrzadzeniaProgramowalne";
F._parent_column = "UXA_UPRID";
F._referenced_object = "UPR_UrzadzeniaProgramowalne";
F._referenced_column = "UPR_ID";
Tabela.AddForeignKey(F);

            return Tabela;
        }
    }
}
