using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Kontrolki.Dialogi
{
	partial class FrmGetTime
	{
		#region Disposal

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private IContainer components;

		#endregion Disposal

		#region Component Designer generated code

		private void InitializeComponent()
		{
			btnZatwierdz = new BtnButton();
			lOpis = new LLabel();
			teCzas = new TeTimeEdit();
			( ( System.ComponentModel.ISupportInitialize )( teCzas.Properties ) ).BeginInit();
			SuspendLayout();
			// 
			// btnZatwierdz
			// 
			btnZatwierdz.DialogResult = DialogResult.OK;
			btnZatwierdz.Location = new Point( 107, 127 );
			btnZatwierdz.Name = "btnZatwierdz";
			btnZatwierdz.Size = new Size( 75, 23 );
			btnZatwierdz.TabIndex = 1;
			btnZatwierdz.Text = "Zatwierdź";
			// 
			// lOpis
			// 
			lOpis.Appearance.Options.UseTextOptions = true;
			lOpis.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			lOpis.AutoSizeMode = LabelAutoSizeMode.None;
			lOpis.Location = new Point( 12, 12 );
			lOpis.Name = "lOpis";
			lOpis.Size = new Size( 170, 32 );
			lOpis.TabIndex = 2;
			lOpis.Text = "Podaj czas";
			lOpis.UseMnemonic = false;
			// 
			// teCzas
			// 
			teCzas.EditValue = new DateTime( 2011, 10, 30, 0, 0, 0, 0 );
			teCzas.Location = new Point( 12, 50 );
			teCzas.Name = "teCzas";
			teCzas.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[]
				{
					new DevExpress.XtraEditors.Controls.EditorButton()
				} );
			teCzas.Size = new Size( 170, 20 );
			teCzas.TabIndex = 3;
			// 
			// FrmGetTime
			// 
			AutoScaleDimensions = new SizeF( 6F, 13F );
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size( 194, 162 );
			Controls.Add( teCzas );
			Controls.Add( lOpis );
			Controls.Add( btnZatwierdz );
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmGetTime";
			StartPosition = FormStartPosition.CenterScreen;
			TopMost = true;
			( ( System.ComponentModel.ISupportInitialize )( teCzas.Properties ) ).EndInit();
			ResumeLayout( false );
		}
		#endregion Component Designer generated code

		private BtnButton btnZatwierdz;
		private LLabel lOpis;
		private TeTimeEdit teCzas;

		public string _Opis
		{
			get
			{
				return this.lOpis.Text;
			}
			set
			{
				this.lOpis.Text = value;
			}
		}

		public string _OpisKlawisza
		{
			get
			{
				return this.btnZatwierdz.Text;
			}
			set
			{
				this.btnZatwierdz.Text = value;
			}
		}

		public DateTime _Time
		{
			get
			{
				return this.teCzas.Time;
			}
			set
			{
				this.teCzas.Time = value;
			}
		}
	}
}
