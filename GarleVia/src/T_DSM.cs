/*
 * Builds the definition of table DSM_DokumentySprzedazyMagazynowka as a new DBTable and returns
 * it. The table has ten non-null columns, three non-unique single-column indexes and a clustered
 * primary key on the identity column DSM_ID. No check constraint or foreign key is added, so
 * nothing in this definition ties DSM_DSLID, DSM_ARTIDGlowny, DSM_ARTIDSkladnik or
 * DSM_MAGIDSkladnik to rows of other tables.
 */
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
		public class T_DSM
		{
				public static DBTable CreateTable()
				{
						DBTable tabela = new DBTable();
						tabela._Name = "DSM_DokumentySprzedazyMagazynowka";
						DBColumn pole = new DBColumn();
						pole = new DBColumn();
						pole._name = "DSM_ID";
						pole._type = DBTypes.BIGINT;
						pole._is_nullable = false;
						// DSM_ID is an identity column, so the database assigns it on insert and
						// callers leave it out. As BIGINT it has far more range than the INT IDs
						// beside it.
						pole._is_identity = true;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DSM_DSLID";
						pole._type = DBTypes.BIGINT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DSM_ARTIDGlowny";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DSM_IloscJMSGlowny";
						pole._type = DBTypes.DECIMAL_9_3_;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DSM_IloscJMZGlowny";
						pole._type = DBTypes.DECIMAL_9_3_;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DSM_ARTIDSkladnik";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DSM_IloscJMZSkladnik";
						pole._type = DBTypes.DECIMAL_19_6_;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DSM_StanJMZSkladnik";
						pole._type = DBTypes.DECIMAL_19_6_;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DSM_MAGIDSkladnik";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "DSM_DataCzas";
						// Unlike the SMALLDATETIME columns in the other tables, DATETIME keeps
						// seconds and fractions of a second.
						pole._type = DBTypes.DATETIME;
						pole._is_nullable = false;
						tabela.AddColumn(pole);
						//indexy
						DBIndex index = new DBIndex();
						index = new DBIndex();
						index._name = "IX_DSM_DokumentySprzedazyMagazynowka";
						// Fill factor is the percentage to which each leaf page is filled when the
						// index is built or rebuilt. The value 80 leaves 20% of each page free,
						// and the 70 used for the next three indexes leaves 30%, which gives new
						// keys room before pages split.
						index._index_fill_factor = 80;
						index.AddField(1, "DSM_DSLID", false, false);
						tabela.AddIndex(index);

						index = new DBIndex();
						index._name = "IX_DSM_DokumentySprzedazyMagazynowka_1";
						index._index_fill_factor = 70;
						index.AddField(1, "DSM_ARTIDSkladnik", false, false);
						tabela.AddIndex(index);

						index = new DBIndex();
						index._name = "IX_DSM_DokumentySprzedazyMagazynowka_2";
						index._index_fill_factor = 70;
						index.AddField(1, "DSM_MAGIDSkladnik", false, false);
						tabela.AddIndex(index);

						index = new DBIndex();
						index._name = "PK_DSM_DokumentySprzedazyMagazynowka";
						index._is_unique = true;
						index._is_primary_key = true;
						index._is_clustered = true;
						index._is_constraint = true;
						index._index_fill_factor = 70;
						index.AddField(1, "DSM_ID", false, false);
						tabela.AddIndex(index);

						//ograniczenia sprawdzajace
						DBCheckConstraint ograniczenie = new DBCheckConstraint();

						//klucze obce
						DBForeignKey klucz = new DBForeignKey();

						return tabela;
				}
		}
}
