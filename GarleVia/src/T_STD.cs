/*
 * Builds STD_StanowiskaDodatkoweDane and returns it. Each row attaches an INT STD_Typ and a BIGINT
 * STD_Wartosc to one STA_Stanowiska row through STD_STAID. CreateTable adds four non-null columns,
 * a plain index on STD_STAID, a unique two-column index and a clustered primary key on STD_ID. It
 * then adds one foreign key to STA_Stanowiska.
 */
namespace GarleVia
{
    public class T_STD
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "STD_StanowiskaDodatkoweDane";
            DBColumn c = new DBColumn();
            c = new DBColumn();
            c._name = "STD_ID";
            c._type = DBTypes.INT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "STD_STAID";
            c._type = DBTypes.INT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "STD_Typ";
            c._type = DBTypes.INT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "STD_Wartosc";
            c._type = DBTypes.BIGINT;
            c._is_nullable = false;

            t.AddColumn(c);

            DBIndex i = new DBIndex();
            i = new DBIndex();
            i._name = "IX_STD_STAID";
            i.AddField(1, "STD_STAID", false, false);

            t.AddIndex(i);


            i = new DBIndex();
            // IX_STD_Unikalny lists STD_STAID first and STD_Typ second and is marked unique. Each
            // STA_Stanowiska row can therefore have only one value per STD_Typ. A second insert
            // with STD_STAID 5 and STD_Typ 3 fails.
            i._name = "IX_STD_Unikalny";
            i._is_unique = true;

            i.AddField(1, "STD_STAID", false, false);
            i.AddField(2, "STD_Typ", false, false);

            t.AddIndex(i);


            i = new DBIndex();
            i._name = "PK_STD_StanowiskaDodatkoweDane";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "STD_ID", false, false);

            t.AddIndex(i);

            DBCheckConstraint ch = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            fk._name = "FK_STD_StanowiskaDodatkoweDane_STA_Stanowiska";
            fk._parent_column = "STD_STAID";
            fk._referenced_object = "STA_Stanowiska";
            fk._referenced_column = "STA_ID";
            t.AddForeignKey(fk);

            return t;
        }
    }
}
