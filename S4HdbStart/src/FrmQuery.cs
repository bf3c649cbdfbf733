/*
 * Execute opens the connection on first use and keeps it open between runs, replacing the grid's
 * data with each successful result. Only FormClosed closes the connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace S4HdbStart
{
    /// <summary>
    /// Runs the typed SQL on the connection it was given and shows the first result set. The
    /// connection belongs to this form and is closed with it.
    /// </summary>
    public partial class FrmQuery : Form
    {
        private SqlConnection m_sqlconn;

        public FrmQuery(SqlConnection p_sqlconn)
        {
            InitializeComponent();
            m_sqlconn = p_sqlconn;
            this.Text = "Query - " + p_sqlconn.DataSource + " " + p_sqlconn.Database;
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();

            try
            {
                if (m_sqlconn.State != ConnectionState.Open)
                {
                    m_sqlconn.Open();
                }

                SqlCommand cmd = new SqlCommand(tbQuery.Text, m_sqlconn);
                cmd.CommandType = System.Data.CommandType.Text;
                // The timeout comes from GarleVia.DB._TimeoutExec, not from SqlExec's fixed 90
                // seconds.
                cmd.CommandTimeout = GarleVia.DB._TimeoutExec;

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    // A statement that returns no rows leaves an empty table, so the grid is
                    // cleared.
                    dt.Load(dr);
                }
            }
            catch (Exception eR)
            {
                // On error the grid keeps the previous result, because the return skips the
                // binding.
                MessageBox.Show(eR.Message);
                return;
            }

            dgvResult.DataSource = dt;
        }

        private void FrmQuery_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Anything but Closed is closed, a Broken connection included.
            if (m_sqlconn != null && m_sqlconn.State != System.Data.ConnectionState.Closed)
            {
                m_sqlconn.Close();
            }
        }
    }
}
