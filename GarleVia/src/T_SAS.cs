/*
 * Builds SAS_SposobyAutoryzacjiTransakcjiStanowiska and returns it. Each row ties an
 * SAU_SposobyAutoryzacjiTransakcji row and a parameter string to an STA_Stanowiska row.
 * CreateTable adds five non-null columns, a clustered primary key on SAS_ID and foreign keys from
 * SAS_SAUID and SAS_STAID.
 */
namespace GarleVia
{
    public class T_SAS
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "SAS_SposobyAutoryzacjiTransakcjiStanowiska";
            DBColumn c = new DBColumn();
            c = new DBColumn();
            c._name = "SAS_ID";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            // SAS_ID and SAS_SAUID carry DBColumnPrefixes.HIDE; SAS_STAID and SAS_Parametry do
            // not. The friendly names of the first two begin with a space.
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = " ID";

            t.AddColumn(c);

            c = new DBColumn();
            // SAS_SAUID is TINYINT, so the SAU_ID it references must also be TINYINT for the
            // foreign key below. That allows at most 256 distinct referenced values.
            c._name = "SAS_SAUID";
            c._type = DBTypes.TINYINT;
            c._is_nullable = false;
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = " Sposób autoryzacji";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SAS_STAID";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._friendly_name = "Stanowisko";

            t.AddColumn(c);

            c = new DBColumn();
            // SAS_Parametry is non-null with no default. Each insert must supply a string of up to
            // 500 characters, and an empty string is allowed.
            c._name = "SAS_Parametry";
            c._type = DBTypes.NVARCHAR_500_;
            c._is_nullable = false;
            c._friendly_name = "Parametry";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "SAS_Timestamp";
            c._type = DBTypes.TIMESTAMP;
            c._is_nullable = false;

            t.AddColumn(c);

            DBIndex i = new DBIndex();
            i = new DBIndex();
            i._name = "PK_SAS_SposobyAutoryzacjiTransakcjiStanowiska";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "SAS_ID", false, false);

            t.AddIndex(i);

            DBCheckConstraint ch = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            fk._name = "FK_SAS_SposobyAutoryzacjiTransakcjiStanowiska_SAU_SposobyAutoryzacjiTransakcji";
            fk._parent_column = "SAS_SAUID";
            fk._referenced_object = "SAU_SposobyAutoryzacjiTransakcji";
            fk._referenced_column = "SAU_ID";
            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SAS_SposobyAutoryzacjiTransakcjiStanowiska_STA_Stanowiska";
            fk._parent_column = "SAS_STAID";
            fk._referenced_object = "STA_Stanowiska";
            fk._referenced_column = "STA_ID";
            t.AddForeignKey(fk);

            return t;
        }
    }
}
