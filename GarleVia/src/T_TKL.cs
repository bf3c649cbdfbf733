/*
 * Describes the TKL_TurnusyKolonijneLinijki table as a DBTable, each row belonging to a
 * TKN_TurnusyKolonijneNaglowki header. It covers personal and parent contact details, reservation
 * and cancellation data, amounts, VAT and payment status. Columns are added one by one through
 * AddColumn, then a clustered primary key on TKL_ID, then foreign keys to
 * TKN_TurnusyKolonijneNaglowki, KON_Kontrahenci and OPR_Operatorzy. Other ID-style columns such as
 * TKL_LOKID, TKL_ARTID and TKL_OPRIDAnulowal get no foreign key here.
 */
namespace GarleVia {
    public class T_TKL
    {
        public static DBTable CreateTable() {
            DBTable tab = new DBTable();
            tab._Name = "TKL_TurnusyKolonijneLinijki";
            DBColumn field = new DBColumn();

            field = new DBColumn();
            field._name = "TKL_ID";
            // BIGINT, the same type as TKL_TKLIDNadrzednej further down, which lets that column
            // hold another row's TKL_ID.
            field._type = DBTypes.BIGINT;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            // Not nullable and tied to TKN_TurnusyKolonijneNaglowki by a foreign key below, so
            // every row must point at an existing header.
            field._name = "TKL_TKNID";
            field._type = DBTypes.BIGINT;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            // Nullable and tied to KON_Kontrahenci below. TKL_KONIDPosrednika has the same INT
            // type but gets no foreign key, so it is not checked against that table.
            field._name = "TKL_KONID";
            field._type = DBTypes.INT;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_KONIDPosrednika";
            field._type = DBTypes.INT;
            tab.AddColumn(field);

            field = new DBColumn();
            // Required INT with no default and no unique index, so nothing in this description
            // stops two rows from sharing a number.
            field._name = "TKL_Nr";
            field._type = DBTypes.INT;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_Imie";
            field._type = DBTypes.NVARCHAR_50_;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_Nazwisko";
            field._type = DBTypes.NVARCHAR_50_;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_DataUrodzenia";
            field._type = DBTypes.SMALLDATETIME;
            tab.AddColumn(field);

            field = new DBColumn();
            // Stored as optional text, so no length or format is enforced beyond the 50-character
            // limit.
            field._name = "TKL_PESEL";
            field._type = DBTypes.NVARCHAR_50_;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_Email";
            field._type = DBTypes.NVARCHAR_200_;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_Telefon";
            field._type = DBTypes.NVARCHAR_50_;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_ImionaRodzicow";
            field._type = DBTypes.NVARCHAR_200_;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_AdresZamieszkania";
            field._type = DBTypes.NVARCHAR_200_;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_AdresRodzicow";
            field._type = DBTypes.NVARCHAR_200_;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_TelefonRodzicow";
            field._type = DBTypes.NVARCHAR_50_;
            tab.AddColumn(field);

            field = new DBColumn();
            // The three Info columns take up to 1000 characters each, and all are optional.
            field._name = "TKL_InfoPotrzebyEdykacyjne";
            field._type = DBTypes.NVARCHAR_1000_;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_InfoStanZdrowia";
            field._type = DBTypes.NVARCHAR_1000_;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_InfoSzczepienia";
            field._type = DBTypes.NVARCHAR_1000_;
            tab.AddColumn(field);

            field = new DBColumn();
            // Required SMALLDATETIME, which in SQL Server keeps time only to the minute.
            field._name = "TKL_DataWykonaniaRezerwacji";
            field._type = DBTypes.SMALLDATETIME;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_OPRID";
            field._type = DBTypes.INT;
            // TKL_OPRID is required and checked by the OPR_Operatorzy key. TKL_OPRIDAnulowal below
            // is optional and has no such key.
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_LOKID";
            field._type = DBTypes.INT;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_Opis";
            field._type = DBTypes.NVARCHAR_200_;
            field._is_nullable = false;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_TerminWplatyZaliczki";
            field._type = DBTypes.SMALLDATETIME;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_KwotaZaliczki";
            // DECIMAL_9_2_ stores at most 9999999.99, while TKL_KwotaProwizjiAgenta and
            // TKL_Wartosc use 19 digits with 2 decimals.
            field._type = DBTypes.DECIMAL_9_2_;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_DataAnulacji";
            field._type = DBTypes.SMALLDATETIME;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_OPRIDAnulowal";
            field._type = DBTypes.INT;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_CzyWyslane";
            field._type = DBTypes.BIT;
            field._is_nullable = false;
            // Required BIT with no default, so every insert has to give a value.
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_Plec";
            field._type = DBTypes.TINYINT;
            field._is_nullable = false;
            // Defaults to 0 and is not nullable, so rows inserted without it get 0 rather than
            // null.
            field._default_value = @"((0))";
            field._friendly_name = @"Płeć";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_MiejsceOdbioru";
            field._type = DBTypes.NVARCHAR_50_;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_TKLIDNadrzednej";
            // Optional BIGINT with no foreign key, so its value is not checked against TKL_ID.
            field._type = DBTypes.BIGINT;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_KwotaProwizjiAgenta";
            field._type = DBTypes.DECIMAL_19_2_;
            field._is_nullable = false;
            // Both amount columns default to 0 and reject null, so a new row starts at 0.00 until
            // set.
            field._default_value = @"((0))";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_Wartosc";
            field._type = DBTypes.DECIMAL_19_2_;
            field._is_nullable = false;
            field._default_value = @"((0))";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_ARTID";
            field._type = DBTypes.INT;
            // Unlike the amounts, this default-0 column stays nullable, so an explicit null is
            // still allowed.
            field._default_value = @"((0))";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_VATProcent";
            // DECIMAL_9_3_ allows three decimal places, up to 999999.999. TKL_VATSymbol next to it
            // is a fixed three-character code.
            field._type = DBTypes.DECIMAL_9_3_;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_VATSymbol";
            field._type = DBTypes.CHAR_3_;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_StatusPlatnosci";
            field._type = DBTypes.NVARCHAR_50_;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_NumerPlatnosci";
            field._type = DBTypes.NVARCHAR_50_;
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "TKL_Timestamp";
            field._type = DBTypes.TIMESTAMP;
            field._is_nullable = false;
            tab.AddColumn(field);

            DBIndex index = new DBIndex();

            index = new DBIndex();
            index._name = "PK_TKL_TurnusyKolonijneLinijki";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "TKL_ID");
            tab.AddIndex(index);

            DBCheckConstraint cons = new DBCheckConstraint();



            DBForeignKey fk = new DBForeignKey();

            // Only three foreign keys are added. Each names the child column and the parent table
            // and column, with no delete or update rule set.
            fk = new DBForeignKey();
            fk._name = "FK_TKL_TurnusyKolonijneLinijki_KON_Kontrahenci";
            fk._parent_column = "TKL_KONID";
            fk._referenced_object = "KON_Kontrahenci";
            fk._referenced_column = "KON_ID";
            tab.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_TKL_TurnusyKolonijneLinijki_OPR_Operatorzy";
            fk._parent_column = "TKL_OPRID";
            fk._referenced_object = "OPR_Operatorzy";
            fk._referenced_column = "OPR_ID";
            tab.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_TKL_TurnusyKolonijneLinijki_TKN_TurnusyKolonijneNaglowki";
            fk._parent_column = "TKL_TKNID";
            fk._referenced_object = "TKN_TurnusyKolonijneNaglowki";
            fk._referenced_column = "TKN_ID";
            tab.AddForeignKey(fk);


            return tab;
        }
    }
}
