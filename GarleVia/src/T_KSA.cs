/*
 * Defines the schema of KSA_KontrahenciSaldaAbonamenty, a table of subscription operations tied to
 * a contractor, as a DBTable object. One static method adds the columns, the indexes and the
 * foreign keys, then returns the table. The foreign key on KSA_KONID names KON_Kontrahenci and
 * KON_ID, so it depends on the names defined in T_KON. Each operation either adds an amount to a
 * balance or sets a balance. It is valid within a time window and is marked with the time it was
 * used.
 */
using TortaDor;
namespace GarleVia {
    public class T_KSA {
        /// <summary>
        /// Builds a new DBTable on every call, with no state kept on T_KSA.
        /// </summary>
        public static DBTable CreateTable() {
            DBTable _t = new DBTable();
            _t._Name = "KSA_KontrahenciSaldaAbonamenty";
            DBColumn _c = new DBColumn();
            _c = new DBColumn();
            // BIGINT key, so it can hold values up to about 9.2 × 10^18. It is the clustered
            // primary key through PK_KSA_ID.
            _c._name = "KSA_ID";
            _c._type = DBTypes.BIGINT;
            _c._is_nullable = false;
            _c._friendly_name = "Indeks";
            _c._description = "Indeks tabeli abonamentów";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Non-nullable INT, matching the INT type of KON_Kontrahenci.KON_ID, which it
            // references. Every operation must belong to a contractor.
            _c._name = "KSA_KONID";
            _c._type = DBTypes.INT;
            _c._is_nullable = false;
            _c._friendly_name = "Kontrahent";
            _c._description = "Kontrahent któremu abonament przysługuje";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KSA_SSGID";
            _c._type = DBTypes.SMALLINT;
            _c._friendly_name = "Grupa stanowisk";
            _c._description = "Grupa stanowisk sprzedaży, która obsługuje dany abonament";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // This column and KSA_KATID both point at KAT_Kategorie.KAT_ID, through two separately
            // named foreign keys. Per the descriptions, the value is taken from this source
            // category and paid into KSA_KATID.
            _c._name = "KSA_KATIDZrodlo";
            _c._type = DBTypes.INT;
            _c._friendly_name = "Kategoria źródła";
            _c._description = "Kategoria z której zostanie pobrana wartość salda i przepłacona na odpowiednie konto (limit)";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KSA_KATID";
            _c._type = DBTypes.INT;
            _c._friendly_name = "Kategoria";
            _c._description = "Kategoria na którą zostanie wpłacona wartość (z tej kategorii można konsumować)";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KSA_ARTID";
            _c._type = DBTypes.INT;
            _c._friendly_name = "Artykuł";
            _c._description = "Artykuł, na który zostanie wpłacona wartość i który automatycznie zostanie zabonowany";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // SMALLINT diet id (up to 32767) referencing ZDI_ZywienieDiety. The next column, the
            // meal id, is a TINYINT (0 to 255) referencing POS_Posilki.
            _c._name = "KSA_ZDIID";
            _c._type = DBTypes.SMALLINT;
            _c._friendly_name = "Dieta";
            _c._description = "Rodzaj diety, wg której zostaną wydane posiłki";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KSA_POSID";
            _c._type = DBTypes.TINYINT;
            _c._friendly_name = "Posiłek";
            _c._description = "Posiłek konsumowany z diety";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // DECIMAL(9,2) keeps nine digits, two of them after the point, so the largest value is
            // 9999999.99. An amount of 12.345 is stored with only two decimals.
            _c._name = "KSA_WartoscDodawana";
            _c._type = DBTypes.DECIMAL_9_2_;
            _c._friendly_name = "Wartość dodaj";
            _c._description = "Wartość która zostanie dodana do istniejącego salda";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Per its description, this column replaces the balance rather than adding to it as
            // KSA_WartoscDodawana does. For a balance of 50.00, setting 20.00 leaves 20.00, while
            // adding 20.00 would give 70.00.
            _c._name = "KSA_WartoscUstawiana";
            _c._type = DBTypes.DECIMAL_9_2_;
            _c._friendly_name = "Wartość ustawiona";
            _c._description = "Wartość, która zostanie ustawiona na koncie (istniejące saldo zostanie nadpisane)";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // This column and KSA_DataDo bound the window in which the operation may run.
            // SMALLDATETIME keeps them to the minute.
            _c._name = "KSA_DataOd";
            _c._type = DBTypes.SMALLDATETIME;
            _c._friendly_name = "Ważne od";
            _c._description = "Operacja może być wykonana po tej dacie/godzinie";
            _t.AddColumn(_c);
            _c = new DBColumn();
            _c._name = "KSA_DataDo";
            _c._type = DBTypes.SMALLDATETIME;
            _c._friendly_name = "Ważne do";
            _c._description = "Operacja może być wykonana do tej daty/godzint";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Records the minute the operation was used. It has its own index,
            // IX_KSA_Wykorzystano.
            _c._name = "KSA_Wykorzystano";
            _c._type = DBTypes.SMALLDATETIME;
            _c._friendly_name = "Wykorzystane";
            _c._description = "Operacja abonamentowa została wykorzystana w tym czasie";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // A single character. Per its description, U is for a justified cancellation and N for
            // an unjustified one.
            _c._name = "KSA_RodzajAnulowania";
            _c._type = DBTypes.CHAR_1_;
            _c._friendly_name = "Anulowanie";
            _c._description = "Rodzaj anulowania U-usprawiedliwione, N-nieusprawiedliwione";
            _t.AddColumn(_c);
            _c = new DBColumn();
            // Unlike KON_Timestamp, this column only sets a name, type and friendly name, so its
            // nullability stays at the DBColumn default.
            _c._name = "KSA_Timestamp";
            _c._type = DBTypes.TIMESTAMP;
            _c._friendly_name = "Timestamp";
            _t.AddColumn(_c);
            // Every index here has a single field at position 1. Only PK_KSA_ID sets the unique,
            // primary key, clustered and constraint properties.
            DBIndex _i = new DBIndex();
            _i = new DBIndex();
            _i._name = "IX_KSA_ARTID";
            _i.AddField(1, "KSA_ARTID", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            _i._name = "IX_KSA_DataDo";
            _i.AddField(1, "KSA_DataDo", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            _i._name = "IX_KSA_DataOd";
            _i.AddField(1, "KSA_DataDo", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            _i._name = "IX_KSA_KATID";
            _i.AddField(1, "KSA_KATID", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            _i._name = "IX_KSA_KATIDZrodlo";
            _i.AddField(1, "KSA_KATIDZrodlo", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            _i._name = "IX_KSA_KONID";
            _i.AddField(1, "KSA_KONID", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            _i._name = "IX_KSA_SSGID";
            _i.AddField(1, "KSA_SSGID", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            _i._name = "IX_KSA_Wykorzystano";
            _i.AddField(1, "KSA_Wykorzystano", false, false);
            _t.AddIndex(_i);
            _i = new DBIndex();
            // Clustered primary key on KSA_ID.
            _i._name = "PK_KSA_ID";
            _i._is_unique = true;
            _i._is_primary_key = true;
            _i._is_clustered = true;
            _i._is_constraint = true;
            _i.AddField(1, "KSA_ID", false, false);
            _t.AddIndex(_i);
            DBCheckConstraint _cc = new DBCheckConstraint();
            // Seven foreign keys follow, each a fresh DBForeignKey naming a KSA column and its
            // target table and column by string.
            DBForeignKey _fk = new DBForeignKey();
            _fk = new DBForeignKey();
            _fk._name = "FK_KSA_KontrahenciSaldaAbonamenty_ART_Artykuly";
            _fk._parent_column = "KSA_ARTID";
            _fk._referenced_object = "ART_Artykuly";
            _fk._referenced_column = "ART_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            _fk._name = "FK_KSA_KontrahenciSaldaAbonamenty_KAT_Kategorie";
            _fk._parent_column = "KSA_KATID";
            _fk._referenced_object = "KAT_Kategorie";
            _fk._referenced_column = "KAT_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            _fk._name = "FK_KSA_KontrahenciSaldaAbonamenty_KAT_KategorieZ";
            _fk._parent_column = "KSA_KATIDZrodlo";
            _fk._referenced_object = "KAT_Kategorie";
            _fk._referenced_column = "KAT_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            _fk._name = "FK_KSA_KontrahenciSaldaAbonamenty_KON_Kontrahenci";
            _fk._parent_column = "KSA_KONID";
            _fk._referenced_object = "KON_Kontrahenci";
            _fk._referenced_column = "KON_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            _fk._name = "FK_KSA_KontrahenciSaldaAbonamenty_POS_Posilki";
            _fk._parent_column = "KSA_POSID";
            _fk._referenced_object = "POS_Posilki";
            _fk._referenced_column = "POS_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            _fk._name = "FK_KSA_KontrahenciSaldaAbonamenty_SSG_StanowiskaSprzedazyGrupy";
            _fk._parent_column = "KSA_SSGID";
            _fk._referenced_object = "SSG_StanowiskaSprzedazyGrupy";
            _fk._referenced_column = "SSG_ID";
            _t.AddForeignKey(_fk);
            _fk = new DBForeignKey();
            _fk._name = "FK_KSA_KontrahenciSaldaAbonamenty_ZDI_ZywienieDiety";
            _fk._parent_column = "KSA_ZDIID";
            _fk._referenced_object = "ZDI_ZywienieDiety";
            _fk._referenced_column = "ZDI_ID";
            _t.AddForeignKey(_fk);
            // The returned table holds the columns, the indexes and the foreign keys added above.
            return _t;
        }
    }
}
