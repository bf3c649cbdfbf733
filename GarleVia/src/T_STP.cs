/*
 * Builds and returns a DBTable description for STP_StanowiskaProdukcji with eight columns, a
 * clustered primary key on STP_ID, and four foreign keys that each tie one warehouse column to
 * MAG_Magazyny.MAG_ID. Each call constructs a new DBTable and new column, index and key objects,
 * and the method reads no fields of its own.
 */
namespace GarleVia
{
    public class T_STP
    {
        public static DBTable CreateTable()
        {
            DBTable Tabela = new DBTable();
            Tabela._Name = "STP_StanowiskaProdukcji";

DBColumn K = new DBColumn();
K = new DBColumn();
K._name = "STP_ID";
K._type = DBTypes.INT;
K._is_nullable = false;
K._column_prefix = DBColumnPrefixes.HIDE;
K._friendly_name = " ID";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "STP_Nr";
K._type = DBTypes.INT;
K._is_nullable = false;
K._friendly_name = "Numer";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "STP_Nazwa";
K._type = DBTypes.NVARCHAR_50_;
K._is_nullable = false;
K._friendly_name = "Nazwa";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "STP_MAGIDPobraniaSurowcow";
K._type = DBTypes.INT;
K._is_nullable = false;
K._friendly_name = "Magazyn pobrania surowców";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "STP_MAGIDDostarczeniaPolproduktow";
K._type = DBTypes.INT;
K._is_nullable = false;
K._friendly_name = "Magazyn dostarczenia połproduktów";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "STP_MAGIDProduktowGotowych";
K._type = DBTypes.INT;
K._is_nullable = false;
K._friendly_name = "Magazyn wyrobów gotowych";
Tabela.AddColumn(K);
// A new DBColumn is made for each column, so any field not set here keeps DBColumn's default
// rather than the previous column's value. This column sets no _is_nullable, so unlike the three
// warehouse columns above it does not get false.
K = new DBColumn();
K._name = "STP_MAGIDSPrawdzaniaStanuProduktu";
K._type = DBTypes.INT;
K._friendly_name = "Magazyn do sprawdzania stanu";
Tabela.AddColumn(K);
K = new DBColumn();
K._name = "STP_Timestamp";
K._type = DBTypes.TIMESTAMP;
Tabela.AddColumn(K);
DBIndex I = new DBIndex();
I = new DBIndex();
I._name = "PK_STP_StanowiskaProdukcji";
I._is_unique = true;
I._is_primary_key = true;
I._is_clustered = true;
I._is_constraint = true;
I.AddField(1,"STP_ID",false,false);
Tabela.AddIndex(I);
DBCheckConstraint C = new DBCheckConstraint();
DBForeignKey F = new DBForeignKey();
// The numeric suffixes on these key names do not follow column order. The unsuffixed key is on
// STP_MAGIDDostarczeniaPolproduktow and suffix 1 is on STP_MAGIDPobraniaSurowcow, so match keys by
// _parent_column, not by suffix.
F = new DBForeignKey();
F._name = "FK_STP_StanowiskaProdukcji_MAG_Magazyny";
F._parent_column = "STP_MAGIDDostarczeniaPolproduktow";
F._referenced_object = "MAG_Magazyny";
F._referenced_column = "MAG_ID";
Tabela.AddForeignKey(F);
F = new DBForeignKey();
F._name = "FK_STP_StanowiskaProdukcji_MAG_Magazyny1";
F._parent_column = "STP_MAGIDPobraniaSurowcow";
F._referenced_object = "MAG_Magazyny";
F._referenced_column = "MAG_ID";
Tabela.AddForeignKey(F);
F = new DBForeignKey();
F._name = "FK_STP_StanowiskaProdukcji_MAG_Magazyny2";
F._parent_column = "STP_MAGIDProduktowGotowych";
F._referenced_object = "MAG_Magazyny";
F._referenced_column = "MAG_ID";
Tabela.AddForeignKey(F);
F = new DBForeignKey();
F._name = "FK_STP_StanowiskaProdukcji_MAG_Magazyny3";
F._parent_column = "STP_MAGIDSPrawdzaniaStanuProduktu";
F._referenced_object = "MAG_Magazyny";
F._referenced_column = "MAG_ID";
Tabela.AddForeignKey(F);

            return Tabela;
        }
    }
}
