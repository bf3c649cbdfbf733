/*
 * Describes a single-column foreign key: one parent column, the referenced object and column, and
 * the delete and update actions. IsEqual compares all six fields exactly and stops at the first
 * difference, so a renamed key counts as different even when it links the same columns.
 */
using System.Data.SqlClient;

namespace GarleVia
{
	public class DBForeignKey // Klasa definiująca klucz zewnętrzny
	{
		public string _name = string.Empty;
		public string _parent_column = string.Empty;
		public string _referenced_object = string.Empty;
		public string _referenced_column = string.Empty;
		public DBFKActions _delete_referential_action;
		public DBFKActions _update_referential_action;

		internal bool IsEqual(DBForeignKey p_dbFKB)
		{
			if (_name != p_dbFKB._name) return false;
			if (_delete_referential_action != p_dbFKB._delete_referential_action) return false;
			if (_update_referential_action != p_dbFKB._update_referential_action) return false;
			if (_parent_column != p_dbFKB._parent_column) return false;
			if (_referenced_object != p_dbFKB._referenced_object) return false;
			if (_referenced_column != p_dbFKB._referenced_column) return false;
			return true;
		}
	}
}
