/*
 * Returns a DBTable describing SPR_SposobyPotwierdzeniaRezerwacji. It is filled through AddColumn
 * for six columns and AddIndex for a clustered primary key on SPR_ID, with no foreign keys.
 */
namespace GarleVia {
    public class T_SPR
    {
        public static DBTable CreateTable() {
            DBTable tab = new DBTable();
            tab._Name = "SPR_SposobyPotwierdzeniaRezerwacji";
            DBColumn field = new DBColumn();

            field = new DBColumn();
            field._name = "SPR_ID";
            field._type = DBTypes.INT;
            field._is_nullable = false;
            field._column_prefix = DBColumnPrefixes.HIDE;
            field._friendly_name = "ID";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "SPR_Skrot";
            field._type = DBTypes.NCHAR_10_;
            field._is_nullable = false;
            field._friendly_name = "Skrót";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "SPR_Nazwa";
            field._type = DBTypes.NVARCHAR_50_;
            field._is_nullable = false;
            field._friendly_name = "Nazwa";
            tab.AddColumn(field);

            field = new DBColumn();
            // Nullable BIT with no default, so besides 0 and 1 the flag can be left empty. Its
            // description says it marks the confirmation type set on a reservation once the
            // advance is paid.
            field._name = "SPR_DlaZaliczki";
            field._type = DBTypes.BIT;
            field._friendly_name = "Potwierdzenie dla zaliczki";
            field._description = "Typ potwierdzenia ustawiany w rezerwacji po zapłacie zaliczki";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "SPR_Kolor";
            // The colour is kept as an INT with no default and may be null.
            field._type = DBTypes.INT;
            field._friendly_name = "Kolor paska";
            tab.AddColumn(field);

            field = new DBColumn();
            // Unlike the other SPR columns it has no friendly name, and it is marked not nullable.
            field._name = "SPR_Timestamp";
            field._type = DBTypes.TIMESTAMP;
            field._is_nullable = false;
            tab.AddColumn(field);

            DBIndex index = new DBIndex();

            index = new DBIndex();
            index._name = "PK_SPR_SposobyPotwierdzeniaRezerwacji";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "SPR_ID");
            tab.AddIndex(index);

            DBCheckConstraint cons = new DBCheckConstraint();



            DBForeignKey fk = new DBForeignKey();


            return tab;
        }
    }
}
