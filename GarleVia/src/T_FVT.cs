/*
 * Describes the small FVT_FakturyVATRejestryTypy dictionary of VAT invoice register types, such as
 * purchase and sale. CreateTable builds a non-nullable id, a short symbol and a name, adds a
 * clustered primary key on the id, and returns the table with no check constraints or foreign
 * keys.
 */
using TortaDor;
namespace GarleVia {
    //Tabela:
    //FVT_FakturyVATRejestryTypy 	 	

    //<summary>
    //Typ rejestru faktur VAT: zakupu, sprzedaży
    //</summary>
    public class T_FVT {
        public static DBTable CreateTable()
        {
            //TABELA
            DBTable dbTable = new DBTable();
            dbTable._Name = "FVT_FakturyVATRejestryTypy";

            //KOLUMNY
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "FVT_ID";
            // TINYINT limits the id to 0 to 255, which caps how many register types can exist.
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Indeks";
            column._description = "Identyfikator tabeli typów rejestrów faktur VAT.";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "FVT_Skrot";
            // NCHAR(10) is fixed length: a symbol shorter than ten characters is padded with
            // spaces, and a longer one does not fit.
            column._type = DBTypes.NCHAR_10_;
            column._is_nullable = false;
            column._friendly_name = "Symbol";
            column._description = " Symbol/skrót nazwy typu rejestru faktur VAT.";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "FVT_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            column._description = " Typ rejestru faktur VAT (sprzedaż, zakup)";
            dbTable.AddColumn(column);

            //INDEKSY
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_FVT_FakturyVATRejestryTypy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            // The primary key is the only index, so searches by symbol or name have no index to
            // use.
            index.AddField(1, "FVT_ID", false, false);
            dbTable.AddIndex(index);

            //WAŻNE OGRANICZENIA
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
			
            //KLUCZE OBCE
            DBForeignKey foreignKey = new DBForeignKey();            

            return dbTable;
        }
    }
}
