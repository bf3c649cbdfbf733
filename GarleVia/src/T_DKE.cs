/*
 * Builds the definition of table DKE_DaneKasECR as a new DBTable and returns it. Twenty columns
 * come first, every one marked non-nullable, then a unique two-column index and the clustered
 * primary key on DKE_ID, then one foreign key from DKE_SSPID to SSP_StanowiskaSprzedazy. Indexes
 * and the key refer to columns only by name strings, so a renamed column must be renamed in every
 * string that repeats it.
 */
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
		public class T_DKE
		{
				public static DBTable CreateTable()
				{
						DBTable tabela = new DBTable();
						tabela._Name = "DKE_DaneKasECR";
						DBColumn pole = new DBColumn();
						pole = new DBColumn();
						// No identity flag is set on DKE_ID, unlike DSM_ID in T_DSM. Since DKE_ID
						// is also non-null, every insert must supply the ID itself.
						pole._name = "DKE_ID";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_SSPID";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_ARTID";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_Numer";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_Nazwa";
						pole._type = DBTypes.NVARCHAR_50_;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_StawkaVAT";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_CenaSprzedazy";
						pole._type = DBTypes.DECIMAL_9_2_;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_KodPaskowy";
						pole._type = DBTypes.VARCHAR_50_;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_TypKodu";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_NumerGrupy";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_NumerKlawisza";
						pole._type = DBTypes.SMALLINT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_PoziomMenu";
						pole._type = DBTypes.TINYINT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_CzyCenaOtwarta";
						pole._type = DBTypes.BIT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_CzyOpakowanie";
						pole._type = DBTypes.BIT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_CzySprzedazUlamkow";
						pole._type = DBTypes.BIT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_PrecyzjaSprzedazy";
						pole._type = DBTypes.TINYINT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_NumerTowaruWidoczny";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_DataZapisu";
						// SMALLDATETIME in SQL Server keeps time only to the minute, so a save at
						// 10:15:40 is stored as 10:16.
						pole._type = DBTypes.SMALLDATETIME;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_DrukarkaZamowien";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						// The default is written in the double-parenthesised form SQL Server uses
						// for defaults. It lets an insert that omits this non-null column still
						// succeed, storing 0.
						pole._default_value = "((0))";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DKE_Tiemstamp";
						// SQL Server fills a TIMESTAMP column itself and changes it on every
						// insert and update, so code reads it but never writes it.
						pole._type = DBTypes.TIMESTAMP;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						//indexy
						DBIndex index = new DBIndex();
						index = new DBIndex();
						// The index is unique over the pair (DKE_SSPID, DKE_ARTID). One DKE_ARTID
						// may appear under many DKE_SSPID values, but a second row with SSPID 3
						// and ARTID 17 is rejected if that pair already exists. DKE_SSPID is key
						// position 1, so lookups by it alone can use the index too.
						index._name = "DKE_IndexMain";
						index._is_unique = true;
						index.AddField(1, "DKE_SSPID", false, false);
						index.AddField(2, "DKE_ARTID", false, false);
						tabela.AddIndex(index);

						index = new DBIndex();
						index._name = "PK_DKE_DaneKasECR";
						index._is_unique = true;
						index._is_primary_key = true;
						index._is_clustered = true;
						index._is_constraint = true;
						index.AddField(1, "DKE_ID", false, false);
						tabela.AddIndex(index);

						//ograniczenia sprawdzajace
						DBCheckConstraint ograniczenie = new DBCheckConstraint();

						//klucze obce
						DBForeignKey klucz = new DBForeignKey();
						klucz = new DBForeignKey();
						// Only DKE_SSPID gets a foreign key here, and the referenced SSP_ID row
						// must exist before a row pointing to it is inserted.
						klucz._name = "FK_DKE_DaneKasECR_SSP_StanowiskaSprzedazy";
						klucz._parent_column = "DKE_SSPID";
						klucz._referenced_object = "SSP_StanowiskaSprzedazy";
						klucz._referenced_column = "SSP_ID";
						tabela.AddForeignKey(klucz);

						return tabela;
				}
		}
}
