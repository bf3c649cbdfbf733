/*
 * Builds a DBTable description for SXK_SspXKat, whose rows pair an SSP_StanowiskaSprzedazy row
 * with a KAT_Kategorie row. The pairing uses two required INT columns backed by foreign keys.
 * Besides the clustered primary key on SXK_ID, it adds a separate index on each link column, so
 * lookups from either side have an index to use. A required TIMESTAMP column completes the row.
 */
namespace GarleVia
{
    public class T_SXK
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "SXK_SspXKat";

            DBColumn col = new DBColumn();

            col = new DBColumn();
            col._name = "SXK_ID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = "ID";
            col._description = "Identyfikator tabeli powiązań stanowisk sprzedaży z kategoriami";   
            table.AddColumn(col);

            // SXK_SSPID and SXK_KATID are both required, so every link row names one stand and one
            // category. No index here covers the pair, so the definition alone does not stop the
            // same pair from being stored twice.
            col = new DBColumn();
            col._name = "SXK_SSPID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Stanowisko sprzedaży";
            col._description = "Identyfikator stanowiska sprzedaży, dla którego wykonuje się powiązanie. ";   
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SXK_KATID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Kategoria";
            col._description = "Identyfikator kategorii, dla której wykonuje się powiązanie. ";   
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SXK_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);

            DBIndex inx = new DBIndex();
            // The two single-column indexes set only a name and one field. _is_unique,
            // _is_clustered and the key flags stay at whatever DBIndex defaults to.
            inx = new DBIndex();
            inx._name = "IX_SXK_KATID";
            inx.AddField(1, "SXK_KATID", false, false);
            table.AddIndex(inx);
            inx = new DBIndex();
            inx._name = "IX_SXK_SSPID";
            inx.AddField(1, "SXK_SSPID", false, false);
            table.AddIndex(inx);
            inx = new DBIndex();
            inx._name = "PK_SXK_SspXKat";
            inx._is_unique = true;
            inx._is_primary_key = true;
            inx._is_clustered = true;
            inx._is_constraint = true;
            inx.AddField(1, "SXK_ID", false, false);
            table.AddIndex(inx);

            DBCheckConstraint chck = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();

            // Each foreign key names its parent column and its target by string. These strings
            // must match SXK_KATID above and the KAT_ID column of KAT_Kategorie.
            fk = new DBForeignKey();
            fk._name = "FK_CD_SXK_SspXKat_KAT_Kategorie";
            fk._parent_column = "SXK_KATID";
            fk._referenced_object = "KAT_Kategorie";
            fk._referenced_column = "KAT_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_CD_SXK_SspXKat_SSP_StanowiskaSprzedazy";
            fk._parent_column = "SXK_SSPID";
            fk._referenced_object = "SSP_StanowiskaSprzedazy";
            fk._referenced_column = "SSP_ID";
            table.AddForeignKey(fk);

            return table;
        }
    }
}
