/*
 * Main window of a database tool that collects server, login, password, database and folder, then
 * creates, updates, backs up, restores, reads or queries a SQL Server database, either from
 * buttons or straight from the constructor's arguments. The constructor decrypts the password,
 * parses the action string into flags and may run backup, restore and an action before the form is
 * ever shown, closing it and setting Environment.ExitCode on failure. Create and Update hand the
 * long work to a foreground thread running UpdateStart, which sets m_bRunning. The Log singleton's
 * eventOnFinished clears it, and a one-second timer turns each change of that flag into DisableAll
 * or EnableAll on the UI thread. Connections come from getSqlConn, which validates the four fields
 * first, and the caller closes them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GarleVia;
using TortaDor;
using SzyfrowanieDES = Narzedzia.SzyfrowanieDES;

namespace S4HdbStart
{
    public partial class FrmMain : Form
    {
        #region Zmienne
        /// <summary>
        /// Action left over after the constructor strips every flag word from the upper-cased
        /// action argument; read later by btnReadTable_Click to pick dialog or batch mode.
        /// </summary>
        private string m_strAkcja = "";

        /// <summary>
        /// Language code; stays US unless the constructor receives one of US, AR, SV, PL (EN is
        /// mapped to US).
        /// </summary>
        private string m_strJezyk = "US";
        /// <summary>
        /// Backup file path used by Restore and, from the command line, as the backup target
        /// folder; btnRestore_Click overwrites it with the chosen file.
        /// </summary>
        private string m_strKatalogArchiwizacji = "";
        /// <summary>
        /// Target folder for database files from the command line; when non-empty it wins over the
        /// folder box in btnCreate_Click and in command-line restores.
        /// </summary>
        private string m_strDBFolder = "";
        private string m_strServer = "";
        private string m_strUser = "";
        private string m_strPass = "";
        private string m_strDB = "";
        private string m_strFolder = "";
        private string m_strCreate = "";
        private string m_strUpdate = "";
        private string m_strShowLog = "";
        private string m_strBackup = "";
        /// <summary>
        /// Guards btnShowLog_Click so only one log window is opened; set and cleared inside
        /// LogStart on the log thread.
        /// </summary>
        private bool m_bShowLog = false;

        /// <summary>
        /// Set true by UpdateStart on the worker thread and false by FrmMain_eventOnFinished;
        /// polled by timer1_Tick.
        /// </summary>
        private bool m_bRunning = false;
        /// <summary>
        /// Last value of m_bRunning seen by timer1_Tick, so DisableAll or EnableAll runs once per
        /// change instead of every second.
        /// </summary>
        private bool m_bRunningLast = false;

        #endregion

        public FrmMain(string p_strServer, string p_strUser, string p_strPass, string p_strDB, string p_strAkcja, string p_strLanguage, string p_strKatalogArchiwizacji, string p_strDBFolder, string p_strProfiler)
        {
            InitializeComponent();
            // Subscribed first so that the end of an update started anywhere below clears
            // m_bRunning and re-enables the form.
            GarleVia.Log.Get().eventOnFinished += FrmMain_eventOnFinished;
            m_strKatalogArchiwizacji = p_strKatalogArchiwizacji;
            m_strDBFolder = p_strDBFolder;
            p_strLanguage = p_strLanguage.ToUpper();

            if (p_strLanguage == "EN")
            {
                p_strLanguage = "US";
            }

            // Any other code is ignored and m_strJezyk keeps its default, so an unknown language
            // falls back to English texts.
            if (p_strLanguage == "US" || p_strLanguage == "AR" || p_strLanguage == "SV" || p_strLanguage == "PL")
            {
                m_strJezyk = p_strLanguage;
            }

            m_strJezyk = m_strJezyk.ToUpper();
            PodstawNapisy();

            //Odszyfrowanie hasla
            string strPass = "";
            // The password argument is expected encrypted; if decryption returns an empty string
            // the argument is used as typed, and if it throws the user may continue with the raw
            // argument or abort with exit code -11.
            try
            {
                SzyfrowanieDES obj = new SzyfrowanieDES();
                strPass = obj.OdSzyfrujString(p_strPass);
            }
            catch (Exception eR)
            {
                if (MessageBox.Show("Decrypt failed" + "\r\n" + eR.Message + "\r\n" + "Continue?", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    Environment.ExitCode = -11;
                    this.Close();
                    return;
                }
            }

            if (strPass.Length > 0)
            {
                p_strPass = strPass;
            }

            // Order matters: setting tbUser fires tbUser_TextChanged, which clears tbPass, so the
            // password must be assigned after the user.
            cbServer.Text = p_strServer;
            tbUser.Text = p_strUser;
            tbPass.Text = p_strPass;
            cbDatabase.Text = p_strDB;
            tbFolder.Text = Wspolne.DaneAplikacji;

            p_strAkcja = p_strAkcja.ToUpper();
            bool bBackup = false;
            bool bRestore = false;
            bool bNoMsg = false;
            bool bAutoClose = false;

            // Each flag word is removed from the action once found, and what remains becomes
            // m_strAkcja; for example BACKUPUPDATECLOSE loses CLOSE, then BACKUP, leaving UPDATE
            // with bAutoClose and bBackup set. The action was upper-cased above, so the
            // case-sensitive Replace calls match.
            if (p_strAkcja.ToUpper().Contains("CLOSE"))
            {
                p_strAkcja = p_strAkcja.Replace("CLOSE", "");
                bAutoClose = true;
            }

            if (p_strAkcja.ToUpper().Contains("BACKUP"))
            {
                p_strAkcja = p_strAkcja.Replace("BACKUP", "");
                bBackup = true;
            }

            if (p_strAkcja.ToUpper().Contains("RESTORE"))
            {
                p_strAkcja = p_strAkcja.Replace("RESTORE", "");
                bRestore = true;
            }


            if (p_strAkcja.ToUpper().Contains("NOMSG"))
            {
                p_strAkcja = p_strAkcja.Replace("NOMSG", "");
                bNoMsg = true;
            }

            bool bLog = false;

            if (p_strAkcja.ToUpper().Contains("LOG"))
            {
                p_strAkcja = p_strAkcja.Replace("LOG", "");
                bLog = true;
            }

            bool bDev = false;

            if (p_strAkcja.ToUpper().Contains("DEV"))
            {
                p_strAkcja = p_strAkcja.Replace("DEV", "");
                bDev = true;
            }

            // Stored after all flags are stripped, so only a bare action such as READ, READALL,
            // CREATE or UPDATE is compared below.
            m_strAkcja = p_strAkcja;

            if (Wspolne._CzySemafor("DEV")) bDev = true;

            // DEV from the action or from _CzySemafor shows all four developer buttons; DBUpdate
            // and DBCreate below show just one each.
            if (bDev)
            {
                btnReadTable.Visible = true;
                btnDev.Visible = true;
                btnUpdate.Visible = true;
                btnCreate.Visible = true;
            }

            if (Wspolne._CzySemafor("Profiler") || p_strProfiler.ToLower() == "button")
            {
                btnProfiler.Visible = true;
            }

            if (Wspolne._CzySemafor("DBUpdate"))
            {
                btnUpdate.Visible = true;
            }

            if (Wspolne._CzySemafor("DBCreate"))
            {
                btnCreate.Visible = true;
            }

            // The value run opens the profiler window at once, while button only makes the
            // profiler button visible.
            if (p_strProfiler.ToLower() == "run")
            {
                Profiluj(false);
            }

            // Backup runs before Restore and both before the action; bNoMsg only suppresses the
            // success message boxes, and a failure still asks whether to go on, exiting with -21
            // or -22 on No.
            if (bBackup)
            {
                if (!Backup(bNoMsg == false, false))
                {
                    if (MessageBox.Show("Backup failed - continue?", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        Environment.ExitCode = -21;
                        this.Close();
                        return;
                    }
                }
            }

            if (bRestore)
            {
                if (!Restore(bNoMsg == false, false))
                {
                    if (MessageBox.Show("Restore failed - continue?", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        Environment.ExitCode = -22;
                        this.Close();
                        return;
                    }
                }
            }

            // READ shows the table dialog and leaves the form open; READALL lets FrmGetTable work
            // without its dialog and then closes.
            if (m_strAkcja == "READ" || m_strAkcja == "READALL")
            {
                this.btnReadTable_Click(this, new EventArgs());

                if (m_strAkcja == "READALL")
                {
                    this.Close();
                }
            }
            else if (m_strAkcja == "CREATE")
            {
                if (bLog)
                {
                    this.btnShowLog_Click(this, new EventArgs());
                }

                this.btnCreate_Click(this, new EventArgs());
                this.Close();
            }
            else if (m_strAkcja == "UPDATE")
            {
                if (bLog)
                {
                    this.btnShowLog_Click(this, new EventArgs());
                }

                // A negative result from Update becomes the process exit code; a started update
                // returns 1 and keeps running on its foreground thread after Close.
                int nErr = Update(bNoMsg == false, false);

                if (nErr < 0)
                {
                    Environment.ExitCode = nErr;
                }

                this.Close();
            }

            // CLOSE closes the form after whatever steps ran above, even when no action word was
            // given.
            if (bAutoClose)
            {
                this.Close();
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Opens the log window, picks the sa credentials, creates the database, then runs the
        /// update script on a worker thread with those same credentials.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            btnShowLog_Click(this, new EventArgs());
            string strSA = "sa";
            string strSAPass = "";

            // Credential choice repeated in btnReadTable_Click and Update: with the DBWOSA
            // semaphore the typed login is used as is; a typed sa login reuses the typed password;
            // any other login asks for the sa password, and Cancel stops the operation.
            if (Wspolne._CzySemafor("DBWOSA"))
            {
                strSA = this.tbUser.Text;
                strSAPass = this.tbPass.Text;
            }
            else if (this.tbUser.Text.ToLower().Trim() == "sa")
            {
                strSAPass = this.tbPass.Text;
            }
            else
            {
                FrmGetSAPass frm = new FrmGetSAPass();
                frm.StartPosition = FormStartPosition.CenterParent;

                if (frm.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                strSAPass = frm._PassSA;
            }

            string dbFolder = "";

            // The command-line database folder takes precedence over whatever is in the folder
            // box.
            if (this.m_strDBFolder.Length > 0)
            {
                dbFolder = this.m_strDBFolder;
            }
            else
            {
                dbFolder = this.tbFolder.Text;
            }

            bool bDbCreated = DBCreator.CreateDatabase(this.cbServer.Text, this.tbUser.Text, this.tbPass.Text, this.cbDatabase.Text, strSA, strSAPass, dbFolder);

            if (bDbCreated)
            {
                Thread _ThreadUpdate = new Thread(UpdateStart);

                object[] objParam;
                objParam = new object[] { cbServer.Text, strSA, strSAPass, cbDatabase.Text };
                // A foreground thread keeps the process alive until UpdateDatabase returns, even
                // if the form is closed; m_bRunning is set inside the thread and timer1 later
                // re-enables the controls.
                _ThreadUpdate.IsBackground = false;
                _ThreadUpdate.Priority = ThreadPriority.Normal;
                _ThreadUpdate.Start(objParam);
                DisableAll();
            }
        }

        /// <summary>
        /// Connects with the sa credentials and passes the list of tables plus the open connection
        /// to FrmGetTable; the connection is closed only after that dialog returns.
        /// </summary>
        private void btnReadTable_Click(object sender, EventArgs e)
        {
            string strSA = "sa";
            string strSAPass = "";

            if (Wspolne._CzySemafor("DBWOSA"))
            {
                strSA = this.tbUser.Text;
                strSAPass = this.tbPass.Text;
            }
            else if (this.tbUser.Text.ToLower().Trim() == "sa")
            {
                strSAPass = this.tbPass.Text;
            }
            else
            {
                FrmGetSAPass frm = new FrmGetSAPass();
                frm.StartPosition = FormStartPosition.CenterParent;

                if (frm.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                strSAPass = frm._PassSA;
            }

            string strConn = GarleVia.DB.GetConnString(cbServer.Text, strSA, strSAPass, this.cbDatabase.Text);
            SqlConnection conn = new SqlConnection(strConn);

            try
            {
                conn.Open();
                DBReader reader = new DBReader();
                DataTable tabTable = reader.ReadTablesList(conn);
                FrmGetTable frmGetTable = new FrmGetTable();
                frmGetTable.Start(tabTable, conn, this.m_strAkcja);

                // In READALL mode FrmGetTable is given the action in Start and no dialog is shown,
                // so the constructor can close the form right after.
                if (this.m_strAkcja != "READALL")
                {
                    frmGetTable.ShowDialog();
                }
            }
            catch (Exception eR)
            {
                Log.Get().Zlog(eR.Message);
                MessageBox.Show(eR.Message);
            }

            if (conn != null && conn.State != System.Data.ConnectionState.Closed)
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Lists SQL Server instances visible on the network as server or server\instance, the
        /// latter when InstanceName is non-blank; the database list is cleared because it belonged
        /// to the previous server.
        /// </summary>
        private void btnReloadServer_Click(object sender, EventArgs e)
        {
            cbServer.Items.Clear();
            DataTable tabSerwers = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();

            foreach (DataRow r in tabSerwers.Rows)
            {
                string strInstanceName = r["ServerName"].ToString();

                if (r["InstanceName"].ToString().Trim().Length > 0)
                {
                    strInstanceName = strInstanceName + "\\" + r["InstanceName"].ToString().Trim();
                }

                this.cbServer.Items.Add(strInstanceName);
            }

            cbDatabase.Items.Clear();
        }

        /// <summary>
        /// Fills the database list from sys.databases on master with the entered login.
        /// </summary>
        private void btnReloadDB_Click(object sender, EventArgs e)
        {
            SqlConnection conn = this.getSqlConn("master");

            if (conn == null) return;

            this.cbDatabase.Items.Clear();
            SqlCommand cmd = new SqlCommand("SELECT name FROM sys.databases order by name", conn);
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandTimeout = 60000;
            DataTable dt = new DataTable();

            try
            {
                SqlDataReader dr = cmd.ExecuteReader();
                dt.Load(dr);
            }
            catch (Exception eR)
            {
                MessageBox.Show(eR.Message);
                return;
            }
            finally
            {
                if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                {
                    conn.Close();
                }
            }

            List<string> lsBase = new List<string>();
            lsBase.Add("master");
            lsBase.Add("tempdb");
            lsBase.Add("model");
            lsBase.Add("msdb");

            // Names are lower-cased and trimmed before the system-database check, so the list
            // shows lower-case names and master, tempdb, model and msdb are skipped in any case.
            foreach (DataRow r in dt.Rows)
            {
                string strDB = r["name"].ToString().ToLower().Trim();

                if (!lsBase.Contains(strDB))
                {
                    cbDatabase.Items.Add(strDB);
                }
            }
        }

        private SqlConnection getSqlConn()
        {
            return getSqlConn("");
        }

        private SqlConnection getSqlConn(string p_strDB)
        {
            return getSqlConn(p_strDB, "");
        }

        /// <summary>
        /// Checks server, user, password, then database in that order; the first empty one gets
        /// focus and a coral background and the method returns null. An empty p_strDB means the
        /// database box; an empty application name uses the four-argument GetConnString. Open
        /// failures show a message and return null, and the caller must close a returned
        /// connection.
        /// </summary>
        private SqlConnection getSqlConn(string p_strDB, string p_strApplicationName)
        {
            SqlConnection conn = new SqlConnection();

            if (this.cbServer.Text.Trim().Length == 0)
            {
                this.cbServer.Focus();
                this.cbServer.BackColor = Color.Coral;
                return null;
            }

            if (this.tbUser.Text.Trim().Length == 0)
            {
                this.tbUser.Focus();
                this.tbUser.BackColor = Color.Coral;
                return null;
            }

            if (this.tbPass.Text.Trim().Length == 0)
            {
                this.tbPass.Focus();
                this.tbPass.BackColor = Color.Coral;
                return null;
            }

            if (p_strDB.Length == 0)
            {
                if (this.cbDatabase.Text.Trim().Length == 0)
                {
                    this.cbDatabase.Focus();
                    this.cbDatabase.BackColor = Color.Coral;
                    return null;
                }

                p_strDB = this.cbDatabase.Text.Trim();
            }

            try
            {
                string strConn = "";

                if (p_strApplicationName.Length > 0)
                {
                    strConn = GarleVia.DB.GetConnString(this.cbServer.Text.Trim(), this.tbUser.Text.Trim(), this.tbPass.Text.Trim(), p_strDB, p_strApplicationName);
                }
                else
                {
                    strConn = GarleVia.DB.GetConnString(this.cbServer.Text.Trim(), this.tbUser.Text.Trim(), this.tbPass.Text.Trim(), p_strDB);
                }

                conn = new SqlConnection(strConn);
                conn.Open();
            }
            catch (Exception eR)
            {
                MessageBox.Show(eR.Message);
                return null;
            }

            return conn;
        }

        /// <summary>
        /// Changing the login empties the password, so a password never stays paired with a
        /// different user; the coral marker is reset here and in the other TextChanged handlers.
        /// </summary>
        private void tbUser_TextChanged(object sender, EventArgs e)
        {
            this.tbPass.Text = "";
            this.tbUser.BackColor = Color.White;
        }

        private void tbPass_TextChanged(object sender, EventArgs e)
        {
            this.tbPass.BackColor = Color.White;
        }

        private void cbDatabase_TextChanged(object sender, EventArgs e)
        {
            this.cbDatabase.BackColor = Color.White;
        }

        private void cbServer_TextChanged(object sender, EventArgs e)
        {
            this.cbServer.BackColor = Color.White;
        }

        /// <summary>
        /// Sets label and button texts for the current language; AR and SV use the English texts,
        /// and the folder label is not changed.
        /// </summary>
        private void PodstawNapisy()
        {
            if (m_strJezyk == "US" || m_strJezyk == "AR" || m_strJezyk == "SV")
            {
                this.m_strServer = "Server";
                this.m_strUser = "User";
                this.m_strPass = "Pass";
                this.m_strDB = "Database";
                this.m_strFolder = "Folder";
                this.m_strCreate = "Create DB";
                this.m_strUpdate = "Update DB";
                this.m_strShowLog = "Show log";
                this.m_strBackup = "Backup DB";
            }
            else if (m_strJezyk == "PL")
            {
                this.m_strServer = "Serwer";
                this.m_strUser = "Użytkownik";
                this.m_strPass = "Hasło";
                this.m_strDB = "Bazę";
                this.m_strFolder = "Folder";
                this.m_strCreate = "Stwórz bazę";
                this.m_strUpdate = "Aktualizuj bazę";
                this.m_strShowLog = "Pokaż log";
                this.m_strBackup = "Twórz archiwum";
            }

            this.lServer.Text = this.m_strServer;
            this.lUser.Text = this.m_strUser;
            this.lPass.Text = this.m_strPass;
            this.lDatabase.Text = this.m_strDB;
            this.btnCreate.Text = this.m_strCreate;
            this.btnUpdate.Text = this.m_strUpdate;
            this.btnShowLog.Text = this.m_strShowLog;
            this.btnBackup.Text = this.m_strBackup;
        }

        private void pbxUS_Click(object sender, EventArgs e)
        {
            this.m_strJezyk = "US";
            PodstawNapisy();
        }

        private void pbxPL_Click(object sender, EventArgs e)
        {
            this.m_strJezyk = "PL";
            PodstawNapisy();
        }

        private void pbxAR_Click(object sender, EventArgs e)
        {
            this.m_strJezyk = "AR";
            PodstawNapisy();
        }

        private void pbxSV_Click(object sender, EventArgs e)
        {
            this.m_strJezyk = "SV";
            PodstawNapisy();
        }

        private void btnGetFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.ShowNewFolderButton = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.tbFolder.Text = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Fills all four connection fields with fixed values; the user is set before the password
        /// because changing the user text clears the password.
        /// </summary>
        private void btnDev_Click(object sender, EventArgs e)
        {
            this.cbServer.Text = "10.10.200.1";
            this.tbUser.Text = "sa";
            this.tbPass.Text = "<sa-password>";
            this.cbDatabase.Text = "S4HGastronomia";
        }

        /// <summary>
        /// Locks the connection fields and every database action while an update runs; the log,
        /// query and profiler buttons stay enabled. EnableAll reverses exactly the same set.
        /// </summary>
        private void DisableAll()
        {
            this.btnDev.Enabled = false;
            this.btnReadTable.Enabled = false;
            this.btnUpdate.Enabled = false;
            this.btnCreate.Enabled = false;
            this.cbServer.Enabled = false;
            this.btnReloadServer.Enabled = false;
            this.tbUser.Enabled = false;
            this.tbPass.Enabled = false;
            this.cbDatabase.Enabled = false;
            this.btnReloadDB.Enabled = false;
            this.tbFolder.Enabled = false;
            this.btnGetFolder.Enabled = false;
            this.btnBackup.Enabled = false;
            this.btnRestore.Enabled = false;
        }

        private void EnableAll()
        {
            this.btnDev.Enabled = true;
            this.btnReadTable.Enabled = true;
            this.btnUpdate.Enabled = true;
            this.btnCreate.Enabled = true;
            this.cbServer.Enabled = true;
            this.btnReloadServer.Enabled = true;
            this.tbUser.Enabled = true;
            this.tbPass.Enabled = true;
            this.cbDatabase.Enabled = true;
            this.btnReloadDB.Enabled = true;
            this.tbFolder.Enabled = true;
            this.btnGetFolder.Enabled = true;
            this.btnBackup.Enabled = true;
            this.btnRestore.Enabled = true;
        }

        /// <summary>
        /// From the form, Update also takes a backup first and offers to stop if it fails.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            btnShowLog_Click(this, new EventArgs());
            Update(true, true);
        }

        /// <summary>
        /// The log window runs modally on its own foreground thread so it keeps responding while
        /// the update thread and this form are busy.
        /// </summary>
        private void btnShowLog_Click(object sender, EventArgs e)
        {
            if (m_bShowLog) return;
            Thread _ThreadUpdate = new Thread(LogStart);
            _ThreadUpdate.Name = "LogStart";
            _ThreadUpdate.IsBackground = false;
            _ThreadUpdate.Priority = ThreadPriority.Normal;
            _ThreadUpdate.Start();
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            Backup(true, true);
        }

        private void LogStart()
        {
            m_bShowLog = true;
            FrmLogView frmLog = new FrmLogView();
            frmLog.ShowDialog();
            m_bShowLog = false;
        }

        /// <summary>
        /// Worker-thread entry for create and update; the array must hold server, sa login, sa
        /// password and database in that order, as built by btnCreate_Click and Update.
        /// </summary>
        private void UpdateStart(object p_parameters)
        {
            m_bRunning = true;
            object[] par = (object[])p_parameters;
            string strServer = par[0].ToString();
            string strSA = par[1].ToString();
            string strSAPass = par[2].ToString();
            string strDbName = par[3].ToString();

            GarleVia.DBCreator.UpdateDatabase(strServer, strSA, strSAPass, strDbName);
        }

        private bool Backup(bool bMsg, bool bForm)
        {
            string strFile = "";
            // Name is the database text, an underscore, four year digits and two digits each for
            // month, day, hour and minute, then .bak; two backups in the same minute get the same
            // name.
            string strFileName = this.cbDatabase.Text + "_" + DateTime.Now.Year.ToString("D4").Trim() + DateTime.Now.Month.ToString("D2").Trim() + DateTime.Now.Day.ToString("D2").Trim() + DateTime.Now.Hour.ToString("D2").Trim() + DateTime.Now.Minute.ToString("D2").Trim() + ".bak";

            // From the form the folder box is used. From the command line, the archive folder
            // argument is used first (the folder of the file when it names the file a RESTORE in
            // the same action restores), then the application data folder. A bare file name is
            // resolved by SQL Server against its default backup directory.
            if (bForm)
            {
                if (tbFolder.Text.Length > 0)
                {
                    strFile = tbFolder.Text;
                    strFile = Path.Combine(strFile, strFileName);
                }
                else
                {
                    strFile = strFileName;
                }
            }
            else
            {
                if (this.m_strKatalogArchiwizacji.Length > 0)
                {
                    strFile = this.m_strKatalogArchiwizacji;
                    if (File.Exists(strFile)) strFile = Path.GetDirectoryName(strFile);
                    strFile = Path.Combine(strFile, strFileName);
                }
                else if (TortaDor.Wspolne.DaneAplikacji.Length > 0)
                {
                    strFile = TortaDor.Wspolne.DaneAplikacji;
                    strFile = Path.Combine(strFile, strFileName);
                }
                else
                {
                    strFile = strFileName;
                }
            }

            string strSql = "";

            try
            {
                bool bParams = true;
                // Chooses WITH COMPRESSION only when the server lists the backup compression
                // default option, then runs the built text through sp_executesql so @db and @file
                // stay parameters.
                strSql = @"
declare @txt nvarchar(1000)
if exists(SELECT * FROM sys.configurations WHERE name = 'backup compression default')
begin
    set @txt = 'BACKUP DATABASE @db TO DISK = @file WITH COMPRESSION'
end
else
begin
    set @txt = 'BACKUP DATABASE @db TO DISK = @file ' 
end 
print @txt
exec sp_executesql @txt, N'@db sysname, @file nvarchar(1000)', @db, @file
";

                // A marker file switches to a plain uncompressed BACKUP, still parameterised.
                if (File.Exists(@"C:\temp\bkwoc.sem"))
                {
                    strSql = "BACKUP DATABASE @db TO DISK = @file";
                }

                string txtFilePath = @"C:\ProgramData\S4H\backupcommand.txt";

                // A command file, if present, replaces the statement entirely as a format string
                // where {0} is the upper-cased database name, {1} the bare file name and {2} the
                // full path; no parameters are added in this case.
                if (File.Exists(txtFilePath))
                {
                    string strCommand = File.ReadAllText(@"C:\ProgramData\S4H\backupcommand.txt");
                    strSql = string.Format(strCommand, this.cbDatabase.Text.ToUpper(), strFileName, strFile);
                    bParams = false;
                }

                string strConn = GarleVia.DB.GetConnString(cbServer.Text, tbUser.Text, tbPass.Text, cbDatabase.Text);
                string txt = string.Format("Backup of database {0} has been started.", this.cbDatabase.Text);
                Log.Get().Zlog(txt);
                SqlConnection conn = new SqlConnection(strConn);
                conn.Open();
                SqlCommand cmd = new SqlCommand(strSql, conn);
                // Backup connects with the typed login directly rather than through getSqlConn, so
                // empty fields are not highlighted here.
                cmd.CommandTimeout = GarleVia.DB._TimeoutExec;

                if (bParams)
                {
                    cmd.Parameters.AddWithValue("@db", this.cbDatabase.Text.ToUpper());
                    cmd.Parameters.AddWithValue("@file", strFile);
                }

                cmd.ExecuteNonQuery();
                txt = string.Format("Backup of database {0} has been created in {1}", this.cbDatabase.Text, strFile);
                Log.Get().Zlog(txt);

                if (bMsg)
                {
                    MessageBox.Show(txt);
                }
            }
            catch (Exception eR)
            {
                // The failed SQL text is written to the log with the error; the error box is shown
                // even when bMsg is false.
                Log.Get().Zlog(eR.Message + "\r\n" + "detail:\r\n" + strSql);
                MessageBox.Show(eR.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Restores the backup file held in m_strKatalogArchiwizacji into the database named in the
        /// box, moving every file into dbFolder, then waits for the database to come online.
        /// </summary>
        private bool Restore(bool bMsg, bool bForm)
        {
            string dbFolder = "";

            // From the form the folder box wins over the application data folder; from the command
            // line the database folder argument does. If both are empty the new file paths have no
            // folder part.
            if (bForm)
            {
                if (tbFolder.Text.Length > 0)
                {
                    dbFolder = tbFolder.Text;
                }
                else if (TortaDor.Wspolne.DaneAplikacji.Length > 0)
                {
                    dbFolder = TortaDor.Wspolne.DaneAplikacji;
                }
            }
            else
            {
                if (m_strDBFolder.Length > 0)
                {
                    dbFolder = m_strDBFolder;
                }
                else if (TortaDor.Wspolne.DaneAplikacji.Length > 0)
                {
                    dbFolder = TortaDor.Wspolne.DaneAplikacji;
                }
            }

            string strSql = "";
            SqlConnection conn = this.getSqlConn("master");

            if (conn == null) return false;
            // Reads the logical and physical file names stored in the backup so each one can be
            // relocated below.
            SqlCommand cmd = new SqlCommand("RESTORE FILELISTONLY FROM DISK = @file", conn);
            cmd.Parameters.AddWithValue("@file", this.m_strKatalogArchiwizacji);
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandTimeout = 60000;
            DataTable dt = new DataTable();

            try
            {
                SqlDataReader dr = cmd.ExecuteReader();
                dt.Load(dr);
            }
            catch (Exception eR)
            {
                MessageBox.Show(eR.Message);
                return false;
            }
            finally
            {
                if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                {
                    conn.Close();
                }
            }

            strSql = "RESTORE DATABASE @db FROM DISK = @file WITH RECOVERY, ";
            List<SqlParameter> lsParams = new List<SqlParameter>();
            int n = 0;

            // Each backup file becomes a MOVE clause; the new path keeps only the original
            // extension, so for database Shop a backup holding x.mdf and y.ldf restores to
            // Shop.mdf and Shop.ldf in dbFolder. Commas go between clauses only, added while n is
            // still below the row count.
            foreach (DataRow r in dt.Rows)
            {
                strSql = strSql + string.Format(" MOVE @logical{0} TO @physical{0} ", n);
                lsParams.Add(new SqlParameter("@logical" + n, r["LogicalName"].ToString()));
                lsParams.Add(new SqlParameter("@physical" + n, Path.Combine(dbFolder, cbDatabase.Text + Path.GetExtension(r["PhysicalName"].ToString()))));
                n++;

                if (n < dt.Rows.Count)
                {
                    strSql = strSql + ",";
                }
            }

            // A new connection is needed because the previous one was closed in the finally block.
            conn = this.getSqlConn("master");

            if (conn == null) return false;
            {
                try
                {
                    cmd = new SqlCommand(strSql, conn);
                    cmd.CommandTimeout = GarleVia.DB._TimeoutExec;
                    cmd.Parameters.AddWithValue("@db", this.cbDatabase.Text);
                    cmd.Parameters.AddWithValue("@file", this.m_strKatalogArchiwizacji);
                    cmd.Parameters.AddRange(lsParams.ToArray());
                    cmd.ExecuteNonQuery();
                    string txt = string.Format("Restore of database {0} has been restored", this.cbDatabase.Text);
                    Log.Get().Zlog(txt);

                    if (bMsg)
                    {
                        MessageBox.Show(txt);
                    }
                }
                catch (Exception eR)
                {
                    Log.Get().Zlog(eR.Message + "\r\n" + "detail:\r\n" + strSql);
                    MessageBox.Show(eR.Message);
                    return false;
                }
                finally
                {
                    if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                }

                //Check state
                conn = this.getSqlConn("master");

                if (conn == null) return false;
                cmd = new SqlCommand("select state_desc from sys.databases where name = @name", conn);
                cmd.Parameters.AddWithValue("@name", this.cbDatabase.Text);
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandTimeout = 60000;
                {
                    int i;

                    // Polls once a second, up to 900 times, about fifteen minutes, stopping when
                    // the database row is missing or its state contains ONLINE; true is returned
                    // after the loop either way.
                    for (i = 900; i > 0; i--)
                    {
                        System.Threading.Thread.Sleep(1000);
                        dt = new DataTable();
                        SqlDataReader dr = cmd.ExecuteReader();
                        dt.Load(dr);

                        if (dt.Rows.Count <= 0)
                        {
                            break;
                        }

                        string strState = dt.Rows[0]["state_desc"].ToString().ToUpper();

                        if (strState.Contains("ONLINE"))
                        {
                            break;
                        }
                    }
                    {
                        if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                        {
                            conn.Close();
                        }
                    }

                    return true;
                }
            }
        }

        /// <summary>
        /// Returns -100 for a protected source database, -101 when the sa prompt is cancelled, -102
        /// when a failed backup is not accepted, and 1 once the update thread has started, not
        /// finished.
        /// </summary>
        private int Update(bool bMsg, bool bForm)
        {
            // On a fixed set of servers the update is refused for S4HGASTRONOMIA and for any name
            // starting with S4HBRANCH; the length check keeps Substring from throwing on names
            // shorter than nine characters.
            if (cbServer.Text == "10.10.200.1" ||
                cbServer.Text == "10.10.0.109" ||
                cbServer.Text == "10.10.1.9" ||
                cbServer.Text == "DEVELOP")
            {
                if (cbDatabase.Text.ToUpper() == "S4HGASTRONOMIA" ||
                    (cbDatabase.Text.Length >= 9 && cbDatabase.Text.Substring(0, 9).ToUpper() == "S4HBRANCH"))
                {
                    MessageBox.Show("SOURCE DATABASE - UPDATE FORBIDEN!");
                    return -100;
                }
            }

            string strSA = "sa";
            string strSAPass = "";

            if (Wspolne._CzySemafor("DBWOSA"))
            {
                strSA = this.tbUser.Text;
                strSAPass = this.tbPass.Text;
            }
            else if (this.tbUser.Text.ToLower().Trim() == "sa")
            {
                strSAPass = this.tbPass.Text;
            }
            else
            {
                FrmGetSAPass frm = new FrmGetSAPass();
                frm.StartPosition = FormStartPosition.CenterParent;

                if (frm.ShowDialog() == DialogResult.Cancel)
                {
                    return -101;
                }

                strSAPass = frm._PassSA;
            }

            // Only a form-started update backs up here; from the command line the BACKUP flag
            // handles that in the constructor.
            if (bForm)
            {
                if (!Backup(bMsg, bForm))
                {
                    if (MessageBox.Show("Backup failed - continue with update?", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return -102;
                    }
                }
            }

            Thread _ThreadUpdate = new Thread(UpdateStart);
            object[] objParam;
            objParam = new object[] { cbServer.Text, strSA, strSAPass, cbDatabase.Text };
            _ThreadUpdate.IsBackground = false;
            _ThreadUpdate.Priority = ThreadPriority.Normal;
            _ThreadUpdate.Start(objParam);
            DisableAll();

            return 1;
        }

        /// <summary>
        /// Returns the default archive folder stored in the selected database's PAR_Parametry row
        /// whose five scope IDs are all null, or an empty string if the database or table is
        /// missing or anything fails.
        /// </summary>
        private string PobierzBackupFolder()
        {
            string strResult = "";

            // The database name is inserted into the use statement with each ] doubled, so a]
            // becomes [a]]], while the existence check uses the @name parameter.
            string strQuery = string.Format(@"
use master
declare @r nvarchar(1000)
set @r  = ''
if exists (select 1 from sys.databases where name = @name)
begin
	use [{0}]
	if exists(select 1 from sys.tables where name = 'PAR_Parametry')
	begin
		select @r = isnull(PAR_DomyslnyKatalogArchiwizacjiDanych,'') 
		from PAR_Parametry
		where 
		PAR_LGRID is null
		and PAR_LOKID is null
		and PAR_SSGID is null
		and PAR_SSPID is null
		and PAR_STAID is null
	end
end
select @r as folder
", cbDatabase.Text.Replace("]", "]]"));

            SqlConnection conn = getSqlConn("master");

            if (conn != null)
            {
                SqlCommand cmd = new SqlCommand(strQuery, conn);
                cmd.Parameters.AddWithValue("@name", cbDatabase.Text);
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandTimeout = 60000;
                DataTable dt = new DataTable();

                try
                {
                    SqlDataReader dr = cmd.ExecuteReader();
                    dt.Load(dr);

                    if (dt.Rows.Count > 0)
                    {
                        strResult = dt.Rows[0]["folder"].ToString();
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                }
            }

            return strResult;
        }

        /// <summary>
        /// Overwrites the folder box only when a non-empty folder was found, keeping a folder typed
        /// or chosen by the user otherwise.
        /// </summary>
        private void CzytajBackupFolder()
        {
            string strResult = PobierzBackupFolder();

            if (strResult.Length > 0)
            {
                this.tbFolder.Text = strResult;
            }
        }

        private void cbServer_Leave(object sender, EventArgs e)
        {
        }

        private void tbUser_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Leaving the password or database box goes through getSqlConn, so an empty field there
        /// gets focus and a coral marker at that moment.
        /// </summary>
        private void tbPass_Leave(object sender, EventArgs e)
        {
            CzytajBackupFolder();
        }

        private void cbDatabase_Leave(object sender, EventArgs e)
        {
            CzytajBackupFolder();
        }

        /// <summary>
        /// Asks before overwriting an existing database, then lets the user pick the backup file,
        /// which Restore reads from m_strKatalogArchiwizacji.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            SqlConnection conn = this.getSqlConn("master");

            if (conn == null) return;
            SqlCommand cmd = new SqlCommand("SELECT name FROM sys.databases where name = @name", conn);
            cmd.Parameters.AddWithValue("@name", cbDatabase.Text);
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandTimeout = 60000;
            DataTable dt = new DataTable();

            try
            {
                SqlDataReader dr = cmd.ExecuteReader();
                dt.Load(dr);
            }
            catch (Exception eR)
            {
                MessageBox.Show(eR.Message);
                return;
            }
            finally
            {
                if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                {
                    conn.Close();
                }
            }

            // Exactly one matching row means the database exists; without confirmation nothing is
            // restored.
            if (dt.Rows.Count == 1 && MessageBox.Show("Database " + cbDatabase.Text + " already exists.\r\nAre you sure you want to overwrite it?", "Restore database", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists = true;
            dlg.Multiselect = false;
            dlg.InitialDirectory = TortaDor.Wspolne.DomyslnaSciezkaDoPlikow;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m_strKatalogArchiwizacji = dlg.FileName;
                Restore(true, true);
            }
        }

        /// <summary>
        /// The open connection is handed to a modeless FrmQuery window and is not closed here.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            SqlConnection conn = this.getSqlConn(this.cbDatabase.Text);
            if (conn == null) return;
            FrmQuery frmQuery = new FrmQuery(conn);
            frmQuery.Show();
        }

        private void btnProfiler_Click(object sender, EventArgs e)
        {
            Profiluj(false);
        }

        /// <summary>
        /// Opens two separate connections tagged with a profiler application name, one given as the
        /// trace connection and one as the read connection; p_bDialog chooses modal or modeless
        /// display, and both callers pass false.
        /// </summary>
        public void Profiluj(bool p_bDialog)
        {
            SqlConnection connTrace = this.getSqlConn(cbDatabase.Text, "S4HProfiler");
            if (connTrace == null) return;

            SqlConnection connOdczyt = this.getSqlConn(cbDatabase.Text, "S4HProfiler");
            if (connOdczyt == null) return;
            FrmProfiler frmProfiler = new FrmProfiler(connTrace, connOdczyt);

            if (p_bDialog)
            {
                frmProfiler.ShowDialog();
            }
            else
            {
                frmProfiler.Show();
            }
        }

        /// <summary>
        /// TextUpdate fires only on typing, not on assignments from code, so setting the server in
        /// the constructor keeps the user and password.
        /// </summary>
        private void cbServer_TextUpdate(object sender, EventArgs e)
        {
            this.tbUser.Text = "";
            this.tbPass.Text = "";
        }

        /// <summary>
        /// Runs on the UI thread every second and turns changes of m_bRunning, which other threads
        /// write, into control state.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (m_bRunning)
            {
                if (m_bRunning != m_bRunningLast)
                {
                    m_bRunningLast = m_bRunning;
                    DisableAll();
                }
            }
            else
            {
                if (m_bRunning != m_bRunningLast)
                {
                    m_bRunningLast = m_bRunning;
                    EnableAll();
                }
            }
        }

        /// <summary>
        /// Raised by the Log singleton when the update finishes; it only clears the flag, leaving
        /// the control changes to timer1_Tick.
        /// </summary>
        private void FrmMain_eventOnFinished(object sender, EventArgs ea)
        {
            m_bRunning = false;
        }
    }
}
