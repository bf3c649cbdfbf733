/*
 * Describes PUO_PulpityObiekty as a DBTable with thirty-seven columns, a clustered primary key on
 * PUO_ID, and one foreign key, from PUO_PURID to PUR_PulpityRodzajeObiektow. The columns mix
 * DECIMAL_19_9_, NVARCHAR, INT, BIT and TINYINT types, and several carry default text. CreateTable
 * is static and returns a new description on each call.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_PUO
    {
        // = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = =
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "PUO_PulpityObiekty";
            
            // ===============================================================
            // kolumny
            
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "PUO_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            // PUO_PURID is the only column here with a declared foreign key. PUO_PULID, PUO_OBRID
            // and PUO_IDDoNazwy are INT columns with none, so the database does not check that
            // their values exist anywhere.
            column._name = "PUO_PURID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_PULID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Parametr";
            column._type = DBTypes.NVARCHAR_500_;
            table.AddColumn(column);
            
            column = new DBColumn();
            // PUO_X, PUO_Y, PUO_Szerokosc and PUO_Wysokosc are the four DECIMAL_19_9_ columns, all
            // NOT NULL and without a default, so every insert must supply all four.
            column._name = "PUO_X";
            column._type = DBTypes.DECIMAL_19_9_;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Y";
            column._type = DBTypes.DECIMAL_19_9_;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Szerokosc";
            column._type = DBTypes.DECIMAL_19_9_;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Wysokosc";
            column._type = DBTypes.DECIMAL_19_9_;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Opis";
            column._type = DBTypes.NVARCHAR_250_;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_OBRID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_NazwaCzcionki";
            column._type = DBTypes.NVARCHAR_100_;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_KolorCzcionki";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_KolorTla1";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_KolorTla2";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_CzyAutorozmieszczenie";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            // PUO_CzyAutorozmieszczenie, PUO_DomyslnyEnabled and PUO_CzyWidoczny default to 1 and
            // PUO_CzyZwiniety defaults to 0. An insert that names none of them therefore stores 1,
            // 1, 1 and 0.
            column._default_value = "((1))";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_IloscWierszy";
            // PUO_IloscWierszy and PUO_IloscKolumn are TINYINT, which in SQL Server holds 0 to
            // 255, so a value such as 300 is rejected.
            column._type = DBTypes.TINYINT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_IloscKolumn";
            column._type = DBTypes.TINYINT;
            table.AddColumn(column);
            
            // PUO_TabelaDoNazwy and PUO_IDDoNazwy set no nullability and have no foreign key, so
            // nothing here ties the pair to any table.
            column = new DBColumn();
            column._name = "PUO_TabelaDoNazwy";
            column._type = DBTypes.CHAR_3_;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_IDDoNazwy";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_DomyslnyEnabled";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            table.AddColumn(column);
            
            column = new DBColumn();
            // PUO_PUOIDNadrzedny holds an INT, but no foreign key ties it to PUO_ID, so the table
            // does not check that the value names another row.
            column._name = "PUO_PUOIDNadrzedny";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_CzyWidoczny";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Kierunek";
            // PUO_Kierunek defaults to 0 through the same default text form used by the BIT
            // columns.
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_NazwaDrugiejCzcionki";
            column._type = DBTypes.NVARCHAR_100_;
            table.AddColumn(column);
            
            column = new DBColumn();
            // PUO_Kolor1 to PUO_Kolor10 are ten INT columns with no nullability or default set,
            // added in numeric order.
            column._name = "PUO_Kolor1";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Kolor2";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Kolor3";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Kolor4";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Kolor5";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Kolor6";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Kolor7";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Kolor8";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Kolor9";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Kolor10";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_CzyZwiniety";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_PrzypisanieDoWyswietlania";
            column._type = DBTypes.NVARCHAR_250_;
            column._is_nullable = false;
            // The default "((0))" is numeric but the column is NVARCHAR_250_, so SQL Server
            // converts it, and a row inserted without this column stores the text "0".
            column._default_value = "((0))";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PUO_Timestamp";
            // Server-maintained rowversion that changes on each insert and update, so callers
            // write the other columns and only read this one.
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            
            
            // ===============================================================
            // indeksy
            DBIndex index = new DBIndex();
            // PUO_ID is the only indexed column; PUO_PURID, PUO_PULID and PUO_PUOIDNadrzedny have
            // no index declared here.
            index = new DBIndex();
            index._name = "PK_PUO_PulpityObiekty";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "PUO_ID", false, false);
            table.AddIndex(index);
            
            
            // ===============================================================
            // ograniczenia sprawdzajace (Check Constraints)
            DBCheckConstraint checkconstraint = new DBCheckConstraint();
            
            // ===============================================================
            // klucze obce
            DBForeignKey foreignkey = new DBForeignKey();
            // This foreign key makes every PUO_PURID value, which is INT and NOT NULL, match an
            // existing PUR_ID.
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_PUO_PulpityObiekty_PUR_PulpityRodzajeObiektow";
            foreignkey._parent_column = "PUO_PURID";
            foreignkey._referenced_object = "PUR_PulpityRodzajeObiektow";
            foreignkey._referenced_column = "PUR_ID";
            table.AddForeignKey(foreignkey);
            
            
            return table;
        }
    }
}
