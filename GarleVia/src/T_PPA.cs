namespace GarleVia
{
    /// <summary>
    /// Defines PPA_ProcesyProdukcyjneAsygnaty, the issue slips for a production process. Each row
    /// records the quantity of one article that was taken, returned, lost and moved.
    /// </summary>
    public class T_PPA
    {
        /// <summary>
        /// Tworzy obiekt tabeli i wypełnia go definicjami
        /// </summary>
        /// <returns>Zwraca obiekt klasy DBTable</returns>
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "PPA_ProcesyProdukcyjneAsygnaty";

            // Kolumny
            DBColumn pr = new DBColumn();
            // BIGINT keys are used here and in PPA_PPNID, so the referenced PPN_ID must also be
            // BIGINT for the foreign key to hold.
            pr = new DBColumn();
            pr._name = "PPA_ID";
            pr._type = DBTypes.BIGINT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PPA_PPNID";
            pr._type = DBTypes.BIGINT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PPA_ARTID";
            pr._type = DBTypes.INT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            // DECIMAL(9,3) keeps three decimal places and at most six integer digits, so the
            // largest value is 999999.999.
            pr = new DBColumn();
            pr._name = "PPA_IloscPobrana";
            pr._type = DBTypes.DECIMAL_9_3_;
            pr._is_nullable = false;
            t.AddColumn(pr);

            // Taken and returned have no default and must be given on every insert. Lost and moved
            // default to 0, so older insert statements that omit them keep working.
            pr = new DBColumn();
            pr._name = "PPA_IloscZwrocona";
            pr._type = DBTypes.DECIMAL_9_3_;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PPA_IloscStracona";
            pr._type = DBTypes.DECIMAL_9_3_;
            pr._is_nullable = false;
            pr._default_value = "((0))";
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PPA_IloscPrzesunieta";
            pr._type = DBTypes.DECIMAL_9_3_;
            pr._is_nullable = false;
            pr._default_value = "((0))";
            t.AddColumn(pr);

            // Operator and time are nullable, so a slip may exist without an operator or
            // timestamp. The operator foreign key only checks values that are not NULL.
            pr = new DBColumn();
            pr._name = "PPA_OPRID";
            pr._type = DBTypes.INT;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PPA_Czas";
            pr._type = DBTypes.SMALLDATETIME;
            t.AddColumn(pr);

            // All three status flags default to 0, so a new slip starts as not sent, not taken and
            // not moved until it is explicitly updated.
            pr = new DBColumn();
            pr._name = "PPA_CzyWyslane";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            pr._default_value = "((0))";
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PPA_CzyPobrane";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            pr._default_value = "((0))";
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PPA_CzyPrzesuniete";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            pr._default_value = "((0))";
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PPA_Timestamp";
            pr._type = DBTypes.TIMESTAMP;
            pr._is_nullable = false;
            t.AddColumn(pr);

            // Indeksy
            DBIndex id = new DBIndex();
            // These indexes support the article and process header foreign keys below. The
            // nullable operator column has no index.
            id = new DBIndex();
            id._name = "IX_PPA_ARTID";
            id.AddField(1, "PPA_ARTID", false, false);
            t.AddIndex(id);

            id = new DBIndex();
            id._name = "IX_PPA_PPNID";
            id.AddField(1, "PPA_PPNID", false, false);
            t.AddIndex(id);

            id = new DBIndex();
            id._name = "PK_PPA_ProcesyProdukcyjneAsygnaty";
            id._is_unique = true;
            id._is_primary_key = true;
            id._is_clustered = true;
            id._is_constraint = true;
            id.AddField(1, "PPA_ID", false, false);
            t.AddIndex(id);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            fk._name = "FK_PPA_ProcesyProdukcyjneAsygnaty_ART_Artykuly";
            fk._parent_column = "PPA_ARTID";
            fk._referenced_object = "ART_Artykuly";
            fk._referenced_column = "ART_ID";
            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_PPA_ProcesyProdukcyjneAsygnaty_OPR_Operatorzy";
            fk._parent_column = "PPA_OPRID";
            fk._referenced_object = "OPR_Operatorzy";
            fk._referenced_column = "OPR_ID";
            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_PPA_ProcesyProdukcyjneAsygnaty_PPN_ProcesyProdukcyjneNaglowki";
            fk._parent_column = "PPA_PPNID";
            fk._referenced_object = "PPN_ProcesyProdukcyjneNaglowki";
            fk._referenced_column = "PPN_ID";
            t.AddForeignKey(fk);


            return t;
        }
    }
}
