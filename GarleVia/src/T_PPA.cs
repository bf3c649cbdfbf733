/*
 * Builds the DBTable definition of PPA_ProcesyProdukcyjneAsygnaty, which records article
 * quantities drawn, returned, lost and moved within a production process. CreateTable adds
 * thirteen columns and two single-column indexes, on PPA_ARTID and PPA_PPNID. It then adds the
 * clustered primary key on PPA_ID and three foreign keys, to ART_Artykuly, OPR_Operatorzy and
 * PPN_ProcesyProdukcyjneNaglowki. The two plain indexes are added before the primary key.
 */
namespace GarleVia
{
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
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "PPA_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            // PPA_PPNID is BIGINT like PPA_ID and non-nullable, so every row belongs to one header
            // row in PPN_ProcesyProdukcyjneNaglowki.
            column._name = "PPA_PPNID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PPA_ARTID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            // PPA_IloscPobrana and PPA_IloscZwrocona are required but have no _default_value, so
            // an insert must supply them. PPA_IloscStracona and PPA_IloscPrzesunieta below default
            // to 0 instead.
            column._name = "PPA_IloscPobrana";
            column._type = DBTypes.DECIMAL_9_3_;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PPA_IloscZwrocona";
            column._type = DBTypes.DECIMAL_9_3_;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PPA_IloscStracona";
            column._type = DBTypes.DECIMAL_9_3_;
            column._is_nullable = false;
            column._default_value = "((0))";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PPA_IloscPrzesunieta";
            column._type = DBTypes.DECIMAL_9_3_;
            column._is_nullable = false;
            column._default_value = "((0))";
            t.AddColumn(column);

            column = new DBColumn();
            // PPA_OPRID and PPA_Czas leave nullability at DBColumn's default. PPA_OPRID is still
            // the parent of a foreign key, but it gets no index of its own, unlike PPA_ARTID and
            // PPA_PPNID.
            column._name = "PPA_OPRID";
            column._type = DBTypes.INT;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PPA_Czas";
            column._type = DBTypes.SMALLDATETIME;
            t.AddColumn(column);

            column = new DBColumn();
            // All three BIT flags from here on are non-nullable with a ((0)) default, so a new row
            // starts with each of them cleared.
            column._name = "PPA_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PPA_CzyPobrane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PPA_CzyPrzesuniete";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PPA_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            t.AddColumn(column);

            // Indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // This index and IX_PPA_PPNID each cover one foreign key column at position 1. They
            // set none of the unique, primary key or clustered flags.
            index._name = "IX_PPA_ARTID";
            index.AddField(1, "PPA_ARTID", false, false);
            t.AddIndex(index);

            index = new DBIndex();
            index._name = "IX_PPA_PPNID";
            index.AddField(1, "PPA_PPNID", false, false);
            t.AddIndex(index);

            index = new DBIndex();
            // The clustered primary key uses only PPA_ID. It is marked unique and created as a
            // constraint.
            index._name = "PK_PPA_ProcesyProdukcyjneAsygnaty";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "PPA_ID", false, false);
            t.AddIndex(index);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            // The three foreign keys tie PPA_ARTID, PPA_OPRID and PPA_PPNID to the id column of
            // their named tables. Each parent column was added above under the same spelling.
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


            // Returns the definition with three indexes and three foreign keys.
            return t;
        }
    }
}
