/*
 * Defines SXU_SspXFer, which links SSP_StanowiskaSprzedazy rows to FER_FunkcjeEkranuRachunku rows,
 * with a KSF_KlawiszeSkrotuFunkcji reference and an ordering number. One static method returns a
 * freshly built DBTable. The table has six columns, an index on the station column, a clustered
 * primary key and three foreign keys.
 */
namespace GarleVia
{
    public class T_SXU
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "SXU_SspXFer";

            DBColumn col;

            col = new DBColumn();
            // Unlike SXD_ID and SSP_ID, this key has no check constraint bounding its range.
            col._name = "SXU_ID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = "<H>";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SXU_SSPID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Stanowisko sprzedaży";
            col._description = "Identyfikator stanowiska sprzedaży, do którego przypisana jest funkcja rachunku";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SXU_FERID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Funkcja rachunku";
            col._description = "Identyfikator funkcji rachunku, która przypisana jest do stanowiska.";
            table.AddColumn(col);

            col = new DBColumn();
            // No _is_nullable is set here, unlike SXU_SSPID and SXU_FERID, so this column keeps
            // the DBColumn default.
            col._name = "SXU_KSFID";
            col._type = DBTypes.INT;
            col._friendly_name = "Klawisz skrótu";
            col._description = "Klawisz skrótu uruchamiający funkcję w POS";
            table.AddColumn(col);

            col = new DBColumn();
            // Plain INT with no default, index or uniqueness, so two functions on one station may
            // share a number. Sorting by this column alone then leaves their relative order
            // undefined.
            col._name = "SXU_Kolejnosc";
            col._type = DBTypes.INT;
            col._friendly_name = "Kolejność";
            col._description = " Liczba porządkowa okreslająca kolejność wyświetlanych funkcji.";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SXU_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);


            DBIndex idx;

            // Only the station column is indexed. No unique index covers SXU_SSPID with SXU_FERID,
            // so the same function may be linked to a station twice.
            idx = new DBIndex();
            idx._name = "IX_SZU_SSPID";
            idx.AddField(1, "SXU_SSPID", false, false);
            table.AddIndex(idx);

            idx = new DBIndex();
            idx._name = "PK_SXU_SspXFer";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "SXU_ID", false, false);
            table.AddIndex(idx);


            DBForeignKey fk;

            fk = new DBForeignKey();
            fk._name = "FK_CD_SXU_SspXFer_FER_FunkcjeEkranuRachunku";
            fk._parent_column = "SXU_FERID";
            fk._referenced_object = "FER_FunkcjeEkranuRachunku";
            fk._referenced_column = "FER_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_CD_SXU_SspXFer_KSF_KlawiszeSkrotuFunkcji";
            fk._parent_column = "SXU_KSFID";
            fk._referenced_object = "KSF_KlawiszeSkrotuFunkcji";
            fk._referenced_column = "KSF_ID";
            table.AddForeignKey(fk);

            // Every row must reference an existing SSP_ID, so a station row cannot be deleted
            // while links to it remain here.
            fk = new DBForeignKey();
            fk._name = "FK_CD_SXU_SspXFer_SSP_StanowiskaSprzedazy";
            fk._parent_column = "SXU_SSPID";
            fk._referenced_object = "SSP_StanowiskaSprzedazy";
            fk._referenced_column = "SSP_ID";
            table.AddForeignKey(fk);

            return table;
        }
    }
}
