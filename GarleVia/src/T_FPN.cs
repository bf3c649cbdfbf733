/*
 * Describes the FPN_FormyPlatnosciNominaly table, which holds nominals for payment forms, as a
 * DBTable object. CreateTable fills in the table name, four non-nullable columns, a secondary
 * index and a primary key, two check constraints and one foreign key to the payment forms table,
 * then returns the object. The returned description carries the names, types and keys that hold
 * once it is applied.
 */
using TortaDor;

namespace GarleVia {
    //Tabela:
    //FPN_FormyPlatnosciNominaly 	 	

    //<summary>
    //Tabela z nominałami dla form płatności
    //</summary>
    public class T_FPN {
        public static DBTable CreateTable()
        {
            //TABELA
            DBTable dbTable = new DBTable();
            dbTable._Name = "FPN_FormyPlatnosciNominaly";

            //KOLUMNY
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "FPN_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "FPN_FPLID";
            // TINYINT holds 0 to 255, so nominals can point at no more than 256 distinct
            // payment-form ids. The foreign key below pairs this column with FPL_ID, so the two
            // types must stay compatible if either one changes.
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "FPN_Nominal";
            // DECIMAL(9,2) keeps seven integer and two fractional digits, so the largest nominal
            // is 9999999.99 and a nominal of 50 is stored as 50.00.
            column._type = DBTypes.DECIMAL_9_2_;
            column._is_nullable = false;
            dbTable.AddColumn(column);
            
            column = new DBColumn();
            column._name = "FPN_Timestamp";
            // In SQL Server a timestamp is a row version that the database sets and changes on
            // every update, so the application never writes it. Comparing it shows whether a row
            // changed since it was read. The same column closes most of these table definitions.
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            dbTable.AddColumn(column);

            //INDEKSY
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_FPN_FPLID";
            // The index is not unique, so one payment form can have many nominals, for example
            // rows for 10.00, 20.00 and 50.00 that share one FPN_FPLID. The index serves lookups
            // by payment form.
            index.AddField(1, "FPN_FPLID", false, false);
            dbTable.AddIndex(index);

            index = new DBIndex();
            index._name = "PK_FPN_FormyPlatnosciNominaly";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "FPN_ID", false, false);
            dbTable.AddIndex(index);

            //WAŻNE OGRANICZENIA
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
            checkConstraint = new DBCheckConstraint();
            checkConstraint._name = "CK_FPN_IDWiekszeOdZera";
            // Rejects a row whose id is 0 or negative: inserting FPN_ID = 0 fails, while 1 passes.
            checkConstraint._text = "([FPN_ID]>(0))";
            dbTable.AddCheckConstraint(checkConstraint);

            checkConstraint = new DBCheckConstraint();
            checkConstraint._name = "CK_FPN_NominalWIekszyOdZera";
            // Because the column is also non-nullable, every stored nominal is strictly positive:
            // 0.00 fails and 0.01 passes.
            checkConstraint._text = "([FPN_nominal]>(0))";
            dbTable.AddCheckConstraint(checkConstraint);

            //KLUCZE OBCE
            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_FPN_FormyPlatnosciNominaly_FPL_FormyPlatnosci";
            foreignKey._parent_column = "FPN_FPLID";
            foreignKey._referenced_object = "FPL_FormyPlatnosci";
            // Each FPN_FPLID must match an existing FPL_ID in FPL_FormyPlatnosci, so that table
            // and column must exist before this key can be created.
            foreignKey._referenced_column = "FPL_ID";            
            dbTable.AddForeignKey(foreignKey);

            return dbTable;
        }
    }
}
