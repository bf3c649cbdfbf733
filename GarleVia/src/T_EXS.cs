/*
 * Builds the in-memory description of the EXS_EwidencjaStratDefinicjaKlawiszy table: ten columns,
 * a clustered primary key on EXS_ID and six foreign keys. Besides name and type, every column
 * carries a _friendly_name label, and the two system columns are also marked with the HIDE prefix.
 * The method is static and stateless and returns a fresh DBTable on each call. Every column ending
 * in ID other than EXS_ID gets exactly one foreign key, added after the columns and the index.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_EXS
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "EXS_EwidencjaStratDefinicjaKlawiszy";
            DBColumn c;

            c = new DBColumn();
            c._name = "EXS_ID";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            // EXS_ID is hidden yet labelled " ID" with a leading space, while the hidden timestamp
            // below is labelled "<H>"; labels are stored exactly as written.
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = " ID";

            t.AddColumn(c);

            c = new DBColumn();
            // Only EXS_ID, EXS_STAID, EXS_Nr and EXS_Timestamp set _is_nullable to false. The
            // other four link columns and EXS_Opis leave it at DBColumn's default, so their
            // foreign keys apply only when a value is present.
            c._name = "EXS_STAID";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._friendly_name = "Stanowisko";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "EXS_ESRID";
            c._type = DBTypes.INT;
            c._friendly_name = "Rodzaj strat";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "EXS_ARTID";
            c._type = DBTypes.INT;
            c._friendly_name = "Artykuł";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "EXS_KATID";
            c._type = DBTypes.INT;
            c._friendly_name = "Kategoria";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "EXS_ESTID";
            c._type = DBTypes.INT;
            c._friendly_name = "Typ strat";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "EXS_Opis";
            c._type = DBTypes.NVARCHAR_50_;
            c._friendly_name = "Nazwa";

            t.AddColumn(c);

            c = new DBColumn();
            // EXS_Nr is required, but no index here covers it, so this description does not make
            // numbers unique within a station.
            c._name = "EXS_Nr";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._friendly_name = "Numer";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "EXS_OBRID";
            c._type = DBTypes.INT;
            c._friendly_name = "Obrazek";

            t.AddColumn(c);

            c = new DBColumn();
            // Hidden like EXS_ID, and required, as the timestamps in DSO and EXS both are.
            c._name = "EXS_Timestamp";
            c._type = DBTypes.TIMESTAMP;
            c._is_nullable = false;
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = "<H>";

            t.AddColumn(c);

            DBIndex i;

            i = new DBIndex();
            // The sole index is the clustered primary key on EXS_ID.
            i._name = "PK_EXS_EwidencjaStratDefinicjaKlawiszy";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "EXS_ID", false, false);

            t.AddIndex(i);

            DBForeignKey fk;

            // The foreign keys are added in alphabetical order of the referenced table (ART, ESR,
            // EST, KAT, OBR, STA). None depends on another, so the order of these calls only fixes
            // the sequence in which the table receives them.
            fk = new DBForeignKey();
            fk._name = "FK_EXS_EwidencjaStratDefinicjaKlawiszy_ART_Artykuly";
            fk._parent_column = "EXS_ARTID";
            fk._referenced_object = "ART_Artykuly";
            fk._referenced_column = "ART_ID";	

            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_EXS_EwidencjaStratDefinicjaKlawiszy_ESR_EwidencjaStratRodzaje";
            fk._parent_column = "EXS_ESRID";
            fk._referenced_object = "ESR_EwidencjaStratRodzaje";
            fk._referenced_column = "ESR_ID";	

            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_EXS_EwidencjaStratDefinicjaKlawiszy_EST_EwidencjaStratTypyStrat";
            fk._parent_column = "EXS_ESTID";
            fk._referenced_object = "EST_EwidencjaStratTypyStrat";
            fk._referenced_column = "EST_ID";	

            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_EXS_EwidencjaStratDefinicjaKlawiszy_KAT_Kategorie";
            fk._parent_column = "EXS_KATID";
            fk._referenced_object = "KAT_Kategorie";
            fk._referenced_column = "KAT_ID";	

            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_EXS_EwidencjaStratDefinicjaKlawiszy_OBR_Obrazki";
            fk._parent_column = "EXS_OBRID";
            fk._referenced_object = "OBR_Obrazki";
            fk._referenced_column = "OBR_ID";	

            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_EXS_EwidencjaStratDefinicjaKlawiszy_STA_Stanowiska";
            fk._parent_column = "EXS_STAID";
            fk._referenced_object = "STA_Stanowiska";
            fk._referenced_column = "STA_ID";	

            t.AddForeignKey(fk);

            return t;
        }
    }
}
