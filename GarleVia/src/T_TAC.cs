/*
 * Describes the TAC_TaryfyCeny table, which holds the price entries of a TAR_Taryfy tariff. Each
 * entry covers a dialled number prefix, a weekday and an hour range, and gives a cost per impulse
 * and the impulse length in seconds. CreateTable adds the columns and a five-column secondary
 * index over those selection fields. It then adds a clustered primary key on TAC_ID and a foreign
 * key to the tariff.
 */
namespace GarleVia
{ 
    public class T_TAC
    {
        public static DBTable CreateTable()
        {
	        DBTable table = new DBTable();
            table._Name = "TAC_TaryfyCeny";


            DBColumn column = new DBColumn();
		        column = new DBColumn(); 
			        column._name = "TAC_ID";
			        column._type = DBTypes.INT;
			        column._is_nullable = false;
			        column._column_prefix = DBColumnPrefixes.HIDE;
			        column._friendly_name = @"ID";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // TAC_TARID is TINYINT, so TAR_ID must be TINYINT as well for the foreign key
			        // below to be created.
			        column._name = "TAC_TARID";
			        column._type = DBTypes.TINYINT;
			        column._is_nullable = false;
			        column._friendly_name = @"Rodzaj taryfy";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // VARCHAR(50) stores the number prefix as non-Unicode text of up to 50
			        // characters.
			        column._name = "TAC_PoczatekNumeruWybieranego";
			        column._type = DBTypes.VARCHAR_50_;
			        column._is_nullable = false;
			        column._friendly_name = @"Początek numeru";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "TAC_DzienTygodnia";
			        column._type = DBTypes.TINYINT;
			        column._friendly_name = @"Dzień tygodnia";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // TAC_OdGodziny and TAC_DoGodziny are required TINYINT values, which SQL
			        // Server limits to 0 through 255.
			        column._name = "TAC_OdGodziny";
			        column._type = DBTypes.TINYINT;
			        column._is_nullable = false;
			        column._friendly_name = @"Od godziny";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "TAC_DoGodziny";
			        column._type = DBTypes.TINYINT;
			        column._is_nullable = false;
			        column._friendly_name = @"Do godziny";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // TAC_ImpulsCoSekund sets no nullability, unlike TAC_Koszt1Impulsu, which is
			        // required.
			        column._name = "TAC_ImpulsCoSekund";
			        column._type = DBTypes.INT;
			        column._friendly_name = @"Impuls co sekund";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // DECIMAL(9,5) keeps five decimals and four integer digits, so the largest
			        // impulse cost is 9999.99999, and 0.25 is stored as 0.25000.
			        column._name = "TAC_Koszt1Impulsu";
			        column._type = DBTypes.DECIMAL_9_5_;
			        column._is_nullable = false;
			        column._friendly_name = @"Koszt impulsu";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "TAC_Timestamp";
			        column._type = DBTypes.TIMESTAMP;
			        column._is_nullable = false;
			        table.AddColumn(column);


            DBIndex index = new DBIndex();
	            index = new DBIndex(); 
		            index._name = "IX_TAC_TARID";

                    index.AddField(1, "TAC_TARID", false, false);
                    // Key order follows the field numbers 1 to 5, so a lookup that fixes TAC_TARID
                    // and then the prefix can seek on this index. A search by hour alone cannot
                    // seek on it.
                    index.AddField(2, "TAC_PoczatekNumeruWybieranego", false, false);
                    index.AddField(3, "TAC_DzienTygodnia", false, false);
                    index.AddField(4, "TAC_OdGodziny", false, false);
                    index.AddField(5, "TAC_DoGodziny", false, false);
                table.AddIndex(index);
	            index = new DBIndex(); 
		            index._name = "PK_TAC_TaryfyCeny";
		            index._is_unique = true;
		            index._is_primary_key = true;
		            index._is_clustered = true;
		            index._is_constraint = true;

                    index.AddField(1, "TAC_ID", false, false);
                table.AddIndex(index);


            DBCheckConstraint checkConstraint = new DBCheckConstraint();

            DBForeignKey foreignKey = new DBForeignKey();
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_TAC_TaryfyCeny_TAR_Taryfy";
		            foreignKey._parent_column = "TAC_TARID";
		            foreignKey._referenced_object = "TAR_Taryfy";
		            foreignKey._referenced_column = "TAR_ID";
                table.AddForeignKey(foreignKey);

	        return table;
        }
    }
}
