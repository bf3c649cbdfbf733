/*
 * Builds a DBTable description of SXR_SspXFrb, a link table whose rows each join one SXR_SSPID
 * value to one SXR_FRBID value. Both columns are required and both are checked by foreign keys.
 * The two link columns carry friendly names and description texts, and each has its own index next
 * to the clustered primary key on SXR_ID. Each call returns a new DBTable.
 */
namespace GarleVia
{
    public class T_SXR
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "SXR_SspXFrb";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "SXR_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            // As in RXB_RopXRozXArt, only the ID column gets DBColumnPrefixes.HIDE; here its
            // friendly name is the literal text <H>.
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "<H>";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SXR_SSPID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Stanowisko sprzedaży";
            column._description = "Identyfikator stanowiska sprzedaży, dla którego wykonuje się powiązanie. ";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SXR_FRBID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Forma rabatowania";
            column._description = "Identyfikator formy rabatowania, dla którego wykonuje się powiązanie. ";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SXR_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            // Both indexes hold a single column and leave _is_unique unset. Lookups from either
            // side are indexed, but nothing here makes a SSPID and FRBID pair unique, unlike the
            // pair index in RXB_RopXRozXArt.
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_SXR_FRBID";
            index.AddField(1, "SXR_FRBID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_SXR_SSPID";
            index.AddField(1, "SXR_SSPID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_SXR_SspXFrb";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "SXR_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint check_constraint = new DBCheckConstraint();
            // SXR_FRBID points at FRB_ID, and SXR_SSPID points at SSP_ID, the same key that
            // SCN_SSPID references.
            DBForeignKey foreign_key = new DBForeignKey();
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_CD_SXR_SspXFrb_FRB_FormyRabatowania";
            foreign_key._parent_column = "SXR_FRBID";
            foreign_key._referenced_object = "FRB_FormyRabatowania";
            foreign_key._referenced_column = "FRB_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_CD_SXR_SspXFrb_SSP_StanowiskaSprzedazy";
            foreign_key._parent_column = "SXR_SSPID";
            foreign_key._referenced_object = "SSP_StanowiskaSprzedazy";
            foreign_key._referenced_column = "SSP_ID";
            table.AddForeignKey(foreign_key);
            return table;
        }
    }
}
