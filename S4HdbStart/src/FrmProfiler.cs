/*
 * Load runs the start batch on the trace connection, which creates a rollover file trace,
 * registers each chosen event and column pair, adds the application-name filter, starts the trace
 * and returns its ID and file path. Those two values are the only state the later steps share. A
 * timer then rereads the file on the second connection, rebuilds the record list and binds a fresh
 * table to the grid. Closing stops the timer first, then stops and removes the trace by its ID
 * before closing both connections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace S4HdbStart
{
    /// <summary>
    /// Records the batches and RPC calls that finish on the server into a server-side trace and
    /// shows them as ProfilerRecord rows. The first connection owns the trace, the second reads its
    /// file; both carry the S4HProfiler application name, which the trace filters out. Both
    /// connections belong to this form and are closed with it.
    /// </summary>
    public partial class FrmProfiler : Form
    {
        #region Zmienne
        private SqlConnection m_sqlconnTrace;
        private SqlConnection m_sqlconnOdczyt;
        /// <summary>
        /// Zero means Load never got a trace ID, and FormClosed then skips stopping the trace.
        /// </summary>
        private int m_nTraceID = 0;
        /// <summary>
        /// The full path including .trc from the start batch, passed unchanged to fn_trace_gettable
        /// on each tick.
        /// </summary>
        private string m_strPlikTrace = "";
        /// <summary>
        /// Holds only the result of the latest read, because each tick clears and refills it.
        /// </summary>
        private List<ProfilerRecord> m_lsRekordy = new List<ProfilerRecord>();
        #endregion

        // Events 10 RPC:Completed and 12 SQL:BatchCompleted with the columns TextData(1),
        // ApplicationName(10), Duration(13), StartTime(14), EndTime(15) and DatabaseName(35). The
        // file goes next to the server's default trace; the server adds the .trc extension.
        private const string m_strSqlStart = @"
declare @id int, @file nvarchar(245), @max bigint, @on bit, @ev int, @col int
set @max = 50
set @on = 1
select @file = left(path, len(path) - charindex('\', reverse(path)) + 1) + @name from sys.traces where is_default = 1
exec sp_trace_create @id output, 2, @file, @max, NULL
declare @e table (ev int)
insert @e values (10)
insert @e values (12)
declare @c table (col int)
insert @c values (1)
insert @c values (10)
insert @c values (13)
insert @c values (14)
insert @c values (15)
insert @c values (35)
declare k cursor local for select ev, col from @e cross join @c
open k
fetch next from k into @ev, @col
while @@fetch_status = 0
begin
    exec sp_trace_setevent @id, @ev, @col, @on
    fetch next from k into @ev, @col
end
close k
deallocate k
exec sp_trace_setfilter @id, 10, 0, 7, @app
exec sp_trace_setstatus @id, 1
select @id as id, @file + '.trc' as plik
";

        /// <summary>
        /// Commands run on both connections without opening them, so the caller must pass them
        /// already open.
        /// </summary>
        public FrmProfiler(SqlConnection p_sqlconnTrace, SqlConnection p_sqlconnOdczyt)
        {
            InitializeComponent();
            m_sqlconnTrace = p_sqlconnTrace;
            m_sqlconnOdczyt = p_sqlconnOdczyt;
            this.Text = "Profiler - " + p_sqlconnTrace.DataSource + " " + p_sqlconnTrace.Database;
        }

        private void FrmProfiler_Load(object sender, EventArgs e)
        {
            try
            {
                SqlCommand cmd = new SqlCommand(m_strSqlStart, m_sqlconnTrace);
                cmd.CommandType = System.Data.CommandType.Text;
                // The second-precision timestamp gives each opening its own file name, since
                // sp_trace_create fails when the target file already exists.
                cmd.Parameters.AddWithValue("@name", "S4HProfiler_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
                // Filter operator 7 is NOT LIKE on ApplicationName, so this value must equal the
                // application name the connections use, or the profiler's own reads would be
                // recorded.
                cmd.Parameters.AddWithValue("@app", "S4HProfiler");
                DataTable dt = new DataTable();
                dt.Load(cmd.ExecuteReader());
                m_nTraceID = Convert.ToInt32(dt.Rows[0]["id"]);
                m_strPlikTrace = dt.Rows[0]["plik"].ToString();
                // The timer starts only after the ID and path are set, so no tick reads with an
                // empty path.
                timer1.Enabled = true;
            }
            catch (Exception eR)
            {
                MessageBox.Show(eR.Message);
            }
        }

        /// <summary>
        /// Reads the whole trace file again and shows every record; Duration is in microseconds.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();

            try
            {
                SqlCommand cmd = new SqlCommand("select TextData, ApplicationName, DatabaseName, StartTime, EndTime, Duration from fn_trace_gettable(@file, default) where EventClass in (10, 12)", m_sqlconnOdczyt);
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Parameters.AddWithValue("@file", m_strPlikTrace);
                dt.Load(cmd.ExecuteReader());
            }
            catch (Exception eR)
            {
                // The timer stops before the message box, so a failing read does not raise another
                // box on every later tick.
                timer1.Enabled = false;
                MessageBox.Show(eR.Message);
                return;
            }

            // The whole file is read again each time, so appending without clearing would
            // duplicate every record.
            m_lsRekordy.Clear();

            foreach (DataRow r in dt.Rows)
            {
                ProfilerRecord rec = new ProfilerRecord();
                rec._TextData = r["TextData"].ToString();
                rec._ApplicationName = r["ApplicationName"].ToString();
                rec._DatabaseName = r["DatabaseName"].ToString();
                // Null times or durations leave the record's field at its default instead of
                // failing the conversion.
                if (r["StartTime"] != DBNull.Value) rec._StartTime = Convert.ToDateTime(r["StartTime"]);
                if (r["EndTime"] != DBNull.Value) rec._EndTime = Convert.ToDateTime(r["EndTime"]);
                if (r["Duration"] != DBNull.Value) rec._Duration = Convert.ToInt64(r["Duration"]);
                m_lsRekordy.Add(rec);
            }

            Pokaz();
        }

        private void Pokaz()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("StartTime", typeof(DateTime));
            dt.Columns.Add("EndTime", typeof(DateTime));
            dt.Columns.Add("Duration", typeof(long));
            dt.Columns.Add("ApplicationName", typeof(string));
            dt.Columns.Add("DatabaseName", typeof(string));
            dt.Columns.Add("TextData", typeof(string));

            foreach (ProfilerRecord rec in m_lsRekordy)
            {
                dt.Rows.Add(rec._StartTime, rec._EndTime, rec._Duration, rec._ApplicationName, rec._DatabaseName, rec._TextData);
            }

            // A new table replaces the data source each tick, rebuilding the grid from the full
            // list.
            dgvRecords.DataSource = dt;
        }

        /// <summary>
        /// Stops and deletes the trace definition (the file stays on the server), then closes both
        /// connections.
        /// </summary>
        private void FrmProfiler_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Enabled = false;

            try
            {
                // Skips the stop when Load failed, leaving the ID at 0, or when the connection is
                // no longer open.
                if (m_nTraceID > 0 && m_sqlconnTrace.State == ConnectionState.Open)
                {
                    // Status 0 stops the trace, and 2 then closes it and deletes its definition; a
                    // running trace must be stopped before it can be closed.
                    SqlCommand cmd = new SqlCommand("exec sp_trace_setstatus @id, 0; exec sp_trace_setstatus @id, 2", m_sqlconnTrace);
                    cmd.Parameters.AddWithValue("@id", m_nTraceID);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception eR)
            {
                MessageBox.Show(eR.Message);
            }

            if (m_sqlconnTrace != null && m_sqlconnTrace.State != System.Data.ConnectionState.Closed)
            {
                m_sqlconnTrace.Close();
            }

            if (m_sqlconnOdczyt != null && m_sqlconnOdczyt.State != System.Data.ConnectionState.Closed)
            {
                m_sqlconnOdczyt.Close();
            }
        }
    }
}
