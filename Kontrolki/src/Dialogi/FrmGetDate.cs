using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki.Dialogi
{
  /// <summary>Okno dialogowe służące do pobierania daty.
  /// </summary>
  /// <remarks>
  /// <para><b>Przykład użycia:</b></para>
  /// <code>
  ///   FrmGetDate obj = new FrmGetDate();
  ///   if (obj.ShowDialog() == DialogResult.OK) tb1.Text = obj._Data.ToShortDateString();
  /// </code>
  ///	<para><b>Graficzny interfejs użytkownika:</b></para>
  ///	<image url="$(SolutionDir)\Doc\GUI\FrmGetDate.jpg"/>
  /// </remarks>
  public class FrmGetDate : FrmForm
  {
    /// <summary>Etykieta okna.
    /// </summary>
    public string _Opis
    {
      get { return lOpis.Text; }
      set { lOpis.Text = value; }
    }

    /// <summary>Opis klawisza zatwierdzającego.
    /// </summary>
    public string _OpisKlawisza
    {
      get { return btnZatwierdz.Text; }
      set { btnZatwierdz.Text = value; }
    }

    /// <summary>Pobiera lub ustawia wartość daty.
    /// </summary>
    public DateTime _Data
    {
      // Only the date part is returned, so a value holding 14:30 on some day reads back as
      // midnight of that day.
      get { return dtData.DateTime.Date; }
      // The time part is dropped on write too, so the editor never holds a time even when the
      // caller passes one.
      set { dtData.DateTime = value.Date; }
    }

    /// <summary>Tworzy nowy obiekt okna dialogowego.
    /// </summary>
    public FrmGetDate()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Releases the unmanaged resources used by the Form and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      // Runs on both paths so the form's own handles are released even when only finalizing.
      base.Dispose(disposing);
    }

    private IContainer components;

    private DtDateBox dtData;
    private BtnButton btnZatwierdz;
    private LLabel lOpis;

    private void InitializeComponent()
    {
      dtData = new DtDateBox();
      btnZatwierdz = new BtnButton();
      lOpis = new LLabel();
      ((ISupportInitialize)(dtData.Properties.VistaTimeProperties)).BeginInit();
      ((ISupportInitialize)(dtData.Properties)).BeginInit();
      SuspendLayout();
      // 
      // dtData
      // 
      dtData.CzyAkceptujeWartoscNull = true;
      dtData.EditValue = null;
      dtData.EnterMoveNextControl = true;
      dtData.KontrolkaEtykiety = null;
      dtData.Location = new Point(12, 50);
      dtData.Name = "dtData";
      dtData.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      dtData.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      dtData.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
      dtData.Size = new Size(170, 20);
      dtData.TabIndex = 0;
      // 
      // btnZatwierdz
      // 
      btnZatwierdz.DialogResult = DialogResult.OK;
      btnZatwierdz.Location = new Point(107, 127);
      btnZatwierdz.Name = "btnZatwierdz";
      btnZatwierdz.Size = new Size(75, 23);
      btnZatwierdz.TabIndex = 1;
      btnZatwierdz.Text = "Zatwierdź";
      // 
      // lOpis
      // 
      lOpis.Appearance.Options.UseTextOptions = true;
      lOpis.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      lOpis.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      lOpis.Location = new Point(12, 12);
      lOpis.Name = "lOpis";
      lOpis.Size = new Size(170, 32);
      lOpis.TabIndex = 2;
      lOpis.Text = "Podaj datę";
      // 
      // FrmGetDate
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(194, 162);
      Controls.Add(lOpis);
      Controls.Add(btnZatwierdz);
      Controls.Add(dtData);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "FrmGetDate";
      StartPosition = FormStartPosition.CenterScreen;
      TopMost = true;
      ((ISupportInitialize)(dtData.Properties.VistaTimeProperties)).EndInit();
      ((ISupportInitialize)(dtData.Properties)).EndInit();
      ResumeLayout(false);

    }
  }
}
