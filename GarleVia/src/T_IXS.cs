/*
 * Describes IXS_IspXSta, a link table that assigns workstations to reservation system connections;
 * each row pairs one IXS_STAID with one IXS_ISPID. CreateTable adds the columns, a unique index on
 * the pair, a clustered primary key on the row id and a foreign key for each end, then returns the
 * DBTable.
 */
using TortaDor;

namespace GarleVia {
    //Tabela:
    //IXS_IspXSta 	 	

    //<summary>
    //Stanowiska przypisane do systemów rezerwacji
    //</summary>
    public class T_IXS {
        public static DBTable CreateTable()
        {
            //TABELA
            DBTable dbTable = new DBTable();
            dbTable._Name = "IXS_IspXSta";

            //KOLUMNY
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "IXS_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            // The row id is separate from the pair, so references to a single assignment use
            // IXS_ID.
            column._friendly_name = " ID";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "IXS_STAID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Stanowisko";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "IXS_ISPID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "System rezerwacji";
            dbTable.AddColumn(column);
                                    
            column = new DBColumn();
            column._name = "IXS_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            dbTable.AddColumn(column);

            //INDEKSY
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // The index is unique over the pair (STAID, ISPID). Assigning workstation 5 to system
            // 2 a second time fails, while workstation 5 with system 3 is accepted. STAID comes
            // first, so lookups by workstation alone can use this index.
            index._name = "IX_IXS_ISPSTA";
            index._is_unique = true;
            // The first argument gives each field's position in the index, here 1 and then 2.
            index.AddField(1, "IXS_STAID", false, false);
            index.AddField(2, "IXS_ISPID", false, false);
            dbTable.AddIndex(index);

            index = new DBIndex();
            index._name = "PK_IXS_IspXSta";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "IXS_ID", false, false);
            dbTable.AddIndex(index);

            //WAŻNE OGRANICZENIA
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
			
            //KLUCZE OBCE
            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            // Each IXS_ISPID must exist as ISP_ID in ISP_InternetoweSystemyRezerwacjiPolaczenia,
            // and each IXS_STAID as STA_ID in STA_Stanowiska. Both columns are non-nullable, so
            // every row names both ends.
            foreignKey._name = "FK_IXS_IspXSta_ISP_InternetoweSystemyRezerwacjiPolaczenia";
            foreignKey._parent_column = "IXS_ISPID";
            foreignKey._referenced_object = "ISP_InternetoweSystemyRezerwacjiPolaczenia";
            foreignKey._referenced_column = "ISP_ID";
            dbTable.AddForeignKey(foreignKey);
            
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_IXS_IspXSta_STA_Stanowiska";
            // The referenced workstation table must exist before this key can be created.
            foreignKey._parent_column = "IXS_STAID";
            foreignKey._referenced_object = "STA_Stanowiska";
            foreignKey._referenced_column = "STA_ID";            
            dbTable.AddForeignKey(foreignKey);

            return dbTable;
        }
    }
}
