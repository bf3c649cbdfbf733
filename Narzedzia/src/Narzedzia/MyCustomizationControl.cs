/*
 * Subclasses the DevExpress bars customization control and, in InitializeComponent, sets Polish
 * captions on its inherited tabs, buttons, labels and check boxes, along with a few sizes, a font
 * and the starting tab.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Customization;
using DevExpress.XtraBars;

namespace Narzedzia
{
	/// <summary>
	/// Customization control with Polish captions.
	/// </summary>
	public class MyCustomizationControl : DevExpress.XtraBars.Customization.CustomizationControl
	{
		   /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the designer container only on explicit disposal, then always calls the base.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tpOptions.SuspendLayout();
			this.tpCommands.SuspendLayout();
			this.tpToolbars.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolBarsList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lbCommands)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lbCategories)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptionsShowFullMenus.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_showFullMenusAfterDelay.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_showTips.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_ShowShortcutInTips.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbNBDlgName.Properties)).BeginInit();
			this.pnlNBDlg.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_largeIcons.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_MenuAnimation.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btClose
			// 
			this.btClose.Text = "Zamknij";
			// 
			// tpOptions
			//
			this.tpOptions.Text = "Opcje";
			//
			// btOptions_Reset
			//
			this.btOptions_Reset.Size = new System.Drawing.Size(206, 24);
			this.btOptions_Reset.Text = "&Przywróć moje ustawienia domyślne";
			// 
			// tpCommands
			// 
			this.tpCommands.Text = "Komendy";
			// 
			// tpToolbars
			// 
			this.tpToolbars.Text = "Paski narzędzi";
			//
			// btNewBar
			//
			this.btNewBar.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btNewBar.Appearance.Options.UseFont = true;
			this.btNewBar.Text = "&Nowy";
			//
			// btDeleteBar
			//
			this.btDeleteBar.Text = "&Usuń";
			// 		
			// lbCommands
			//
			this.lbCommands.Appearance.BackColor = System.Drawing.SystemColors.Window;
			this.lbCommands.Appearance.Options.UseBackColor = true;
			// 
			// cbOptionsShowFullMenus
			// 
			this.cbOptionsShowFullMenus.Properties.Caption = "Zawsze pokazuj pełne &menu";
			// 
			// cbOptions_showFullMenusAfterDelay
			//
			this.cbOptions_showFullMenusAfterDelay.Properties.Caption = "Pokazuj pełne menu po krótkim &opóżnieniu ";
			// 
			// cbOptions_showTips
			//
			this.cbOptions_showTips.Properties.Caption = "Pokaż po&dpowiedzi na paskach narzędzi";
			// 
			// cbOptions_ShowShortcutInTips
			//
			this.cbOptions_ShowShortcutInTips.Properties.Caption = "Pokaż skróty &klawiaturowe w podpowiedziach";
			// 
			// lbDescCaption
			//
			this.lbDescCaption.Text = "Opis";
			// 
			// lbOptions_Other
			//
			this.lbOptions_Other.Text = "Inne";
			// 
			// lbOptions_PCaption
			//
			this.lbOptions_PCaption.Text = "Dostosuj menu i paski narzędzi";
			// 
			// tabControl
			//
			this.tabControl.Location = new System.Drawing.Point(10, 10);
			this.tabControl.SelectedTabPage = this.tpCommands;
			// 
			// lbCategoriesCaption
			//
			this.lbCategoriesCaption.Text = "Kategorie:";
			// 
			// lbCommandsCaption
			//
			this.lbCommandsCaption.Text = "Komendy:";
			// 
			// lbToolbarCaption
			//
			this.lbToolbarCaption.Text = "Paski narzędzi:";
			// 
			// btResetBar
			//
			this.btResetBar.Text = "&Przywróć";
			// 
			// tbNBDlgName
			//
			this.tbNBDlgName.Size = new System.Drawing.Size(328, 20);
			// 
			// btRenameBar
			//
			this.btRenameBar.Text = "&Zmień nazwę";
			// 
			// cbOptions_largeIcons
			//
			this.cbOptions_largeIcons.Properties.Caption = "Duże &ikony";
			// 
			// lbOptions_MenuAnimation
			//
			this.lbOptions_MenuAnimation.Text = "&Animations menu:";
			// 
			// MyCustomizationControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "MyCustomizationControl";
			this.tpOptions.ResumeLayout(false);
			this.tpCommands.ResumeLayout(false);
			this.tpToolbars.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolBarsList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lbCommands)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lbCategories)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptionsShowFullMenus.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_showFullMenusAfterDelay.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_showTips.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_ShowShortcutInTips.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbNBDlgName.Properties)).EndInit();
			this.pnlNBDlg.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_largeIcons.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOptions_MenuAnimation.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	public MyCustomizationControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
	}
}
