/*
 * Describes the SCV_SchematyDekretacjiOpisVAT table as a DBTable with nine columns and a clustered
 * primary key on SCV_ID. It adds a non-unique index on each of the five lookup columns and a
 * foreign key from each of those columns to its parent table. Only the name, document kind and VAT
 * description are required; warehouse, sales point, category and accounting value type may be left
 * empty. Each object is created fresh, filled, then handed to AddColumn, AddIndex or AddForeignKey
 * on the same tab, which CreateTable returns.
 */
namespace GarleVia {
    public class T_SCV
    {
        public static DBTable CreateTable() {
            DBTable tab = new DBTable();
            tab._Name = "SCV_SchematyDekretacjiOpisVAT";
            DBColumn field = new DBColumn();

            field = new DBColumn();
            field._name = "SCV_ID";
            field._type = DBTypes.INT;
            field._is_nullable = false;
            field._column_prefix = DBColumnPrefixes.HIDE;
            field._friendly_name = @" ID rekordu";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "SCV_Nazwa";
            field._type = DBTypes.NVARCHAR_50_;
            field._is_nullable = false;
            field._friendly_name = "Nazwa";
            tab.AddColumn(field);

            field = new DBColumn();
            // TINYINT, so values run 0 to 255. Not nullable, so every scheme names a document kind
            // through the DOR_DokumentyRodzaje foreign key below.
            field._name = "SCV_DORID";
            field._type = DBTypes.TINYINT;
            field._is_nullable = false;
            field._friendly_name = "Dokument";
            tab.AddColumn(field);

            field = new DBColumn();
            // Nullable, so when left empty the MAG_Magazyny foreign key does not restrict the row.
            // SCV_SSPID, SCV_KATID and SCV_TWKID work the same way.
            field._name = "SCV_MAGID";
            field._type = DBTypes.INT;
            field._friendly_name = "Magazyn";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "SCV_SSPID";
            field._type = DBTypes.INT;
            field._friendly_name = "Punkt sprzedaży";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "SCV_KATID";
            field._type = DBTypes.INT;
            field._friendly_name = "Kategoria";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "SCV_TWKID";
            field._type = DBTypes.TINYINT;
            field._friendly_name = "Typ wartości księgowej";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "SCV_OpisVAT";
            field._type = DBTypes.NVARCHAR_50_;
            field._is_nullable = false;
            field._friendly_name = "Opis VAT";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "SCV_Timestamp";
            field._type = DBTypes.TIMESTAMP;
            field._column_prefix = DBColumnPrefixes.HIDE;
            field._friendly_name = " Timestamp";
            tab.AddColumn(field);

            DBIndex index = new DBIndex();

            // Each of the five IX_ indexes covers a single foreign key column. None sets
            // _is_unique, so several schemes may share the same warehouse, sales point, category,
            // document kind or value type.
            index = new DBIndex();
            index._name = "IX_SCV_SSPID";
            index.AddField(1, "SCV_SSPID");
            tab.AddIndex(index);

            index = new DBIndex();
            index._name = "IX_SCVDORID";
            index.AddField(1, "SCV_DORID");
            tab.AddIndex(index);

            index = new DBIndex();
            index._name = "IX_SCVKATID";
            index.AddField(1, "SCV_KATID");
            tab.AddIndex(index);

            index = new DBIndex();
            index._name = "IX_SCVMAGID";
            index.AddField(1, "SCV_MAGID");
            tab.AddIndex(index);

            index = new DBIndex();
            index._name = "IX_SCVTWKID";
            index.AddField(1, "SCV_TWKID");
            tab.AddIndex(index);

            // The primary key sets both _is_primary_key and _is_constraint and is clustered. It is
            // the only unique index here, so SCV_ID alone identifies a row.
            index = new DBIndex();
            index._name = "PK_SCV_SchematyDekretacjiOpisVAT";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "SCV_ID");
            tab.AddIndex(index);

            DBCheckConstraint cons = new DBCheckConstraint();



            DBForeignKey fk = new DBForeignKey();

            // Each foreign key is described by name, child column, parent table and parent column
            // only. No delete or update behaviour is set on any of them.
            fk = new DBForeignKey();
            fk._name = "FK_SCV_SchematyDekretacjiOpisVAT_DOR_DokumentyRodzaje";
            fk._parent_column = "SCV_DORID";
            fk._referenced_object = "DOR_DokumentyRodzaje";
            fk._referenced_column = "DOR_ID";
            tab.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SCV_SchematyDekretacjiOpisVAT_KAT_Kategorie";
            fk._parent_column = "SCV_KATID";
            fk._referenced_object = "KAT_Kategorie";
            fk._referenced_column = "KAT_ID";
            tab.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SCV_SchematyDekretacjiOpisVAT_MAG_Magazyny";
            fk._parent_column = "SCV_MAGID";
            fk._referenced_object = "MAG_Magazyny";
            fk._referenced_column = "MAG_ID";
            tab.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SCV_SchematyDekretacjiOpisVAT_SSP_StanowiskaSprzedazy";
            fk._parent_column = "SCV_SSPID";
            fk._referenced_object = "SSP_StanowiskaSprzedazy";
            fk._referenced_column = "SSP_ID";
            tab.AddForeignKey(fk);

            // SCV_TWKID is TINYINT, so only parent rows with TWK_ID from 0 to 255 can be
            // referenced through it.
            fk = new DBForeignKey();
            fk._name = "FK_SCV_SchematyDekretacjiOpisVAT_TWK_TypyWartosciKsiegowych";
            fk._parent_column = "SCV_TWKID";
            fk._referenced_object = "TWK_TypyWartosciKsiegowych";
            fk._referenced_column = "TWK_ID";
            tab.AddForeignKey(fk);


            return tab;
        }
    }
}
