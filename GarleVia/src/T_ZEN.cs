/*
 * Builds and returns an in-memory description of one table: its name, eight columns, two indexes,
 * one check constraint and one foreign key. CreateTable is static and fills a fresh DBTable on
 * each call, so callers share no state through it. Each column, index or constraint object is
 * fully set up before it is passed to the table's Add method. The local variable is then pointed
 * at a new instance, so nothing is changed after it has been added.
 */
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
    public class T_ZEN
     {
        public static DBTable CreateTable()
        {

            DBTable oTab = new DBTable();
            // The ZEN prefix in this table name also appears in every column, index and constraint
            // name below.
            oTab._Name = "ZEN_ZestawyNaglowki";
           
            DBColumn oColumn = new DBColumn();
            oColumn = new DBColumn();
            // ZEN_ID is non-nullable and is the primary key. The check constraint added further
            // down also requires it to be greater than zero.
            oColumn._name = "ZEN_ID";
            oColumn._type = DBTypes.INT;
            oColumn._is_nullable = false;
            oColumn._column_prefix = DBColumnPrefixes.HIDE;
            oColumn._friendly_name = "Indeks";
            oColumn._description = "Identyfikator zestawu.";
            oTab.AddColumn(oColumn);

            oColumn = new DBColumn();
            oColumn._name = "ZEN_Skrot";
            oColumn._type = DBTypes.NCHAR_10_;
            oColumn._is_nullable = false;
            oColumn._friendly_name = "Skrót";
            oColumn._description = "Skrót (symbol) nazwy zestawu";
            oTab.AddColumn(oColumn);

            oColumn = new DBColumn();
            oColumn._name = "ZEN_Nazwa";
            oColumn._type = DBTypes.NVARCHAR_50_;
            oColumn._is_nullable = false;
            oColumn._friendly_name = "Nazwa";
            oColumn._description = "Nazwa zestawu";
            oTab.AddColumn(oColumn);

            oColumn = new DBColumn();
            // This non-nullable INT is the parent column of the foreign key to
            // ART_Artykuly.ART_ID, and it carries its own non-unique index.
            oColumn._name = "ZEN_ARTID";
            oColumn._type = DBTypes.INT;
            oColumn._is_nullable = false;
            oColumn._friendly_name = "Nazwa artykułu";
            oColumn._description = "Nazwa artykułu powiązanego z danym zestawem";
            oTab.AddColumn(oColumn);


            oColumn = new DBColumn();
            oColumn._name = "ZEN_DataModyfikacji";
            oColumn._type = DBTypes.SMALLDATETIME;
            oColumn._is_nullable = false;
            // "(getdate())" is a SQL Server default expression. An insert that omits this column
            // stores the server's current date and time as smalldatetime, which keeps minute
            // precision.
            oColumn._default_value = "(getdate())";
            oColumn._column_prefix = DBColumnPrefixes.HIDE;
            oColumn._friendly_name = "Data modyfikacji";
            oColumn._description = "Data ostatniej modyfikacji zestawu.";
            oTab.AddColumn(oColumn);
            oColumn = new DBColumn();
            oColumn._name = "ZEN_Opis";
            // This is the only column that never sets _is_nullable, so its nullability is whatever
            // DBColumn defaults to.
            oColumn._type = DBTypes.NVARCHAR_1000_;
            oColumn._friendly_name = "Opis";
            oColumn._description = "Opis zestawu.";
            oTab.AddColumn(oColumn);

            oColumn = new DBColumn();
            oColumn._name = "ZEN_CzyDomyslny";
            oColumn._type = DBTypes.BIT;
            oColumn._is_nullable = false;
            // With the "((0))" default, a row inserted without this flag gets 0.
            oColumn._default_value = "((0))";
            oColumn._friendly_name = "Domyślny"; 
            oColumn._description = "Czy domyślny zestaw dla artykułu";
            oTab.AddColumn(oColumn);



            oColumn = new DBColumn();
            oColumn._name = "ZEN_Timestamp";
            // SQL Server TIMESTAMP is rowversion. The server sets it on every insert and update,
            // and the application never writes it.
            oColumn._type = DBTypes.TIMESTAMP;
            oColumn._is_nullable = false;
            oTab.AddColumn(oColumn);
         
			DBIndex oIndex = new DBIndex();
            oIndex = new DBIndex();
            oIndex._name = "IX_ZEN_ZestawyNaglowki";
            // This non-unique single-column index on ZEN_ARTID lets queries find all rows for one
            // ZEN_ARTID value without a full scan.
            oIndex.AddField(1, "ZEN_ARTID", false, false);
            oTab.AddIndex(oIndex);
            oIndex = new DBIndex();
            // This unique, clustered primary-key constraint on ZEN_ID orders the table's rows by
            // ZEN_ID and rejects duplicate ids.
            oIndex._name = "PK_ZEN_Zestawy";
            oIndex._is_unique = true;
            oIndex._is_primary_key = true;
            oIndex._is_clustered = true;
            oIndex._is_constraint = true;
            oIndex.AddField(1, "ZEN_ID", false, false);
            oTab.AddIndex(oIndex);
			
			
			

            DBCheckConstraint oCheck = new DBCheckConstraint();
            oCheck = new DBCheckConstraint();
            oCheck._name = "CK_ZEN_IDwiekszeODzera";
            // The text is an SQL expression evaluated on each insert or update: ZEN_ID = 1 passes,
            // while 0 or -5 fails.
            oCheck._text = "([ZEN_ID]>(0))";
            oTab.AddCheckConstraint(oCheck);
		 


            DBForeignKey oFK = new DBForeignKey();
            oFK = new DBForeignKey();
            // An insert or update whose ZEN_ARTID has no matching ART_ID in ART_Artykuly fails in
            // the database.
            oFK._name = "FK_NV_ZEN_ZestawyNaglowki_ART_Artykuly";
            oFK._parent_column = "ZEN_ARTID";
            oFK._referenced_object = "ART_Artykuly";
            oFK._referenced_column = "ART_ID";
            oTab.AddForeignKey(oFK);


            return oTab;
		}

	}
}
