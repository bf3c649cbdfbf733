
/*
 * Produces the schema definition of the per-language resource description table: CreateTable
 * builds a new DBTable, adds six columns, a clustered primary key on ZSM_ID and two foreign keys,
 * to JEZ_Jezyki and to ZAS_Zasoby, then returns it without keeping any state.
 */
namespace GarleVia
{
    public class T_ZSM
    {
        public static DBTable CreateTable()
        {
            // Builds the table holding a name and a description of a resource for each language.
            DBTable d_table = new DBTable();

            d_table._Name = "ZSM_ZasobyMiedzynarodoweOpisy";

            DBColumn di_column;
            di_column = new DBColumn();
            di_column._name = "ZSM_ID";
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            // HIDE and the friendly name mark the key for display code; of the six columns, only
            // the key, language, name and description get friendly names.
            di_column._column_prefix = DBColumnPrefixes.HIDE;
            di_column._friendly_name = "ID";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZSM_ZASID";
            // INT to match ZAS_ID, which the second foreign key checks; required, so each
            // description belongs to an existing resource.
            di_column._type = DBTypes.INT;
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZSM_JEZID";
            // TINYINT to match JEZ_ID in JEZ_Jezyki.
            di_column._type = DBTypes.TINYINT;
            di_column._is_nullable = false;
            di_column._friendly_name = "Język";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZSM_Nazwa";
            di_column._type = DBTypes.NVARCHAR_50_;
            // Required and limited to 50 characters, while the description allows 1000.
            di_column._is_nullable = false;
            di_column._friendly_name = "Nazwa";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZSM_Opis";
            // Up to 1000 characters and non-nullable, so a resource with no description must store
            // an empty string.
            di_column._type = DBTypes.NVARCHAR_1000_;
            di_column._is_nullable = false;
            di_column._friendly_name = "Opis";
            d_table.AddColumn(di_column);

            di_column = new DBColumn();
            di_column._name = "ZSM_Timestamp";
            di_column._type = DBTypes.TIMESTAMP;
            // SQL Server rowversion, set by the server on each insert and update.
            di_column._is_nullable = false;
            d_table.AddColumn(di_column);

            DBIndex di_index;
            di_index = new DBIndex();
            // Only the primary key is indexed. With no unique index on resource and language, one
            // resource may have several rows in the same language.
            di_index._name = "PK_ZSM_ZasobyMiedzynarodoweOpisy";
            di_index._is_unique = true;
            di_index._is_primary_key = true;
            di_index._is_clustered = true;
            di_index._is_constraint = true;
            di_index.AddField(1, "ZSM_ID", false, false);
            d_table.AddIndex(di_index);

            DBCheckConstraint di_check;

            DBForeignKey di_fk;
            di_fk = new DBForeignKey();

            // ZSM_JEZID is required, so each row must name an existing language from JEZ_Jezyki.
            di_fk = new DBForeignKey();
            di_fk._name = "FK_ZSM_ZasobyMiedzynarodoweOpisy_JEZ_Jezyki";
            di_fk._parent_column = "ZSM_JEZID";
            di_fk._referenced_object = "JEZ_Jezyki";
            di_fk._referenced_column = "JEZ_ID";
            d_table.AddForeignKey(di_fk);

            // di_fk is pointed at a new object instead of being edited, so the language key keeps
            // the settings it had when added.
            di_fk = new DBForeignKey();
            di_fk._name = "FK_ZSM_ZasobyMiedzynarodoweOpisy_ZAS_Zasoby";
            di_fk._parent_column = "ZSM_ZASID";
            di_fk._referenced_object = "ZAS_Zasoby";
            di_fk._referenced_column = "ZAS_ID";
            d_table.AddForeignKey(di_fk);

            return d_table;
        }


    }
}
