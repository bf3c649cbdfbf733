/*
 * Describes a database view as its name, id, CREATE VIEW text and a name-sorted set of index
 * definitions, and turns that description into output. GetCSScript writes C# source for a class
 * whose CreateView rebuilds the same view. GetSQLCreateView and GetSQLCreateIndexForView produce
 * the SQL for the view and then for its indexes. IsEqual compares two descriptions by text and
 * indexes. An index must be registered with AddIndex before AddIndexField can add columns to it by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;


namespace GarleVia
{
    public class DBView
    {
        /// <summary>
        /// View name; GetCSScript uses it as the generated class name and as the value assigned in
        /// the generated code, and the index SQL targets [dbo].[name].
        /// </summary>
        private string m_strName = String.Empty;
        public string _Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

		private long m_lID;
		public long _ID
		{
			get { return m_lID; }
			set { m_lID = value; }
		}

		/// <summary>
		/// Text as assigned; the _Text getter returns it through Decimal3Convert, while GetCSScript
		/// reads this field directly, so generated code carries the unconverted text.
		/// </summary>
		private string m_strText = String.Empty;
		public string _Text
		{
			get { return TortaDor.DBStoredObject.Decimal3Convert(m_strText); }
			set { m_strText = value; }
		}

        /// <summary>
        /// Option clause appended after every CREATE INDEX statement that GetSQLCreateIndexForView
        /// builds, placing the index on the PRIMARY filegroup.
        /// </summary>
        private string m_strSQLIXCreateSetting = "\r\nWITH \r\n(\r\n\tPAD_INDEX  = OFF, \r\n\tSTATISTICS_NORECOMPUTE  = OFF, \r\n\tSORT_IN_TEMPDB = OFF, \r\n\tIGNORE_DUP_KEY = OFF, \r\n\tDROP_EXISTING = OFF, \r\n\tONLINE = OFF, \r\n\tALLOW_ROW_LOCKS  = ON, \r\n\tALLOW_PAGE_LOCKS  = ON\r\n) ON [PRIMARY]\r\n";

		/// <summary>
		/// Indexes keyed by name; the SortedList iterates in key order under the default string
		/// comparer, which fixes the order of the generated code and SQL.
		/// </summary>
		private SortedList<string, DBIndex> m_listIndexes = new SortedList<string, DBIndex>();

		public bool IsIndexExists(string p_strIndexName)
		{
			return (m_listIndexes.ContainsKey(p_strIndexName));
		}

		public bool HasIndex()
		{
			return (m_listIndexes.Count > 0);
		}

		public void AddIndex(DBIndex p_dbIndex)
		{
			// Add throws ArgumentException if an index with the same name is already present.
			m_listIndexes.Add(p_dbIndex._name, p_dbIndex);
		}        //AddIndex(..)

		public void AddIndexField(string p_strIndexName, int p_iKeyNo, string p_strColumnName, bool p_bIsDescending)
		{
			// The indexer throws KeyNotFoundException unless an index of that name was added
			// first.
			m_listIndexes[p_strIndexName].AddField(p_iKeyNo, p_strColumnName, p_bIsDescending);
		}        //AddIndexField(..)

		public string GetCSScript()
		{
			string strResult = string.Empty;

			strResult += "\r\nusing System;\r\nusing System.Collections.Generic;\r\nusing System.Linq;\r\nusing System.Text;\r\nusing System.Data.SqlClient;\r\nusing System.Data;\r\n\r\nusing System.IO;\r\n\r\nnamespace GarleVia\r\n{\r\n    public class " + this._Name + "\r\n    {\r\n        public static DBView CreateView()\r\n        {\r\n            DBView dbView = new DBView();\r\n            \r\n            dbView._Name = ";

			strResult += "\"" + this.m_strName + "\";\r\n\r\n";
			
			// Emitted as a C# verbatim string, where each double quote is written twice: the text
			// say "x" becomes say ""x"" in the generated source.
			strResult += "            dbView._Text = @\"" + this.m_strText.Replace("\"", "\"\"") + "\";\r\n";

			// The generated code declares one DBIndex variable and reassigns it for each index
			// below.
			strResult += "\r\n            //INDEKSY\r\n            DBIndex dbIndex = new DBIndex();\r\n";

			DBIndex dbi;

			foreach (KeyValuePair<string, DBIndex> dbIndex in m_listIndexes)
			{
				dbi = dbIndex.Value;

				strResult += "\r\n            dbIndex = new DBIndex();\r\n            dbIndex._name = ";
				strResult += "\"" + dbi._name + "\";";
				
				if (dbi._is_unique)
				{
					strResult += "\r\n            dbIndex._is_unique = true;";
				}

				if (dbi._is_primary_key)
				{
					strResult += "\r\n            dbIndex._is_primary_key = true;";
				}

				if (dbi._is_clustered)
				{
					strResult += "\r\n            dbIndex._is_clustered = true;";
				}

				// Fields arrive in key-number order; only the column and direction are written,
				// through the two-argument AddField, and the key number itself is not emitted.
				foreach (KeyValuePair<int, DBIndexField> dbIdxField in dbi.GetIndexFields())
				{
					strResult += "\r\n            dbIndex.AddField(";
					strResult += "\"" + dbIdxField.Value._column + "\",";
					
					if (dbIdxField.Value._is_descending)
					{
						strResult += "true);";
					}
					else
					{
						strResult += "false);";
					}

				}        //foreach (KeyValuePair<int, DBIndexField> dbIdxField in dbi.GetIndexFields())

				strResult += "\r\n            dbView.AddIndex(dbIndex);\r\n";

			}        //foreach (KeyValuePair<string, DBIndex> dbIndex in m_listIndexes)						

			strResult += "\r\n            return (dbView);\r\n        }\r\n    }\r\n}\r\n";

			return (strResult);
		}        //GetCSScript()

		/// <summary>
		/// Returns true only when both views have the same _Text and the same index names, with
		/// each pair of same-named indexes passing DBIndex.IsEqual. The first loop checks each
		/// index of this view against p_dbB; the second looks for names that only p_dbB has, and
		/// any such name makes the result false.
		/// </summary>
		public bool IsEqual(DBView p_dbB)
		{
			// Both sides go through the _Text getter, so the comparison is made after
			// Decimal3Convert.
			if (this._Text != p_dbB._Text)
				return (false);

			// Names matched in the first loop, so the second loop skips them.
			List<string> lInder = new List<string>();

			DBIndex dbId;
			foreach (KeyValuePair<string, DBIndex> dbI in this.m_listIndexes)
			{
				dbId = null;
				if (p_dbB.m_listIndexes.ContainsKey(dbI.Key))
				{
					dbId = p_dbB.m_listIndexes[dbI.Key];
				}
				else
				{
					return (false);
				}

				if (!dbI.Value.IsEqual(dbId))
				{
					return (false);
				}
				lInder.Add(dbI.Key);
			}

			foreach (KeyValuePair<string, DBIndex> dbI in p_dbB.m_listIndexes)
			{
				if (!lInder.Contains(dbI.Key))
				{
					dbId = null;
					if (this.m_listIndexes.ContainsKey(dbI.Key))
					{
						dbId = this.m_listIndexes[dbI.Key];

					}
					else
					{
						return (false);
					}

					if (!dbI.Value.IsEqual(dbId))
					{
						return (false);
					}
				}
			}

			return (true);
		}        //IsEqual(..)

        /// <summary>
        /// Returns _Text unchanged, so the text must itself be a complete CREATE VIEW statement, as
        /// the view classes set it.
        /// </summary>
        public string GetSQLCreateView()
        {
            string strSQL = this._Text;

            return (strSQL);
        }        //GetSQLCreateView()

		/// <summary>
		/// Builds CREATE INDEX statements in two passes: first the indexes that are both unique and
		/// clustered, then all nonclustered ones. SQL Server requires a unique clustered index on a
		/// view before any nonclustered index can be created on it. An index that is clustered but
		/// not unique is emitted by neither pass. The result is an empty string when no index
		/// qualifies.
		/// </summary>
		public string GetSQLCreateIndexForView()
		{
			string strResultStatement = string.Empty;
			string strSQL;

			SortedList<int, DBIndexField> lIndexFields;

			int iFieldCounter;


			foreach (KeyValuePair<string, DBIndex> dbIndex in this.m_listIndexes)
			{
				if (dbIndex.Value._is_unique && dbIndex.Value._is_clustered)
				{
					// In this pass both flags are true, so for index IX on view V the header reads
					// CREATE UNIQUE CLUSTERED INDEX [IX] ON [dbo].[V].
					strSQL = string.Format("CREATE {0} {1} INDEX [{2}] ON [dbo].[{3}]",
						((dbIndex.Value._is_unique) ? "UNIQUE" : ""),
						((dbIndex.Value._is_clustered) ? "CLUSTERED" : "NONCLUSTERED"), dbIndex.Value._name, this._Name);

					strSQL += "\r\n(\r\n";

					lIndexFields = dbIndex.Value.GetIndexFields();
					iFieldCounter = 0;

					foreach (KeyValuePair<int, DBIndexField> field in lIndexFields)
					{
						iFieldCounter++;
						strSQL += string.Format("    {0} {1} ", field.Value._column, (field.Value._is_descending) ? "DESC" : "ASC");
						// A comma follows each field except the last: fields A ascending and B
						// descending give "    A ASC ," and then "    B DESC ".
						if (iFieldCounter < lIndexFields.Count)
						{
							strSQL += ",\r\n";
						}
						else
						{
							strSQL += "\r\n";
						}
					}

					strSQL += ")" + m_strSQLIXCreateSetting;

					// Statements are joined only by line breaks, with no separator or batch
					// terminator between them.
					strResultStatement += strSQL;
				}
			}

			foreach (KeyValuePair<string, DBIndex> dbIndex in this.m_listIndexes)
			{
				if (!dbIndex.Value._is_clustered)
				{
					// In this pass the clustered slot is always NONCLUSTERED; a nonunique index
					// leaves the first slot empty, which produces a doubled space.
					string strResult = string.Format("CREATE {0} {1} INDEX [{2}] ON [dbo].[{3}]",
						((dbIndex.Value._is_unique) ? "UNIQUE" : ""),
						((dbIndex.Value._is_clustered) ? "CLUSTERED" : "NONCLUSTERED"), dbIndex.Value._name, this._Name);

					strResult += "\r\n(\r\n";

					lIndexFields = dbIndex.Value.GetIndexFields();
					iFieldCounter = 0;

					foreach (KeyValuePair<int, DBIndexField> field in lIndexFields)
					{
						iFieldCounter++;
						strResult += string.Format("    {0} {1} ", field.Value._column, (field.Value._is_descending) ? "DESC" : "ASC");
						if (iFieldCounter < lIndexFields.Count)
						{
							strResult += ",\r\n";
						}
						else
						{
							strResult += "\r\n";
						}
					}

					strResult += ")" + m_strSQLIXCreateSetting;

					strResultStatement += strResult;
				}

			}
			return (strResultStatement);
		}        //GetSQLCreateIndexForView()

    }
}
