/*
 * Builds the in-memory definition of table ACN_AnalizaCenNaglowki: eight non-nullable columns
 * added in order, then a clustered primary key on ACN_ID. CreateTable is static and builds a new
 * DBTable on each call, so changing one result does not affect another.
 */
using System;
using TortaDor;

namespace GarleVia
{
	public class T_ACN
	{
		public static DBTable CreateTable()
		{
			DBTable Result = new DBTable();
			Result._Name = "ACN_AnalizaCenNaglowki";
	
			DBColumn Column = new DBColumn();
			
				// A fresh DBColumn is created before each column's fields are set, so every
				// AddColumn call receives its own object even though the Column variable is
				// reused.
				Column = new DBColumn();
				Column._name  = "ACN_ID";
				Column._type = DBTypes.BIGINT;
				Column._is_nullable = false;
				
			    Result.AddColumn(Column);
				Column = new DBColumn();
				Column._name  = "ACN_STAID";
				Column._type = DBTypes.INT;
				Column._is_nullable = false;
				
			    Result.AddColumn(Column);
				Column = new DBColumn();
				Column._name  = "ACN_OPRID";
				Column._type = DBTypes.INT;
				Column._is_nullable = false;
				
			    Result.AddColumn(Column);
				Column = new DBColumn();
				Column._name  = "ACN_CENID";
				Column._type = DBTypes.INT;
				Column._is_nullable = false;
				
			    Result.AddColumn(Column);
				Column = new DBColumn();
				Column._name  = "ACN_SSPID";
				Column._type = DBTypes.INT;
				Column._is_nullable = false;
				
			    Result.AddColumn(Column);
				Column = new DBColumn();
				Column._name  = "ACN_Czas";
				Column._type = DBTypes.DATETIME;
				Column._is_nullable = false;
				
			    Result.AddColumn(Column);
				Column = new DBColumn();
				Column._name  = "ACN_CzyWyslane";
				Column._type = DBTypes.BIT;
				Column._is_nullable = false;
				// The default is stored as SQL expression text rather than a value, so
				// ACN_CzyWyslane is 0 (false) when an insert leaves it out.
				Column._default_value = "((0))";
			    Result.AddColumn(Column);
				Column = new DBColumn();
				Column._name  = "ACN_Timestamp";
				// In SQL Server a timestamp column is a row version the server sets on every
				// insert and update, so it is not written by callers.
				Column._type = DBTypes.TIMESTAMP;
				Column._is_nullable = false;
				
			    Result.AddColumn(Column);
				
				
				 DBIndex Index = new DBIndex();

				
					Index = new DBIndex();
						Index._name = "PK_ACN_AnalizaCenNaglowki";
						Index._is_unique =true;
						Index._is_primary_key = true;
						Index._is_clustered = true;
						Index._is_constraint = true;
						// ACN_ID is the key's only field and is given position 1. The unique,
						// primary-key and constraint flags together make it the table's primary
						// key constraint.
						Index.AddField(1, "ACN_ID", false, false);
					Result.AddIndex(Index);
					
				DBCheckConstraint CheckConstraint = new DBCheckConstraint();
				DBForeignKey ForeignKey = new DBForeignKey();
			return Result;
		}
	}
}
