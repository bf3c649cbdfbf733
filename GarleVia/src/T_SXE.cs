
/*
 * Returns a DBTable in which each row pairs one sales point (SSP) with one POS screen function
 * (FEP) and stores a grid position and a hidden flag for that pair. Columns are added first, then
 * the clustered primary key, a two-column lookup index and one foreign key for each linked table.
 */
namespace GarleVia
{
    /// <summary>
    /// Builds the screen function layout per sales point: where each POS screen function sits and
    /// whether it is hidden.
    /// </summary>
    public class T_SXE
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "SXE_SspXFep";

            { //SXE_ID
                DBColumn column = new DBColumn();
                column._name = "SXE_ID";
                column._type = DBTypes.INT;
                // SXE_ID has no default and is the only unique column, so each insert must supply
                // a new value.
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //SXE_SSPID
                DBColumn column = new DBColumn();
                column._name = "SXE_SSPID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //SXE_FEPID
                DBColumn column = new DBColumn();
                column._name = "SXE_FEPID";
                // TINYINT holds 0 to 255, so at most 256 screen function ids can be referenced.
                // SQL Server creates the foreign key below only if FEP_ID has the same type.
                column._type = DBTypes.TINYINT;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //SXE_PozycjaX
                DBColumn column = new DBColumn();
                column._name = "SXE_PozycjaX";
                // SMALLINT positions range from -32768 to 32767. Nothing here limits them to the
                // screen or stops two functions from sharing a position.
                column._type = DBTypes.SMALLINT;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //SXE_PozycjaY
                DBColumn column = new DBColumn();
                column._name = "SXE_PozycjaY";
                column._type = DBTypes.SMALLINT;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //SXE_CzyUkryty
                DBColumn column = new DBColumn();
                column._name = "SXE_CzyUkryty";
                column._type = DBTypes.BIT;
                column._is_nullable = false;
                // Defaults to 0, so a newly added function is shown unless it is hidden
                // explicitly.
                column._default_value = "((0))";
                table.AddColumn(column);
            }

            { //SXE_Timestamp
                DBColumn column = new DBColumn();
                column._name = "SXE_Timestamp";
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //PK_SXF_SspXFep
                DBIndex index = new DBIndex();
                index._name = "PK_SXF_SspXFep";
                index._is_unique = true;
                index._is_primary_key = true;
                index._is_clustered = true;
                index._is_constraint = true;
                index.AddField(1, "SXE_ID");
                table.AddIndex(index);
            }

            { //SXE_SSPID_FEPID
                DBIndex index = new DBIndex();
                // The sales point comes first and the function second. A query for one sales
                // point, or for one sales point and one function, can seek this index, but a query
                // by function alone cannot. The index is not unique, so the same function may be
                // listed twice for one sales point.
                index._name = "SXE_SSPID_FEPID";
                index.AddField(1, "SXE_SSPID");
                index.AddField(2, "SXE_FEPID");
                table.AddIndex(index);
            }

            { //FK_CD_SXE_SspXFep_FEP_FunkcjeEkranuPos
                DBForeignKey key = new DBForeignKey();
                key._name = "FK_CD_SXE_SspXFep_FEP_FunkcjeEkranuPos";
                key._parent_column = "SXE_FEPID";
                key._referenced_object = "FEP_FunkcjeEkranuPos";
                key._referenced_column = "FEP_ID";
                table.AddForeignKey(key);
            }

            { //FK_CD_SXE_SspXFep_SSP_StanowiskaSprzedazy
                DBForeignKey key = new DBForeignKey();
                key._name = "FK_CD_SXE_SspXFep_SSP_StanowiskaSprzedazy";
                key._parent_column = "SXE_SSPID";
                key._referenced_object = "SSP_StanowiskaSprzedazy";
                key._referenced_column = "SSP_ID";
                table.AddForeignKey(key);
            }

            return table;
        }
    }
}
