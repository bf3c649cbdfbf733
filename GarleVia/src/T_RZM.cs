/*
 * Describes the RZM_RezerwacjeMeldunki table, with one row per guest entry under a
 * RZL_RezerwacjeLinijki line. A row holds check-in, check-out and cancellation data, prices, and
 * links to sales document lines. CreateTable adds the columns, then three single-column secondary
 * indexes and a clustered primary key on RZM_ID, then eight foreign keys. Among the id and link
 * columns only RZM_ID and RZM_RZLID are set non-nullable. The four bit flags, the price and the
 * place number are non-nullable but have SQL defaults, so an insert can leave them out.
 */
namespace GarleVia
{ 
    public class T_RZM
    {
        public static DBTable CreateTable()
        {
	        DBTable table = new DBTable();
            table._Name = "RZM_RezerwacjeMeldunki";


            DBColumn column = new DBColumn();
		        column = new DBColumn(); 
			        column._name = "RZM_ID";
			        column._type = DBTypes.BIGINT;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // RZM_RZMIDZwiazane has the same BIGINT type as RZM_ID but no foreign key
			        // below, so the schema does not check its values.
			        column._name = "RZM_RZMIDZwiazane";
			        column._type = DBTypes.BIGINT;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // RZM_RZLID is the one required link: each row must reference an
			        // RZL_RezerwacjeLinijki line. IX_RZM_RZLID indexes it for lookups from that
			        // line.
			        column._name = "RZM_RZLID";
			        column._type = DBTypes.BIGINT;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_DSLID";
			        column._type = DBTypes.BIGINT;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_KONID";
			        column._type = DBTypes.INT;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_OPRID";
			        column._type = DBTypes.INT;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // Because this column is TINYINT, RPH_ID in RPH_RodzajePlatnikowHotel must be
			        // TINYINT as well; SQL Server only creates a foreign key between columns of
			        // the same type.
			        column._name = "RZM_RPHID";
			        column._type = DBTypes.TINYINT;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_ROPID";
			        column._type = DBTypes.INT;
			        column._friendly_name = @"Rodzaj pobytu dla gościa";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_CzyZameldowany";
			        column._type = DBTypes.BIT;
			        column._is_nullable = false;
                    // Defaults are given as SQL expression text, and "((0))" stores 0, so
                    // RZM_CzyZameldowany is 0 on a row inserted without it.
                    column._default_value = "((0))"; 
                    table.AddColumn(column);
		        column = new DBColumn(); 
			        // DECIMAL(9,2) allows values up to 9999999.99, and with the ((0)) default a
			        // row inserted without a price gets 0.00.
			        column._name = "RZM_Cena";
			        column._type = DBTypes.DECIMAL_9_2_;
			        column._is_nullable = false;
                    column._default_value = "((0))"; 
                    table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_DataZameldowania";
			        column._type = DBTypes.SMALLDATETIME;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_DataWymeldowania";
			        column._type = DBTypes.SMALLDATETIME;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_CzyWymeldowany";
			        column._type = DBTypes.BIT;
			        column._is_nullable = false;
                    column._default_value = "((0))"; 
                    table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_CzyDostawka";
			        column._type = DBTypes.BIT;
			        column._is_nullable = false;
                    column._default_value = "((0))"; 
                    table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_NumerMiejsca";
			        column._type = DBTypes.TINYINT;
			        column._is_nullable = false;
                    // RZM_NumerMiejsca defaults to 1 rather than 0, so a row inserted without a
                    // place number gets place 1.
                    column._default_value = "((1))"; 
                    table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_DataAnulacji";
			        column._type = DBTypes.SMALLDATETIME;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // RZM_LimitObciazen, RZM_OplataKlimatyczna and RZM_CenaWaluta use the same
			        // DECIMAL(9,2) as RZM_Cena but set no nullability or default.
			        column._name = "RZM_LimitObciazen";
			        column._type = DBTypes.DECIMAL_9_2_;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_OplataKlimatyczna";
			        column._type = DBTypes.DECIMAL_9_2_;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // This is a second BIGINT link to DSL_DokumentySprzedazyLinijki besides
			        // RZM_DSLID, with its own index and foreign key, so one row can point at two
			        // different sales lines.
			        column._name = "RZM_DSLIDOplatyKlimatycznej";
			        column._type = DBTypes.BIGINT;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_CzyWyslane";
			        column._type = DBTypes.BIT;
			        column._is_nullable = false;
                    column._default_value = "((0))"; 
                    table.AddColumn(column);
		        column = new DBColumn(); 
			        // NVARCHAR(1000) caps the guest wishes text at 1000 characters.
			        column._name = "RZM_ZyczeniaGoscia";
			        column._type = DBTypes.NVARCHAR_1000_;
			        column._friendly_name = @"Specjalne życzenia gościa";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_Timestamp";
			        column._type = DBTypes.TIMESTAMP;
			        column._is_nullable = false;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // RZM_OPRIDAnulowal and RZM_RAPID get no foreign key or index below, so their
			        // values are not checked against any table.
			        column._name = "RZM_OPRIDAnulowal";
			        column._type = DBTypes.INT;
			        column._friendly_name = @"Operator który anulował rezerwację";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_CenaWaluta";
			        column._type = DBTypes.DECIMAL_9_2_;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_RAPID";
			        column._type = DBTypes.INT;
			        column._friendly_name = @"Przyczyna anulacji rezerwacji (MEldunku)";
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_STOID";
			        column._type = DBTypes.INT;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        // RZM_PoraPosilku and RZM_UnikalnyIdentyfikator are free NVARCHAR(50) text of
			        // at most 50 characters, with no index or key.
			        column._name = "RZM_PoraPosilku";
			        column._type = DBTypes.NVARCHAR_50_;
			        table.AddColumn(column);
		        column = new DBColumn(); 
			        column._name = "RZM_UnikalnyIdentyfikator";
			        column._type = DBTypes.NVARCHAR_50_;
			        table.AddColumn(column);


            DBIndex index = new DBIndex();
	            index = new DBIndex(); 
		            index._name = "IX_RZM_DSLID";

                    index.AddField(1, "RZM_DSLID", false, false);
                table.AddIndex(index);
	            index = new DBIndex(); 
		            index._name = "IX_RZM_DSLIDKLIMAT";
		            // A fill factor of 75 leaves about a quarter of each leaf page free when the
		            // index is built, which gives room for new keys before pages must split.
		            index._index_fill_factor = 75; 

                    index.AddField(1, "RZM_DSLIDOplatyKlimatycznej", false, false);
                table.AddIndex(index);
	            index = new DBIndex(); 
		            index._name = "IX_RZM_RZLID";

                    index.AddField(1, "RZM_RZLID", false, false);
                table.AddIndex(index);
	            // The primary key is added after the secondary indexes, and it is the clustered
	            // one, so table rows are ordered by RZM_ID.
	            index = new DBIndex(); 
		            index._name = "PK_RZM_RezerwacjeMeldunki";
		            index._is_unique = true;
		            index._is_primary_key = true;
		            index._is_clustered = true;
		            index._is_constraint = true;

                    index.AddField(1, "RZM_ID", false, false);
                table.AddIndex(index);


            DBCheckConstraint checkConstraint = new DBCheckConstraint();

            DBForeignKey foreignKey = new DBForeignKey();
	            // Eight foreign keys follow. Every one except the RZL link sits on a column not
	            // set non-nullable here, so whether a row may leave it empty depends on the
	            // DBColumn default.
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_RZM_RezerwacjeMeldunki_DSL_DokumentySprzedazyLinijki";
		            foreignKey._parent_column = "RZM_DSLID";
		            foreignKey._referenced_object = "DSL_DokumentySprzedazyLinijki";
		            foreignKey._referenced_column = "DSL_ID";
                table.AddForeignKey(foreignKey);
	            foreignKey = new DBForeignKey(); 
		            // Constraint names must be unique in the database, so the second link to
		            // DSL_DokumentySprzedazyLinijki takes a trailing 1 to differ from the first.
		            foreignKey._name = "FK_RZM_RezerwacjeMeldunki_DSL_DokumentySprzedazyLinijki1";
		            foreignKey._parent_column = "RZM_DSLIDOplatyKlimatycznej";
		            foreignKey._referenced_object = "DSL_DokumentySprzedazyLinijki";
		            foreignKey._referenced_column = "DSL_ID";
                table.AddForeignKey(foreignKey);
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_RZM_RezerwacjeMeldunki_KON_Kontrahenci";
		            foreignKey._parent_column = "RZM_KONID";
		            foreignKey._referenced_object = "KON_Kontrahenci";
		            foreignKey._referenced_column = "KON_ID";
                table.AddForeignKey(foreignKey);
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_RZM_RezerwacjeMeldunki_OPR_Operatorzy";
		            foreignKey._parent_column = "RZM_OPRID";
		            foreignKey._referenced_object = "OPR_Operatorzy";
		            foreignKey._referenced_column = "OPR_ID";
                table.AddForeignKey(foreignKey);
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_RZM_RezerwacjeMeldunki_ROP_RodzajePobytu";
		            foreignKey._parent_column = "RZM_ROPID";
		            foreignKey._referenced_object = "ROP_RodzajePobytu";
		            foreignKey._referenced_column = "ROP_ID";
                table.AddForeignKey(foreignKey);
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_RZM_RezerwacjeMeldunki_RPH_RodzajePlatnikowHotel";
		            foreignKey._parent_column = "RZM_RPHID";
		            foreignKey._referenced_object = "RPH_RodzajePlatnikowHotel";
		            foreignKey._referenced_column = "RPH_ID";
                table.AddForeignKey(foreignKey);
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_RZM_RezerwacjeMeldunki_RZL_RezerwacjeLinijki";
		            foreignKey._parent_column = "RZM_RZLID";
		            foreignKey._referenced_object = "RZL_RezerwacjeLinijki";
		            foreignKey._referenced_column = "RZL_ID";
                table.AddForeignKey(foreignKey);
	            foreignKey = new DBForeignKey(); 
		            foreignKey._name = "FK_RZM_RezerwacjeMeldunki_STO_Stoliki";
		            foreignKey._parent_column = "RZM_STOID";
		            foreignKey._referenced_object = "STO_Stoliki";
		            foreignKey._referenced_column = "STO_ID";
                table.AddForeignKey(foreignKey);

	        return table;
        }
    }
}
