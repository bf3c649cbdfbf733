/*
 * Generates C# source files that describe a database's tables, stored objects and views, and keeps
 * the projects that compile them in step. The form fills lbLista through DBReader, and
 * m_strListType records which kind of list is loaded, so that Read, Read All, Save and Script
 * Create Table take the matching branch. Read shows one item's generated code in rtbMain. Read All
 * writes a file per item, deletes object and view files that no longer match the database, then
 * rebuilds DBCreatorAutoGen.cs and the Compile Include lists of four .csproj files. The list, read
 * and read-all handlers each open the shared connection on demand and close it in finally, so it
 * is closed between clicks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using GarleVia;
using TortaDor;

namespace S4HdbStart
{
    public partial class FrmGetTable : Form
    {
        /// <summary>
        /// Base folder for the generated sources, resolved against the current working directory
        /// four levels up. Folder names from DBStoredObjectTypesHelper.GetPathByObjectType are
        /// appended to it directly, so it must keep its trailing backslash.
        /// </summary>
        private const string m_strDir = @"..\..\..\..\S4Hdb\";
        /// <summary>
        /// Kind of list bound to lbLista: "TABLE", "OBJECT" or "VIEW". It changes only after a list
        /// loads without error, and every read, save and script method branches on it. It starts as
        /// "TABLE", so whatever Start binds is treated as a table list until a list button runs.
        /// </summary>
        private string m_strListType = "TABLE";
        /// <summary>
        /// Connection shared by all handlers and supplied by Start. Start must run before any
        /// button is used, because the handlers dereference it without a null check.
        /// </summary>
        private SqlConnection m_sqlconn;
        public FrmGetTable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds p_dt to the list; its rows need "id" and "name" columns, which the handlers read.
        /// With p_strAkcja "READALL" it generates everything without user input. Each list handler
        /// sets lbLista.DataSource and m_strListType, and the btnReadAll_Click that follows relies
        /// on both, so every list call must stay directly before its read-all call. Afterwards it
        /// writes a "DB Read" log entry through DBCreator.
        /// </summary>
        internal void Start(DataTable p_dt, SqlConnection p_sqlconn, string p_strAkcja)
        {
            // inicjacja
            m_sqlconn = p_sqlconn;
            lbLista.DataSource = p_dt;
            lbLista.DisplayMember = "name";
            if (p_strAkcja == "READALL")
            {
                btnListOfTables_Click(this, new EventArgs());
                btnReadAll_Click(this, new EventArgs());
                btnListOfObjects_Click(this, new EventArgs());
                btnReadAll_Click(this, new EventArgs());
                btnListOfViews_Click(this, new EventArgs());
                btnReadAll_Click(this, new EventArgs());

                // zapisanie logu
                try
                {
                    // The read-all handlers close the connection in their finally blocks, so it
                    // must be reopened for the log insert.
                    if (m_sqlconn.State != ConnectionState.Open)
                    {
                        m_sqlconn.Open();
                    }
                    DBCreator.InsertIntoLogInstalacji(m_sqlconn, "DB Read");
                }
                catch (Exception ex)
                {
                    // A logging failure is only shown; the files generated above are already
                    // written.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (m_sqlconn != null && m_sqlconn.State != ConnectionState.Closed)
                    {
                        m_sqlconn.Close();
                    }
                }
            }
        }

        // zmiana tabeli słownikowej
        private void lbTabele_SelectedIndexChanged(object sender, EventArgs e)
        {
            // rtbMain holds the text of the item that was last read. Saving or restoring FKs after
            // the selection moves would pair that text with another item's name, so both buttons
            // stay disabled until btnRead_Click runs again.
            btnSaveScript.Enabled = false;
            btnFKRestore.Enabled = false;
        }

        private void btnListOfTables_Click(object sender, EventArgs e)
        {
            // odczyt listy tabel
            try
            {
                // Opened only when not already open, since calling Open on an open SqlConnection
                // throws InvalidOperationException.
                if (m_sqlconn.State != ConnectionState.Open)
                {
                    m_sqlconn.Open();
                }
                DBReader rd = new DBReader();
                DataTable dtTable = rd.ReadTablesList(m_sqlconn);

                // ustawiam i zapisuję do buffora
                lbLista.DataSource = dtTable;
                lbLista.DisplayMember = "name";
                m_strListType = "TABLE";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Closing in finally releases the connection after every click, whether it
                // succeeded or failed; the next handler reopens it.
                if (m_sqlconn != null && m_sqlconn.State != ConnectionState.Closed)
                {
                    m_sqlconn.Close();
                }
            }
        }

        private void btnListOfObjects_Click(object sender, EventArgs e)
        {
            // odczyt listy obiektów
            try
            {
                if (m_sqlconn.State != ConnectionState.Open)
                {
                    m_sqlconn.Open();
                }
                DBReader rd = new DBReader();
                DataTable dtTable = rd.ReadObjectsList(m_sqlconn);

                // ustawiam i zapisuję do buffora
                lbLista.DataSource = dtTable;
                lbLista.DisplayMember = "name";
                // Object rows must also carry an "xtype" column, which read-all and save use to
                // pick the target folder.
                m_strListType = "OBJECT";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (m_sqlconn != null && m_sqlconn.State != ConnectionState.Closed)
                {
                    m_sqlconn.Close();
                }
            }
        }

        private void btnListOfViews_Click(object sender, EventArgs e)
        {
            // odczyt listy widoków
            try
            {
                if (m_sqlconn.State != ConnectionState.Open)
                {
                    m_sqlconn.Open();
                }
                DBReader rd = new DBReader();
                DataTable dtTable = rd.ReadViewsList(m_sqlconn);

                // ustawiam i zapisuję do buffora
                lbLista.DataSource = dtTable;
                lbLista.DisplayMember = "name";
                // View rows are saved with their "xtype" as well, so the view list needs that
                // column too.
                m_strListType = "VIEW";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (m_sqlconn != null && m_sqlconn.State != ConnectionState.Closed)
                {
                    m_sqlconn.Close();
                }
            }
        }

        /// <summary>
        /// Reads the selected item with the DBReader method that matches m_strListType and shows
        /// its generated C# code. No ValueMember is set, so SelectedValue is the bound row's
        /// DataRowView, from which "id" and "name" are taken. With nothing selected, the cast gives
        /// null and indexing throws; the catch shows that as a message.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // odczyt CS z tabeli
            try
            {
                if (m_sqlconn.State != ConnectionState.Open)
                {
                    m_sqlconn.Open();
                }

                string strScript = string.Empty;
                if (m_strListType == "TABLE")
                {
                    DBReader rd = new DBReader();
                    DBTable tbl = rd.ReadTable(Convert.ToInt64(((DataRowView)lbLista.SelectedValue).Row["id"]),
                                                Convert.ToString(((DataRowView)lbLista.SelectedValue).Row["name"]),
                                                m_sqlconn, true);
                    strScript = tbl.GetCSScript();
                }
                else if (m_strListType == "OBJECT")
                {
                    DBReader rd = new DBReader();
                    DBStoredObject obj = rd.ReadObject(Convert.ToInt64(((DataRowView)lbLista.SelectedValue).Row["id"]),
                                                    Convert.ToString(((DataRowView)lbLista.SelectedValue).Row["name"]),
                                                    m_sqlconn);
                    strScript = obj.GetCSScript();
                }
                else if (m_strListType == "VIEW")
                {
                    DBReader rd = new DBReader();
                    DBView view = rd.ReadView(Convert.ToInt64(((DataRowView)lbLista.SelectedValue).Row["id"]),
                                                    Convert.ToString(((DataRowView)lbLista.SelectedValue).Row["name"]),
                                                    m_sqlconn);
                    strScript = view.GetCSScript();
                }

                // A list type other than the three known ones would leave strScript empty here.
                rtbMain.Text = strScript;
                // Enabling these buttons here ties them to the item just read;
                // lbTabele_SelectedIndexChanged disables them again.
                btnSaveScript.Enabled = true;
                btnFKRestore.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (m_sqlconn != null && m_sqlconn.State != ConnectionState.Closed)
                {
                    m_sqlconn.Close();
                }
            }
        }

        /// <summary>
        /// Regenerates files for every row of the bound DataTable, ignoring the selection. The log
        /// DBTypeHelperLog.txt in the working folder is deleted first, so it holds only this run.
        /// For objects and views, existing .cs files whose names match no database object are
        /// deleted. Each branch ends by rebuilding DBCreatorAutoGen.cs and the project includes.
        /// </summary>
        private void btnReadAll_Click(object sender, EventArgs e)
        {
            // odczyt całej listy CS
            try
            {
                if (System.IO.File.Exists(@".\DBTypeHelperLog.txt"))
                {
                    System.IO.File.Delete(@".\DBTypeHelperLog.txt");
                }

                if (m_sqlconn.State != ConnectionState.Open)
                {
                    m_sqlconn.Open();
                }

                string strScript = string.Empty;
                if (m_strListType == "TABLE")
                {
                    DBReader rd = new DBReader();
                    rtbMain.Clear();
                    foreach (DataRow dr in ((DataTable)lbLista.DataSource).Rows)
                    {
                        // Each name is appended and scrolled into view before its read, so
                        // progress shows while the loop runs.
                        rtbMain.AppendText(Convert.ToString(dr["name"]) + "\r\n");
                        rtbMain.ScrollToCaret();

                        DBTable tbl = rd.ReadTable(Convert.ToInt64(dr["id"]),
                                                    Convert.ToString(dr["name"]),
                                                    m_sqlconn, true);
                        strScript = tbl.GetCSScript();
                        // The return value is ignored: an empty script pops a message and the loop
                        // moves on. Table files are never pruned, unlike object and view files.
                        SaveScript(strScript, Convert.ToString(dr["name"]));
                    }
                    SaveDBCreatorAutoGen();
                    SaveIncludes();
                }
                else if (m_strListType == "OBJECT")
                {
                    DBReader rd = new DBReader();
                    rtbMain.Clear();

                    // Maps each existing generated file in the FN, TF, P and TR folders from its
                    // name without extension to its full path. SortedList.Add throws
                    // ArgumentException on a duplicate key, so the same file name in two of these
                    // folders aborts the whole pass through the catch below.
                    SortedList<string, string> buffor = new SortedList<string, string>();
                    string[] strPliki = System.IO.Directory.GetFiles(m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(DBStoredObjectTypes.FN), "*.cs");
                    for (int i = 0; i < strPliki.Length; i++)
                    {
                        buffor.Add(System.IO.Path.GetFileNameWithoutExtension(strPliki[i]), strPliki[i]);
                    }
                    strPliki = System.IO.Directory.GetFiles(m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(DBStoredObjectTypes.TF), "*.cs");
                    for (int i = 0; i < strPliki.Length; i++)
                    {
                        buffor.Add(System.IO.Path.GetFileNameWithoutExtension(strPliki[i]), strPliki[i]);
                    }
                    strPliki = System.IO.Directory.GetFiles(m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(DBStoredObjectTypes.P), "*.cs");
                    for (int i = 0; i < strPliki.Length; i++)
                    {
                        buffor.Add(System.IO.Path.GetFileNameWithoutExtension(strPliki[i]), strPliki[i]);
                    }
                    strPliki = System.IO.Directory.GetFiles(m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(DBStoredObjectTypes.TR), "*.cs");
                    for (int i = 0; i < strPliki.Length; i++)
                    {
                        buffor.Add(System.IO.Path.GetFileNameWithoutExtension(strPliki[i]), strPliki[i]);
                    }

                    // Each saved object is removed from the map by _Name, the same name SaveScript
                    // uses for the file, so whatever remains has no counterpart in the database.
                    // Example: the folders hold A.cs and B.cs and the database returns only A, so
                    // B.cs is deleted.
                    foreach (DataRow dr in ((DataTable)lbLista.DataSource).Rows)
                    {
                        rtbMain.AppendText(Convert.ToString(dr["xtype"]) + " - "
                                            + Convert.ToString(dr["name"]) + "\r\n");
                        rtbMain.ScrollToCaret();

                        DBStoredObject obj = rd.ReadObject(Convert.ToInt64(dr["id"]),
                                                    Convert.ToString(dr["name"]),
                                                    m_sqlconn);
                        strScript = obj.GetCSScript();
                        // xtype chooses the target folder through GetTypByString; pruning lines up
                        // only for types whose folders were scanned above.
                        SaveScript(strScript, obj._Name, Convert.ToString(dr["xtype"]));
                        if (buffor.ContainsKey(obj._Name))
                        {
                            buffor.Remove(obj._Name);
                        }
                    }
                    // Stale files are deleted before SaveDBCreatorAutoGen and SaveIncludes scan
                    // the folders, so the loader and the projects stop referring to the removed
                    // classes.
                    foreach (KeyValuePair<string, string> x in buffor)
                    {
                        System.IO.File.Delete(x.Value);
                    }
                    SaveDBCreatorAutoGen();
                    SaveIncludes();
                }
                else if (m_strListType == "VIEW")
                {
                    DBReader rd = new DBReader();
                    rtbMain.Clear();

                    SortedList<string, string> buffor = new SortedList<string, string>();
                    // Existing view files are collected from the Widoki folder by literal path,
                    // while SaveScript places each view by its xtype. A view's old file is kept
                    // only when that xtype maps to this same folder.
                    string[] strPliki = System.IO.Directory.GetFiles(@"..\..\..\..\S4Hdb\Widoki\", "*.cs");
                    for (int i = 0; i < strPliki.Length; i++)
                    {
                        buffor.Add(System.IO.Path.GetFileNameWithoutExtension(strPliki[i]), strPliki[i]);
                    }

                    foreach (DataRow dr in ((DataTable)lbLista.DataSource).Rows)
                    {
                        rtbMain.AppendText(Convert.ToString(dr["name"]) + "\r\n");
                        rtbMain.ScrollToCaret();

                        DBView view = rd.ReadView(Convert.ToInt64(dr["id"]),
                                                    Convert.ToString(dr["name"]),
                                                    m_sqlconn);
                        strScript = view.GetCSScript();
                        SaveScript(strScript, view._Name, Convert.ToString(dr["xtype"]));
                        if (buffor.ContainsKey(view._Name))
                        {
                            buffor.Remove(view._Name);
                        }
                    }
                    foreach (KeyValuePair<string, string> x in buffor)
                    {
                        System.IO.File.Delete(x.Value);
                    }
                    SaveDBCreatorAutoGen();
                    SaveIncludes();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (m_sqlconn != null && m_sqlconn.State != ConnectionState.Closed)
                {
                    m_sqlconn.Close();
                }
            }
        }

        /// <summary>
        /// Saves whatever rtbMain holds, including manual edits, under the selected item's name.
        /// The loader and the project includes are rebuilt only when the write reports success.
        /// </summary>
        private void btnSaveScript_Click(object sender, EventArgs e)
        {
            // zapisuje wygenerowane CS
            if (rtbMain.Text.Length == 0)
            {
                MessageBox.Show("There is nothing to save", "Table creator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (m_strListType == "TABLE")
            {
                string strFileName = Convert.ToString(((DataRowView)lbLista.SelectedValue).Row["name"]);
                if (SaveScript(rtbMain.Text, strFileName))
                {
                    SaveDBCreatorAutoGen();
                    SaveIncludes();
                }
            }
            else if (m_strListType == "OBJECT" || m_strListType == "VIEW")
            {
                string strObjectName = Convert.ToString(((DataRowView)lbLista.SelectedValue).Row["name"]);
                // For objects and views, the selected row's "xtype" decides which folder the file
                // goes to.
                string strTypeName = Convert.ToString(((DataRowView)lbLista.SelectedValue).Row["xtype"]);
                if (SaveScript(rtbMain.Text, strObjectName, strTypeName))
                {
                    SaveDBCreatorAutoGen();
                    SaveIncludes();
                }
            }
        }

        /// <summary>
        /// Writes a table's code to Tabele\T_ plus the first three characters of the table name;
        /// for any list type other than "TABLE" it writes nothing but still returns true. Example:
        /// a table named "ABCD" goes to T_ABC.cs, so two tables with the same first three
        /// characters share one file and the later write wins.
        /// </summary>
        private bool SaveScript(string p_str, string p_strTableName)
        {
            // zapisuje skrypt tabeli do pliku
            if (p_str.Length == 0)
            {
                MessageBox.Show("There is nothing to save", "Table creator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (m_strListType == "TABLE")
            {
                // A name shorter than three characters makes Substring throw
                // ArgumentOutOfRangeException outside the try, so the exception reaches the
                // caller.
                string strPath = @"..\..\..\..\S4Hdb\Tabele\T_" + p_strTableName.Substring(0, 3) + ".cs";

                try
                {
                    System.IO.File.WriteAllText(strPath, p_str);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Table creator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes an object's or view's code to m_strDir, plus the folder for its type, plus the
        /// name and ".cs". With list type "TABLE" it writes nothing and returns true.
        /// </summary>
        private bool SaveScript(string p_str, string p_strObjectName, string p_strTyp)
        {
            // zapisuje skrypt obiektu do pliku
            if (p_str.Length == 0)
            {
                MessageBox.Show("There is nothing to save", "Object creator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (m_strListType == "OBJECT" || m_strListType == "VIEW")
            {
                string strPath = m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(
                                         DBStoredObjectTypesHelper.GetTypByString(p_strTyp)) + p_strObjectName + ".cs";
                // File.WriteAllText creates a missing file and overwrites an existing one, so
                // either branch leaves the same result on disk; a failure is shown and reported as
                // false.
                if (System.IO.File.Exists(strPath))
                {
                    try
                    {
                        System.IO.File.WriteAllText(strPath, p_str);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Object creator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    try
                    {
                        System.IO.File.WriteAllText(strPath, p_str);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Object creator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Rebuilds DBCreatorAutoGen.cs from the files now on disk, so it must run after any script
        /// file is written or deleted. The generated partial DBCreator has LoadTables,
        /// LoadStoredObjects and LoadViews, and each adds one entry per file by calling a static
        /// factory on a class named after that file. Every generated file must therefore define a
        /// class with its own file name for the target project to compile. It returns true whenever
        /// it finishes; I/O errors come out as exceptions.
        /// </summary>
        private bool SaveDBCreatorAutoGen()
        {
            // zapisuje automatycznie generowany kod ładujący
            string[] strPliki = System.IO.Directory.GetFiles(@"..\..\..\..\S4Hdb\Tabele\", "T_*.cs");
            string[] strPlikiF = System.IO.Directory.GetFiles(m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(DBStoredObjectTypes.FN), "*.cs");
            string[] strPlikiT = System.IO.Directory.GetFiles(m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(DBStoredObjectTypes.TF), "*.cs");
            string[] strPlikiP = System.IO.Directory.GetFiles(m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(DBStoredObjectTypes.P), "*.cs");
            string[] strPlikiTr = System.IO.Directory.GetFiles(m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(DBStoredObjectTypes.TR), "*.cs");
            string[] strPlikiW = System.IO.Directory.GetFiles(m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(DBStoredObjectTypes.V), "*.cs");

            string strScript = @"
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using TortaDor;
using LorroVia;
using S4HdbProcedures;
using S4HdbFunctions;

namespace S4Hdb
{
    public partial class DBCreator
    {
        // Kod generowany automatycznie
        // nie wykonywac zmian
";
            // _Year in the generated code is fixed at the year this generator runs, not at the
            // year the generated code runs.
            strScript += string.Format(@"
        public static int _Year = {0};
", DateTime.Now.Year);

            strScript += @"
        public static SortedList<string, DBTable> LoadTables()
        {
            SortedList<string, DBTable> listReturnLoadTables = new SortedList<string, DBTable>();
";
            for (int i = 0; i < strPliki.Length; i++)
            {
                // The key is the three characters after "T_", matching SaveScript's naming.
                // Example: "T_ABC.cs" gives "ABC" and the line listReturnLoadTables.Add("ABC",
                // T_ABC.CreateTable());.
                string strName = System.IO.Path.GetFileName(strPliki[i]).Substring(2, 3);
                strScript += @"            listReturnLoadTables.Add(""" + strName + @""", T_" + strName + @".CreateTable());
";
            }

            strScript += @"
            return (listReturnLoadTables);
        }


        public static SortedList<string, DBStoredObject> LoadStoredObjects()
        {
            SortedList<string, DBStoredObject> listReturnStoredObjects = new SortedList<string, DBStoredObject>();
";
            // Functions, table functions, procedures and triggers all go into one sorted list
            // keyed by file name. If two folders hold the same name, the generated Add throws on
            // the duplicate key when the generated code runs.
            for (int i = 0; i < strPlikiF.Length; i++)
            {
                string strName = System.IO.Path.GetFileNameWithoutExtension(strPlikiF[i]);
                strScript += @"            listReturnStoredObjects.Add(""" + strName + @""", " + strName + @".CreateStoredObject());
";
            }
            for (int i = 0; i < strPlikiT.Length; i++)
            {
                string strName = System.IO.Path.GetFileNameWithoutExtension(strPlikiT[i]);
                strScript += @"            listReturnStoredObjects.Add(""" + strName + @""", " + strName + @".CreateStoredObject());
";
            }
            for (int i = 0; i < strPlikiP.Length; i++)
            {
                string strName = System.IO.Path.GetFileNameWithoutExtension(strPlikiP[i]);
                strScript += @"            listReturnStoredObjects.Add(""" + strName + @""", " + strName + @".CreateStoredObject());
";
            }
            for (int i = 0; i < strPlikiTr.Length; i++)
            {
                string strName = System.IO.Path.GetFileNameWithoutExtension(strPlikiTr[i]);
                strScript += @"            listReturnStoredObjects.Add(""" + strName + @""", " + strName + @".CreateStoredObject());
";
            }

            strScript += @"
            return (listReturnStoredObjects);
        }


        public static SortedList<string, DBView> LoadViews()
        {
            SortedList<string, DBView> listReturnViews = new SortedList<string, DBView>();
";
            for (int i = 0; i < strPlikiW.Length; i++)
            {
                string strName = System.IO.Path.GetFileNameWithoutExtension(strPlikiW[i]);
                strScript += @"            listReturnViews.Add(""" + strName + @""", " + strName + @".CreateView());
";
            }

            strScript += @"
            return (listReturnViews);
        }

    }
}
";

            // The whole file is replaced on every run, so hand edits to it do not survive.
            System.IO.File.WriteAllText(@"..\..\..\..\S4Hdb\DBCreatorAutoGen.cs", strScript);

            return true;
        }

        /// <summary>
        /// Shows the SQL script for the selected table. For objects and views, ScriptCreateTable
        /// returns an empty string and the box stays empty. This handler does not open m_sqlconn
        /// itself.
        /// </summary>
        private void btnScriptCreateTable_Click(object sender, EventArgs e)
        {
            // skrypt SQL tworzący tabelę
            rtbMain.Clear();
            rtbMain.Text = ScriptCreateTable(Convert.ToInt64(((DataRowView)lbLista.SelectedValue).Row["id"]),
                                                Convert.ToString(((DataRowView)lbLista.SelectedValue).Row["name"]),
                                                true);
        }

        /// <summary>
        /// Builds the CREATE TABLE statement, then every statement from GetSQLCreateObjects, then
        /// every foreign key from GetSQLCreateFKs, each followed by a blank line. p_bOdczytWzorca
        /// is passed unchanged to ReadTable.
        /// </summary>
        private string ScriptCreateTable(Int64 p_lTableID, string p_strTableName, bool p_bOdczytWzorca)
        {
            if (m_strListType != "TABLE")
            {
                return string.Empty;
            }

            // skrypt SQL tabeli
            DBReader rd = new DBReader();
            DBTable tbl = rd.ReadTable(p_lTableID,
                                        p_strTableName,
                                        m_sqlconn, p_bOdczytWzorca);
            string strSQL = string.Empty;

            strSQL = tbl.GetSQLCreateTable();
            strSQL += "\r\n\r\n";
            Dictionary<string, string> dicInsert = tbl.GetSQLCreateObjects();
            foreach (KeyValuePair<string, string> kvp in dicInsert)
            {
                strSQL += kvp.Value + "\r\n\r\n";
            }

            Dictionary<string, string> dicForeignKey = tbl.GetSQLCreateFKs();
            foreach (KeyValuePair<string, string> kvp in dicForeignKey)
            {
                strSQL += kvp.Value + "\r\n\r\n";
            }

            return strSQL;
        }

        /// <summary>
        /// Updates the four project files in a fixed order and stops at the first one that returns
        /// false. Each updater shown returns true whenever it finishes, so in practice only an
        /// exception stops the chain.
        /// </summary>
        private bool SaveIncludes()
        {
            if (!SaveIncludesTW())
            {
                return false;
            }
            if (!SaveIncludesF())
            {
                return false;
            }
            if (!SaveIncludesP())
            {
                return false;
            }
            if (!SaveIncludesTr())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rewrites S4Hdb.csproj so its first Compile item group lists exactly the current table
        /// and view files. From the first line containing "Compile Include" up to the first
        /// "&lt;/ItemGroup&gt;", any line that mentions "Tabele" or "Widoki" is dropped. New
        /// entries go just before that closing tag, and every later line is copied unchanged.
        /// Example: the group holds Tabele\T_OLD.cs and Foo.cs and the folder holds T_NEW.cs;
        /// Foo.cs stays, T_OLD goes and T_NEW is added.
        /// </summary>
        private bool SaveIncludesTW()
        {
            // zapisuje includy do projektu
            string[] strLinie = System.IO.File.ReadAllLines(@"..\..\..\..\S4Hdb\S4Hdb.csproj");
            string strNew = string.Empty;
            bool bInclude = false;
            bool bItem = false;
            for (int i = 0; i < strLinie.Length; i++)
            {
                if (!bInclude)
                {
                    if (strLinie[i].Contains("Compile Include"))
                    {
                        // bItem is set before the filter test, so the first Compile Include line
                        // is itself dropped when it names Tabele or Widoki. If no "</ItemGroup>"
                        // follows, matching lines are dropped and nothing is added.
                        bItem = true;
                    }
                    if (bItem)
                    {
                        if (strLinie[i].Contains("</ItemGroup>"))
                        {
                            string[] strPliki = System.IO.Directory.GetFiles(@"..\..\..\..\S4Hdb\Tabele\", "T_*.cs");
                            for (int j = 0; j < strPliki.Length; j++)
                            {
                                // Entries use the fixed project-relative folders Tabele and
                                // Widoki, whatever paths were scanned.
                                strNew += string.Format("    <Compile Include=\"Tabele\\{0}.cs\" />\r\n", System.IO.Path.GetFileNameWithoutExtension(strPliki[j]));
                            }
                            string[] strPlikiW = System.IO.Directory.GetFiles(m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(DBStoredObjectTypes.V), "*.cs");
                            for (int j = 0; j < strPlikiW.Length; j++)
                            {
                                strNew += string.Format("    <Compile Include=\"Widoki\\{0}.cs\" />\r\n", System.IO.Path.GetFileNameWithoutExtension(strPlikiW[j]));
                            }
                            bItem = false;
                            bInclude = true;
                        }
                        else if (strLinie[i].Contains("Tabele") || strLinie[i].Contains("Widoki"))
                        {
                            continue;
                        }
                    }
                }
                // The closing-tag line, and every line once bInclude is set, falls through to
                // here; lines are joined again with CRLF.
                strNew += strLinie[i] + "\r\n";
            }
            System.IO.File.WriteAllText(@"..\..\..\..\S4Hdb\S4Hdb.csproj", strNew);

            return true;
        }

        /// <summary>
        /// Same rewrite for S4HdbFunctions.csproj: it drops FunctionsS and FunctionsT lines from
        /// the first Compile group and lists the current FN and TF files.
        /// </summary>
        private bool SaveIncludesF()
        {
            // zapisuje includy do projektu
            string[] strLinie = System.IO.File.ReadAllLines(@"..\..\..\..\S4Hdb\..\S4HdbFunctions\S4HdbFunctions.csproj");
            string strNew = string.Empty;
            bool bInclude = false;
            bool bItem = false;
            for (int i = 0; i < strLinie.Length; i++)
            {
                if (!bInclude)
                {
                    if (strLinie[i].Contains("Compile Include"))
                    {
                        bItem = true;
                    }
                    if (bItem)
                    {
                        if (strLinie[i].Contains("</ItemGroup>"))
                        {
                            string[] strPliki = System.IO.Directory.GetFiles(m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(DBStoredObjectTypes.FN), "*.cs");
                            for (int j = 0; j < strPliki.Length; j++)
                            {
                                strNew += string.Format("    <Compile Include=\"FunctionsS\\{0}.cs\" />\r\n", System.IO.Path.GetFileNameWithoutExtension(strPliki[j]));
                            }
                            string[] strPlikiT = System.IO.Directory.GetFiles(m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(DBStoredObjectTypes.TF), "*.cs");
                            for (int j = 0; j < strPlikiT.Length; j++)
                            {
                                strNew += string.Format("    <Compile Include=\"FunctionsT\\{0}.cs\" />\r\n", System.IO.Path.GetFileNameWithoutExtension(strPlikiT[j]));
                            }
                            bItem = false;
                            bInclude = true;
                        }
                        else if (strLinie[i].Contains("FunctionsS") || strLinie[i].Contains("FunctionsT"))
                        {
                            continue;
                        }
                    }
                }
                strNew += strLinie[i] + "\r\n";
            }
            System.IO.File.WriteAllText(@"..\..\..\..\S4Hdb\..\S4HdbFunctions\S4HdbFunctions.csproj", strNew);

            return true;
        }

        /// <summary>
        /// Same rewrite for S4HdbProcedures.csproj. Any line in the group that contains
        /// "Procedures" anywhere, not only in its folder path, is dropped before the current
        /// procedure files are listed.
        /// </summary>
        private bool SaveIncludesP()
        {
            // zapisuje includy do projektu
            string[] strLinie = System.IO.File.ReadAllLines(@"..\..\..\..\S4Hdb\..\S4HdbProcedures\S4HdbProcedures.csproj");
            string strNew = string.Empty;
            bool bInclude = false;
            bool bItem = false;
            for (int i = 0; i < strLinie.Length; i++)
            {
                if (!bInclude)
                {
                    if (strLinie[i].Contains("Compile Include"))
                    {
                        bItem = true;
                    }
                    if (bItem)
                    {
                        if (strLinie[i].Contains("</ItemGroup>"))
                        {
                            string[] strPliki = System.IO.Directory.GetFiles(m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(DBStoredObjectTypes.P), "*.cs");
                            for (int j = 0; j < strPliki.Length; j++)
                            {
                                strNew += string.Format("    <Compile Include=\"Procedures\\{0}.cs\" />\r\n", System.IO.Path.GetFileNameWithoutExtension(strPliki[j]));
                            }
                            bItem = false;
                            bInclude = true;
                        }
                        else if (strLinie[i].Contains("Procedures"))
                        {
                            continue;
                        }
                    }
                }
                strNew += strLinie[i] + "\r\n";
            }
            System.IO.File.WriteAllText(@"..\..\..\..\S4Hdb\..\S4HdbProcedures\S4HdbProcedures.csproj", strNew);

            return true;
        }

        /// <summary>
        /// Same rewrite for LorroVia.csproj: lines containing "Triggers" are replaced by the
        /// current trigger files.
        /// </summary>
        private bool SaveIncludesTr()
        {
            // zapisuje includy do projektu
            string[] strLinie = System.IO.File.ReadAllLines(@"..\..\..\..\S4Hdb\..\LorroVia\LorroVia.csproj");
            string strNew = string.Empty;
            bool bInclude = false;
            bool bItem = false;
            for (int i = 0; i < strLinie.Length; i++)
            {
                if (!bInclude)
                {
                    if (strLinie[i].Contains("Compile Include"))
                    {
                        bItem = true;
                    }
                    if (bItem)
                    {
                        if (strLinie[i].Contains("</ItemGroup>"))
                        {
                            string[] strPliki = System.IO.Directory.GetFiles(m_strDir + DBStoredObjectTypesHelper.GetPathByObjectType(DBStoredObjectTypes.TR), "*.cs");
                            for (int j = 0; j < strPliki.Length; j++)
                            {
                                strNew += string.Format("    <Compile Include=\"Triggers\\{0}.cs\" />\r\n", System.IO.Path.GetFileNameWithoutExtension(strPliki[j]));
                            }
                            bItem = false;
                            bInclude = true;
                        }
                        else if (strLinie[i].Contains("Triggers"))
                        {
                            continue;
                        }
                    }
                }
                strNew += strLinie[i] + "\r\n";
            }
            System.IO.File.WriteAllText(@"..\..\..\..\S4Hdb\..\LorroVia\LorroVia.csproj", strNew);

            return true;
        }

        /// <summary>
        /// Passes the selected table's name and the shared connection to DBCreator.CreateFKFromApp.
        /// The connection is closed after any other handler has run. The button is enabled only
        /// after a Read of the current selection.
        /// </summary>
        private void btnFKRestore_Click(object sender, EventArgs e)
        {
            // tworzy FKs w wybranej tabeli
            string strTableName = Convert.ToString(((DataRowView)lbLista.SelectedValue).Row["name"]);
            DBCreator.CreateFKFromApp(m_sqlconn, strTableName);
        }
    }
}
