/*
 * Describes the SAU_SposobyAutoryzacjiTransakcji table, which holds the settings for one way of
 * authorizing a transaction through an SAT_SystemyAutoryzacjiTransakcji system. Every column
 * except SAU_Timestamp gets a Polish friendly name, and most also get a description. CreateTable
 * then adds secondary indexes on SAU_SATID and on two blocking flags. It also adds a clustered
 * primary key on the TINYINT SAU_ID and one foreign key to the system table.
 */
namespace GarleVia
{ 
    public class T_SAU
    {
        public static DBTable CreateTable()
        {
	        DBTable table = new DBTable();
            table._Name = "SAU_SposobyAutoryzacjiTransakcji";


            DBColumn column = new DBColumn();
		        column = new DBColumn(); 
			        column._name = "SAU_ID";
			        column._type = DBTypes.TINYINT;
			        column._is_nullable = false;
			        // SAU_ID is marked with DBColumnPrefixes.HIDE, and SAU_Haslo below is the only
			        // column marked PASSWORD.
			        column._column_prefix = DBColumnPrefixes.HIDE;
			        column._friendly_name = @"Identyfikator";
			        column._description = @" Identyfikator sposobu autoryzacji transakcji";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "SAU_Nazwa";
			        column._type = DBTypes.NVARCHAR_50_;
			        column._is_nullable = false;
			        column._friendly_name = @"Nazwa";
			        column._description = @"Nazwa sposobu autoryzacji";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // SAU_SATID is SMALLINT, so SAT_ID must be SMALLINT too for the foreign key at
			        // the end to be created.
			        column._name = "SAU_SATID";
			        column._type = DBTypes.SMALLINT;
			        column._is_nullable = false;
			        column._friendly_name = @"System";
			        column._description = @" System autoryzujący transakcję";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // Per their descriptions, SAU_Serwer and SAU_KatalogWymiany are filled only
			        // when the chosen system needs a server or an exchange directory. Neither they
			        // nor the connection columns after them are set non-nullable here.
			        column._name = "SAU_Serwer";
			        column._type = DBTypes.NVARCHAR_200_;
			        column._friendly_name = @"Serwer";
			        column._description = @"Serwer autoryzujący (wypełnić, gdy system wymaga wskazania serwera autoryzującego)";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "SAU_KatalogWymiany";
			        column._type = DBTypes.NVARCHAR_200_;
			        column._friendly_name = @"Katalog";
			        column._description = @"Katolog wymiany (wypełnić gdy system wymaga autoryzacji przez katalog)";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "SAU_Port";
			        column._type = DBTypes.INT;
			        column._friendly_name = @"Port";
			        column._description = @"Numer portu przez który następuje komunikacja z systemem autoryzującym";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "SAU_Baza";
			        column._type = DBTypes.NVARCHAR_50_;
			        column._friendly_name = @"Baza";
			        column._description = @"Nazwa bazy SQL znajdującej się na serwerze, która zostanie wykorzystana do autoryzacji";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "SAU_User";
			        column._type = DBTypes.NVARCHAR_50_;
			        column._friendly_name = @"Użytkownik";
			        column._description = @"Nazwa użytkownik służący do autoryzowania transakcji lub połącznia z serwerem";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // SAU_Haslo holds the connection or authorization password as NVARCHAR(50), up
			        // to 50 characters, tagged with the PASSWORD prefix.
			        column._name = "SAU_Haslo";
			        column._type = DBTypes.NVARCHAR_50_;
			        column._column_prefix = DBColumnPrefixes.PASSWORD;
			        column._friendly_name = @"Hasło";
			        column._description = @"Hasło użytkownika służące do autoryzowania transakcji lub połącznia z serwerem";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // NVARCHAR(3000) allows up to 3000 characters for the extra parameters, and
			        // SAU_ZmianaFormyPlatnosci uses the same size.
			        column._name = "SAU_DodatkoweParametry";
			        column._type = DBTypes.NVARCHAR_3000_;
			        column._friendly_name = @"Parametry";
			        column._description = @"Dodatkowe parametry potrzebne do komunikacji z systemem";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // The four flags are non-nullable with defaults. Blocking of order printing
			        // and of stock issue start off (0), while limit blocking and authorization on
			        // entering bill closing start on (1).
			        column._name = "SAU_CzyBlokowacWydrukZamowien";
			        column._type = DBTypes.BIT;
			        column._is_nullable = false;
                    column._default_value = "((0))"; 
                    column._friendly_name = @"Blokowanie zamówień";
			        column._description = @"Czy dla rachunku z przypisaną formą płatności związaną z tym typem autoryzacji blokować wydruk zamówień na produkcji (w kuchni)";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "SAU_CzyBlokowacRozchod";
			        column._type = DBTypes.BIT;
			        column._is_nullable = false;
                    column._default_value = "((0))"; 
                    column._friendly_name = @"Blokowanie rozchodu";
			        column._description = @"Czy dla rachunku z przypisaną formą płatności związaną z tym typem autoryzacji blokować rozchód surowców z magazynów";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "SAU_CzyBlokowacLimit";
			        column._type = DBTypes.BIT;
			        column._is_nullable = false;
                    column._default_value = "((1))"; 
                    column._friendly_name = @"Czy blokować przekroczenie limitu ?";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie";
			        column._type = DBTypes.BIT;
			        column._is_nullable = false;
                    column._default_value = "((1))"; 
                    column._friendly_name = @"Autoryzacja przy wejściu w zamknięcie";
			        column._description = @"Czy wykonywać autoryzację przy wejściu w ekran zamknięcia rachunku w POS.";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "SAU_ZmianaFormyPlatnosci";
			        // SAU_ZmianaFormyPlatnosci has a friendly name but no description and no
			        // default.
			        column._type = DBTypes.NVARCHAR_3000_;
			        column._friendly_name = @"Automatyczna zmiana formy pł.";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // SAU_Timestamp is the only column without a friendly name or description.
			        column._name = "SAU_Timestamp";
			        column._type = DBTypes.TIMESTAMP;
			        column._is_nullable = false;
			        table.AddColumn(column);


            DBIndex index = new DBIndex();
	            index = new DBIndex(); 
		            // IX_SAU_CZyBloko indexes SAU_CzyBlokowacRozchod and IX_SAUCZYBWYDR indexes
		            // SAU_CzyBlokowacWydrukZamowien, so lookups by either flag can use an index;
		            // SAU_CzyBlokowacLimit has none.
		            index._name = "IX_SAU_CZyBloko";

                    index.AddField(1, "SAU_CzyBlokowacRozchod", false, false);
                table.AddIndex(index);
	            index = new DBIndex(); 
		            // This index on the foreign key column serves lookups of authorization methods
		            // by system.
		            index._name = "IX_SAU_SATID";

                    index.AddField(1, "SAU_SATID", false, false);
                table.AddIndex(index);
	            index = new DBIndex(); 
		            index._name = "IX_SAUCZYBWYDR";

                    index.AddField(1, "SAU_CzyBlokowacWydrukZamowien", false, false);
                table.AddIndex(index);
	            // SAU_ID is a TINYINT key, so the table can hold at most 256 rows, with ids 0 to
	            // 255.
	            index = new DBIndex(); 
		            index._name = "PK_SAU_SposobyAutoryzacjiTransakcji";
		            index._is_unique = true;
		            index._is_primary_key = true;
		            index._is_clustered = true;
		            index._is_constraint = true;

                    index.AddField(1, "SAU_ID", false, false);
                table.AddIndex(index);


            DBCheckConstraint checkConstraint = new DBCheckConstraint();

            DBForeignKey foreignKey = new DBForeignKey();
	            // Every row must name an existing system, since SAU_SATID is non-nullable and this
	            // key checks it against SAT_SystemyAutoryzacjiTransakcji.
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_SAU_SposobyAutoryzacjiTransakcji_SAT_SystemyAutoryzacjiTransakcji";
		            foreignKey._parent_column = "SAU_SATID";
		            foreignKey._referenced_object = "SAT_SystemyAutoryzacjiTransakcji";
		            foreignKey._referenced_column = "SAT_ID";
                table.AddForeignKey(foreignKey);

	        return table;
        }
    }
}
