/*
 * Builds the schema description of the extra-services table that hangs off booking entries.
 * CreateTable fills a new DBTable with twelve columns, then two lookup indexes and a clustered
 * primary key, then four foreign keys, and returns it. Quantity, price and an optional total sit
 * beside three bit flags, two of which default to 0. The key, the booking entry link, quantity,
 * price, the two defaulted flags and the timestamp are required; the other columns may be NULL.
 */
using System.Data.SqlClient;
using System.Windows.Forms;


namespace GarleVia
{
    /// <summary>
    /// Describes RUD_RezerwacjeUslugiDodatkowe, which holds extra services added to a booking entry
    /// in RZM_RezerwacjeMeldunki.
    /// </summary>
    public class T_RUD
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "RUD_RezerwacjeUslugiDodatkowe";

            DBColumn col = new DBColumn();            		
            col = new DBColumn();
			col._name = "RUD_ID";		
			col._type = DBTypes.BIGINT;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			// Required, indexed by IX_RUD_RZMID and tied to RZM_RezerwacjeMeldunki, so every
			// service row belongs to exactly one existing booking entry.
			col._name = "RUD_RZMID";		
			col._type = DBTypes.BIGINT;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			// Nullable, so its foreign key to UDH_UslugiDodatkoweHotel is checked only when a
			// value is present.
			col._name = "RUD_UDHID";		
			col._type = DBTypes.INT;
					
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RUD_DSLID";		
			// Nullable, so a service row can exist before it is linked to a sales document line.
			col._type = DBTypes.BIGINT;
					
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RUD_Ilosc";		
			// DECIMAL(9,3) for quantity and DECIMAL(9,2) for price; for example 2.500 units at
			// 40.00 gives 100.00.
			col._type = DBTypes.DECIMAL_9_3_;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RUD_Cena";		
			col._type = DBTypes.DECIMAL_9_2_;
					
			col._is_nullable = false;
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RUD_CzyWPakiecie";		
			col._type = DBTypes.BIT;
					
			col._is_nullable = false;
			// The doubled parentheses match the form in which SQL Server reports default
			// expressions; an insert that omits the column stores 0.
			col._default_value = "((0))";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RUD_CzyWyslane";		
			col._type = DBTypes.BIT;
					
			col._is_nullable = false;
			col._default_value = "((0))";
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RUD_FRBID";		
			col._type = DBTypes.INT;
					
			table.AddColumn(col);			
			col = new DBColumn();
			// Unlike the two flags above it, this bit has no default and is nullable, so it can
			// hold NULL as well as 0 or 1.
			col._name = "RUD_CzyNaliczanieDobowe";		
			col._type = DBTypes.BIT;
					
			table.AddColumn(col);			
			col = new DBColumn();
			// Nullable, unlike quantity and price, so a row may carry no total value.
			col._name = "RUD_Wartosc";		
			col._type = DBTypes.DECIMAL_9_2_;
					
			table.AddColumn(col);			
			col = new DBColumn();
			col._name = "RUD_Timestamp";		
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;
			table.AddColumn(col);			
			// Both secondary indexes are non-unique, single-column indexes on foreign key columns,
			// so a sales line or a booking entry can find its service rows without scanning the
			// table. RUD_FRBID and RUD_UDHID have no such index.
			DBIndex inx = new DBIndex();            
			inx = new DBIndex();
			inx._name = "IX_RUD_DSLID";					
			inx.AddField(1, "RUD_DSLID", false, false);
			table.AddIndex(inx);			
			inx = new DBIndex();
			inx._name = "IX_RUD_RZMID";					
			inx.AddField(1, "RUD_RZMID", false, false);
			table.AddIndex(inx);				
			inx = new DBIndex();
			inx._name = "PK_RUD_RezerwacjeUslugiDodatkowe";
			inx._is_unique = true;
			inx._is_primary_key = true;
			inx._is_clustered = true;
			inx._is_constraint = true;			
			inx.AddField(1, "RUD_ID", false, false);
			table.AddIndex(inx);		
						
			DBCheckConstraint cc = new DBCheckConstraint();
			DBForeignKey fk = new DBForeignKey();
			fk = new DBForeignKey();
			// This key's name mentions ART_Artykuly, but it actually references
			// UDH_UslugiDodatkoweHotel.
			fk._name = "FK_RUD_RezerwacjeUslugiDodatkowe_ART_Artykuly";
			fk._parent_column = "RUD_UDHID";
			fk._referenced_object = "UDH_UslugiDodatkoweHotel";
			fk._referenced_column = "UDH_ID";
			table.AddForeignKey(fk);			
			fk = new DBForeignKey();
			fk._name = "FK_RUD_RezerwacjeUslugiDodatkowe_DSL_DokumentySprzedazyLinijki";
			fk._parent_column = "RUD_DSLID";
			fk._referenced_object = "DSL_DokumentySprzedazyLinijki";
			fk._referenced_column = "DSL_ID";
			table.AddForeignKey(fk);			
			// Like the other nullable links, RUD_FRBID is checked against FRB_FormyRabatowania
			// only when it holds a value.
			fk = new DBForeignKey();
			fk._name = "FK_RUD_RezerwacjeUslugiDodatkowe_FRB_FormyRabatowania";
			fk._parent_column = "RUD_FRBID";
			fk._referenced_object = "FRB_FormyRabatowania";
			fk._referenced_column = "FRB_ID";
			table.AddForeignKey(fk);			
			fk = new DBForeignKey();
			fk._name = "FK_RUD_RezerwacjeUslugiDodatkowe_RZM_RezerwacjeMeldunki";
			fk._parent_column = "RUD_RZMID";
			fk._referenced_object = "RZM_RezerwacjeMeldunki";
			fk._referenced_column = "RZM_ID";
			table.AddForeignKey(fk);
			
			return table;
		}
	}
}
