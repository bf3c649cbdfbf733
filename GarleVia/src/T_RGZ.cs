/*
 * Builds RGZ_RezerwacjeGoscieZywienie and returns it. Each row hangs off one
 * RZM_RezerwacjeMeldunki row and names a POS_Posilki row and a ZDI_ZywienieDiety row for an
 * RGZ_Dzien date, with quantities and a price. CreateTable adds fifteen columns, two plain indexes
 * and a clustered primary key on RGZ_ID. It also adds seven foreign keys, one for each reference
 * column ending in ID.
 */
namespace GarleVia
{
    public class T_RGZ
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "RGZ_RezerwacjeGoscieZywienie";
            DBColumn c = new DBColumn();
            c = new DBColumn();
            c._name = "RGZ_ID";
            c._type = DBTypes.BIGINT;
            c._is_nullable = false;

            t.AddColumn(c);

            // RGZ_RZMID is required. RGZ_ZGZID, RGZ_DSLID, RGZ_DSIID and RGZ_KPWID leave
            // _is_nullable unset. Where those end up nullable, a row can exist without that link,
            // and the database does not check its foreign key for a null value.
            c = new DBColumn();
            c._name = "RGZ_RZMID";
            c._type = DBTypes.BIGINT;
            c._is_nullable = false;

            t.AddColumn(c);
            c = new DBColumn();
            c._name = "RGZ_ZGZID";
            c._type = DBTypes.INT;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "RGZ_DSLID";
            c._type = DBTypes.BIGINT;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "RGZ_ZDIID";
            c._type = DBTypes.SMALLINT;
            c._is_nullable = false;

            t.AddColumn(c);

            // RGZ_POSID is TINYINT to match POS_ID in POS_Posilki. A foreign key needs the same
            // type on both sides, so widening POS_ID means changing this column too.
            c = new DBColumn();
            c._name = "RGZ_POSID";
            c._type = DBTypes.TINYINT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "RGZ_DSIID";
            c._type = DBTypes.BIGINT;

            t.AddColumn(c);


            c = new DBColumn();
            // RGZ_Ilosc and RGZ_IloscPolowek use DECIMAL_9_3_: nine digits, three of them after
            // the point. The largest value is 999999.999, and a quantity of 0.5 is stored as
            // 0.500.
            c._name = "RGZ_Ilosc";
            c._type = DBTypes.DECIMAL_9_3_;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            // SMALLDATETIME keeps minutes but not seconds, so a stored value is rounded to the
            // nearest minute.
            c._name = "RGZ_Dzien";
            c._type = DBTypes.SMALLDATETIME;
            c._is_nullable = false;

            t.AddColumn(c);

            // RGZ_Cena keeps two decimals and defaults to 0. An insert that omits the price stores
            // 0.00 instead of breaking the non-null rule.
            c = new DBColumn();
            c._name = "RGZ_Cena";
            c._type = DBTypes.DECIMAL_9_2_;
            c._is_nullable = false;
            c._default_value = "((0))";

            t.AddColumn(c);


            c = new DBColumn();
            c._name = "RGZ_IloscPolowek";
            c._type = DBTypes.DECIMAL_9_3_;
            c._is_nullable = false;
            c._default_value = "((0))";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "RGZ_KPWID";
            c._type = DBTypes.TINYINT;

            t.AddColumn(c);


            // Both BIT flags default to 0, so a new row starts with each flag cleared until code
            // sets it.
            c = new DBColumn();
            c._name = "RGZ_CzyWykorzystane";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((0))";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "RGZ_CzyWyslane";
            c._type = DBTypes.BIT;
            c._is_nullable = false;
            c._default_value = "((0))";

            t.AddColumn(c);
            c = new DBColumn();
            c._name = "RGZ_Timestamp";
            c._type = DBTypes.TIMESTAMP;
            c._is_nullable = false;

            t.AddColumn(c);

            // The two plain indexes cover RGZ_DSLID and RGZ_RZMID. The other five reference
            // columns get no index in this definition.
            DBIndex i = new DBIndex();
            i = new DBIndex();
            i._name = "IX_RGZ_DSLID";
            i.AddField(1, "RGZ_DSLID", false, false);

            t.AddIndex(i);

            i = new DBIndex();
            i._name = "IX_RGZ_RZMID";
            i.AddField(1, "RGZ_RZMID", false, false);

            t.AddIndex(i);


            i = new DBIndex();
            i._name = "PK_RGZ_RezerwacjeGoscieZywienie";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "RGZ_ID", false, false);

            t.AddIndex(i);

            DBCheckConstraint ch = new DBCheckConstraint();

            // The foreign keys are added in alphabetical order of the referenced table. Each names
            // its parent column here and the referenced table and column as strings, so renaming a
            // column means editing the column and its constraint together.
            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            fk._name = "FK_RGZ_RezerwacjeGoscieZywienie_DSI_DokumentySprzedazyIloscLudzi";
            fk._parent_column = "RGZ_DSIID";
            fk._referenced_object = "DSI_DokumentySprzedazyIloscLudzi";
            fk._referenced_column = "DSI_ID";
            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_RGZ_RezerwacjeGoscieZywienie_DSL_DokumentySprzedazyLinijki";
            fk._parent_column = "RGZ_DSLID";
            fk._referenced_object = "DSL_DokumentySprzedazyLinijki";
            fk._referenced_column = "DSL_ID";
            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_RGZ_RezerwacjeGoscieZywienie_KPW_KontrahenciPrzedzialyWiekowe";
            fk._parent_column = "RGZ_KPWID";
            fk._referenced_object = "KPW_KontrahenciPrzedzialyWiekowe";
            fk._referenced_column = "KPW_ID";
            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_RGZ_RezerwacjeGoscieZywienie_POS_Posilki";
            fk._parent_column = "RGZ_POSID";
            fk._referenced_object = "POS_Posilki";
            fk._referenced_column = "POS_ID";
            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_RGZ_RezerwacjeGoscieZywienie_RZM_RezerwacjeMeldunki";
            fk._parent_column = "RGZ_RZMID";
            fk._referenced_object = "RZM_RezerwacjeMeldunki";
            fk._referenced_column = "RZM_ID";
            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_RGZ_RezerwacjeGoscieZywienie_ZDI_ZywienieDiety";
            fk._parent_column = "RGZ_ZDIID";
            fk._referenced_object = "ZDI_ZywienieDiety";
            fk._referenced_column = "ZDI_ID";
            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_RGZ_RezerwacjeGoscieZywienie_ZGZ_ZywienieGrupyZywieniowe";
            fk._parent_column = "RGZ_ZGZID";
            fk._referenced_object = "ZGZ_ZywienieGrupyZywieniowe";
            fk._referenced_column = "ZGZ_ID";
            t.AddForeignKey(fk);

            return t;
        }
    }
}
