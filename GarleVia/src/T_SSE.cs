/*
 * Describes the SSE_StronySekcje table, which holds the sections of a STY_Strony page, each with a
 * name, a required order number and a kind. CreateTable adds nine columns and a clustered primary
 * key on SSE_ID. It then adds foreign keys to the page, to an OBR_Obrazki image and to an
 * SGL_StronyGalerie gallery. Only the page link is set non-nullable, while the image and gallery
 * links stay at the DBColumn default.
 */
namespace GarleVia
{ 
    public class T_SSE
    {
        public static DBTable CreateTable()
        {
	        DBTable table = new DBTable();
            table._Name = "SSE_StronySekcje";


            DBColumn column = new DBColumn();
		        column = new DBColumn(); 
			        column._name = "SSE_ID";
			        column._type = DBTypes.INT;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "SSE_Nazwa";
			        column._type = DBTypes.NVARCHAR_50_;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // SSE_STYID is required, so once the foreign key below is in place every
			        // section belongs to an existing page. It gets no secondary index here.
			        column._name = "SSE_STYID";
			        column._type = DBTypes.INT;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "SSE_OBRID";
			        column._type = DBTypes.INT;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // SSE_Kolejnosc is a required INT with no default, so each insert must give
			        // the section's position.
			        column._name = "SSE_Kolejnosc";
			        column._type = DBTypes.INT;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "SSE_SGLID";
			        column._type = DBTypes.INT;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // NVARCHAR_MAX_ gives SSE_KodDodatkowy no fixed length limit below the type's
			        // maximum.
			        column._name = "SSE_KodDodatkowy";
			        column._type = DBTypes.NVARCHAR_MAX_;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "SSE_Rodzaj";
			        column._type = DBTypes.TINYINT;
			        column._is_nullable = false;
                    // "((0))" gives SSE_Rodzaj the value 0 when an insert leaves it out.
                    column._default_value = "((0))"; 
                    table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "SSE_Timestamp";
			        column._type = DBTypes.TIMESTAMP;
			        column._is_nullable = false;
			        table.AddColumn(column);


            DBIndex index = new DBIndex();
	            index = new DBIndex(); 
		            index._name = "PK_SSE_StronySekcje";
		            index._is_unique = true;
		            index._is_primary_key = true;
		            index._is_clustered = true;
		            index._is_constraint = true;

                    index.AddField(1, "SSE_ID", false, false);
                table.AddIndex(index);


            DBCheckConstraint checkConstraint = new DBCheckConstraint();

            DBForeignKey foreignKey = new DBForeignKey();
	            // SSE_OBRID and SSE_SGLID are checked against their tables only when they hold a
	            // value, because a foreign key does not check NULL.
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_SSE_StronySekcje_OBR_Obrazki";
		            foreignKey._parent_column = "SSE_OBRID";
		            foreignKey._referenced_object = "OBR_Obrazki";
		            foreignKey._referenced_column = "OBR_ID";
                table.AddForeignKey(foreignKey);
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_SSE_StronySekcje_SGL_StronyGalerie";
		            foreignKey._parent_column = "SSE_SGLID";
		            foreignKey._referenced_object = "SGL_StronyGalerie";
		            foreignKey._referenced_column = "SGL_ID";
                table.AddForeignKey(foreignKey);
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_SSE_StronySekcje_STY_Strony";
		            foreignKey._parent_column = "SSE_STYID";
		            foreignKey._referenced_object = "STY_Strony";
		            foreignKey._referenced_column = "STY_ID";
                table.AddForeignKey(foreignKey);

	        return table;
        }
    }
}
