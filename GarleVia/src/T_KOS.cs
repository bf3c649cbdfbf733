/*
 * Builds the DBTable description of KOS_KontrahenciSalda, a balance that belongs to one contractor
 * row (KOS_KONID) and is scoped by a category group and by article, category and account columns.
 * Unlike the plainer builders alongside it, most columns here also carry a friendly name and a
 * description. CreateTable adds the columns, then four indexes (two single-column lookups, one
 * unique composite and the clustered primary key), then four foreign keys, and returns the
 * finished description.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

using TortaDor;

namespace GarleVia
{
    public class T_KOS
    {
        static public DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "KOS_KontrahenciSalda";
            DBColumn col = new DBColumn();
            col = new DBColumn();
            col._name = "KOS_ID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            // KOS_ID and KOS_CzyWyslane are the only columns here given DBColumnPrefixes.HIDE.
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = "Identyfikator salda";
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KOS_KONID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Kontrahent";
            col._description = "Kontrahent do którego przypisano saldo.";
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KOS_KGRID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            // With the default ((1)), an insert that omits KOS_KGRID points at group ID 1. That
            // row must exist in KGR_KategorieGrupy for the foreign key below to accept the insert.
            col._default_value = "((1))";
            col._friendly_name = "Grupa kategorii";
            col._description = " Wszystkie salda muszą być ustalane z tej samej grupy kategorii, grupa ketegorii musi byc rozłączna";
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KOS_ARTID";
            col._type = DBTypes.INT;
            col._friendly_name = "Artykuł";
            // The descriptions of KOS_ARTID and KOS_KATID ask that a balance name either an
            // article or a category, not both. That pairing is stated only in the description
            // text.
            col._description = "Artykuł dla którego ustalane jest saldo (nie wpisywać kategorii)";
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KOS_KATID";
            col._type = DBTypes.INT;
            // KOS_KATID also defaults to 1. A row inserted with only an article therefore still
            // gets category 1 unless the insert supplies the column explicitly.
            col._default_value = "((1))";
            col._friendly_name = "Kategoria";
            col._description = "Kategoria artykułu dla której ustalane jest saldo (nie wpisywać artykułu)";
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KOS_DSRID";
            // KOS_DSRID is BIGINT while the other ID columns are INT, and no foreign key is
            // declared for it here.
            col._type = DBTypes.BIGINT;
            col._friendly_name = "Rachunek";
            col._description = "Identyfikator rachunku którego saldo dotyczy. Jest więc to saldo celowe przeznaczone do wykorzystania wyłącznie we wskazanym rachunku.";
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KOS_Cena";
            col._type = DBTypes.DECIMAL_9_2_;
            col._friendly_name = "Cena sprzedaży";
            col._description = "Cena sprzedaży artykułów pobieranych z salda. Przy pobraniu zmieni się cena artykułu na wprowadzoną. ";
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KOS_Saldo";
            col._type = DBTypes.DECIMAL_9_2_;
            col._is_nullable = false;
            col._friendly_name = "Saldo";
            col._description = " Saldo wpłaconej kwoty";
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KOS_OstatniaZmiana";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            // The default (getdate()) is given as expression text, so the database fills the date
            // only when an insert omits it. Updates are not refreshed by this default.
            col._default_value = "(getdate())";
            col._friendly_name = "Data ostatniej zmiany";
            col._description = " Data ostatniej zmiany salda";
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KOS_CzyWyslane";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            // New rows start with KOS_CzyWyslane at 0, the not-sent state described below.
            col._default_value = "((0))";
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = "Wyslane";
            col._description = "Czy zostal wyslany do nadrzednej bazy";
            t.AddColumn(col);
            col = new DBColumn();
            col._name = "KOS_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            t.AddColumn(col);
            DBIndex ind = new DBIndex();
            ind = new DBIndex();
            ind._name = "IX_KOS_KGRID";
            ind.AddField(1, "KOS_KGRID", false, false);
            t.AddIndex(ind);
            ind = new DBIndex();
            ind._name = "IX_KOS_KONID";
            ind.AddField(1, "KOS_KONID", false, false);
            t.AddIndex(ind);
            ind = new DBIndex();
            // Composite key in position order KONID, KATID, ARTID, DSRID. Example: (5, 2, 10, 7)
            // and (5, 2, 10, 8) can coexist, but a second (5, 2, 10, 7) is rejected.
            ind._name = "IX_KOS_KontrahenciSalda";
            ind._is_unique = true;
            ind._is_constraint = true;
            ind.AddField(1, "KOS_KONID", false, false);
            ind.AddField(2, "KOS_KATID", false, false);
            ind.AddField(3, "KOS_ARTID", false, false);
            ind.AddField(4, "KOS_DSRID", false, false);
            t.AddIndex(ind);
            ind = new DBIndex();
            ind._name = "PK_KOS_KontrahenciSalda";
            ind._is_unique = true;
            ind._is_primary_key = true;
            ind._is_clustered = true;
            ind._is_constraint = true;
            ind.AddField(1, "KOS_ID", false, false);
            t.AddIndex(ind);
            DBCheckConstraint chk = new DBCheckConstraint();
            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            // Foreign keys cover KOS_ARTID, KOS_KATID, KOS_KGRID and KOS_KONID. Each non-null
            // value must match an ID in its parent table.
            fk._name = "FK_KOS_KontrahenciSalda_ART_Artykuly";
            fk._parent_column = "KOS_ARTID";
            fk._referenced_object = "ART_Artykuly";
            fk._referenced_column = "ART_ID";
            t.AddForeignKey(fk);
            fk = new DBForeignKey();
            fk._name = "FK_KOS_KontrahenciSalda_KAT_Kategorie";
            fk._parent_column = "KOS_KATID";
            fk._referenced_object = "KAT_Kategorie";
            fk._referenced_column = "KAT_ID";
            t.AddForeignKey(fk);
            fk = new DBForeignKey();
            fk._name = "FK_KOS_KontrahenciSalda_KGR_KategorieGrupy";
            fk._parent_column = "KOS_KGRID";
            fk._referenced_object = "KGR_KategorieGrupy";
            fk._referenced_column = "KGR_ID";
            t.AddForeignKey(fk);
            fk = new DBForeignKey();
            fk._name = "FK_KOS_KontrahenciSalda_KON_Kontrahenci";
            fk._parent_column = "KOS_KONID";
            fk._referenced_object = "KON_Kontrahenci";
            fk._referenced_column = "KON_ID";
            t.AddForeignKey(fk);
            return t;
        }
    }
}
