/*
 * Builds the DBTable definition of OPS_OperatorzyStawki, which holds hourly rates for an operator
 * and a workstation over a date range. CreateTable adds seven columns and the clustered primary
 * key on OPS_ID. It adds a check constraint that keeps OPS_Stawka above zero. It also adds two
 * foreign keys: OPS_OPRID to OPR_Operatorzy and OPS_SPOID to SPO_StanowiskaPracyOperatorow. Among
 * these table builders, it alone calls AddCheckConstraint.
 */
namespace GarleVia
{
    public class T_OPS
    {
        /// <summary>
        /// Tworzy obiekt tabeli i wypełnia go definicjami
        /// </summary>
        /// <returns>Zwraca obiekt klasy DBTable</returns>
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "OPS_OperatorzyStawki";

            // Kolumny
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "OPS_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "<H>";
            t.AddColumn(column);

            column = new DBColumn();
            // OPS_OPRID is non-nullable and backed by a foreign key, so every rate belongs to an
            // existing operator.
            column._name = "OPS_OPRID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Operator";
            t.AddColumn(column);

            column = new DBColumn();
            // OPS_SPOID does not set _is_nullable, unlike OPS_OPRID, so it keeps DBColumn's
            // default nullability while still being the parent of a foreign key.
            column._name = "OPS_SPOID";
            column._type = DBTypes.INT;
            column._friendly_name = "Stanowisko";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "OPS_DataOd";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            column._friendly_name = "Od dnia";
            t.AddColumn(column);

            column = new DBColumn();
            // OPS_DataDo is not marked non-nullable, while OPS_DataOd is. No constraint here
            // compares the two dates.
            column._name = "OPS_DataDo";
            column._type = DBTypes.SMALLDATETIME;
            column._friendly_name = "Do dnia";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "OPS_Stawka";
            column._type = DBTypes.DECIMAL_9_2_;
            column._is_nullable = false;
            column._friendly_name = "Stawka godz.";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "OPS_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            t.AddColumn(column);

            // Indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_OPS_OperatorzyStawki";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "OPS_ID", false, false);
            t.AddIndex(index);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();
            ch = new DBCheckConstraint();
            // The check is stored as SQL text and applies to OPS_Stawka. For example, 0.00 or
            // -5.00 is rejected and 0.01 passes.
            ch._name = "CK_OPS_OperatorzyStawki";
            ch._text = "([OPS_Stawka]>(0))";
            t.AddCheckConstraint(ch);

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            // Links OPS_OPRID to OPR_ID in OPR_Operatorzy. The second key, added after it, does
            // the same for the workstation.
            fk._name = "FK_OPS_OperatorzyStawki_OPR_Operatorzy";
            fk._parent_column = "OPS_OPRID";
            fk._referenced_object = "OPR_Operatorzy";
            fk._referenced_column = "OPR_ID";
            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_OPS_OperatorzyStawki_SPO_StanowiskaPracyOperatorow";
            fk._parent_column = "OPS_SPOID";
            fk._referenced_object = "SPO_StanowiskaPracyOperatorow";
            fk._referenced_column = "SPO_ID";
            t.AddForeignKey(fk);


            // Returns the definition with its check constraint and both foreign keys.
            return t;
        }
    }
}
