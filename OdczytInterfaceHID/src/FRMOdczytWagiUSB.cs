/*
 * Reads one weight from a USB HID scale and returns it through a temp file. The constructor sets
 * hex vendor and product IDs on the UsbHidPort, and the form's handle is registered so WndProc can
 * pass device messages to the port. The data handler decodes a six-byte report that starts with 3,
 * stores the weight in Wynik, writes it to the file and closes the form. A timer counts Ilosc down
 * and, once it falls below zero, shows an error and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace OdczytInterfaceHID {
    /// <summary>
    /// Zasadnicza forma dialogowa
    /// </summary>
    public class FRMOdczytWagiUSB : Form {

        private IContainer components;
        /// <summary>
        /// Klasa obsługująca interfejs USB
        /// </summary>
        private UsbHidPort usb;
        /// <summary>
        /// Stoper oczekiwania na wartość
        /// </summary>
        private System.Windows.Forms.Timer Zegar;
        /// <summary>
        /// Ilość cykli przez które się czeka na wodpowiedź
        /// </summary>
        private int Ilosc = 10;
        /// <summary>
        /// Wynik
        /// </summary>
        public decimal Wynik = -100;
        /// <summary>
        /// Jednoznacznie ewng VendorID
        /// </summary>
        /// <param name="VendorID"></param>
        /// <param name="ProductID"></param>

        public FRMOdczytWagiUSB(string VendorID, string ProductID) {
            InitializeComponent();
            this.Text = "USH HID Port driver";
            try {
                // Parses hex IDs, so "1A2B" gives 6699; if ProductID fails to parse, the catch
                // skips VendorId and both keep the 0 set in InitializeComponent.
                usb.ProductId = Int32.Parse(ProductID, System.Globalization.NumberStyles.HexNumber);
                usb.VendorId = Int32.Parse(VendorID, System.Globalization.NumberStyles.HexNumber);
            } catch(Exception ex) {
            System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        protected override void OnShown(EventArgs e) {
            base.OnShown(e);
            // By this point OnHandleCreated has already registered the handle, so device
            // notifications can reach WndProc.
            usb.CheckDevicePresent();
        }

        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);
            usb.RegisterHandle(Handle); // registering for io events with the driver
        }

        protected override void WndProc(ref Message m) {
            // Each window message goes to the port first so it can detect device and data events
            // before normal form handling.
            usb.ParseMessages(ref m);
            base.WndProc(ref m);
        }

        int IloscOperacji = 50;

        /// <summary>
        /// Odczyt wartości
        /// </summary>

        private void usb_OnDataRecieved(object sender, DataRecievedEventArgs args) {
            // Wynik starts at -100, so the handler stays subscribed until a positive reading has
            // been stored, then removes itself.
            if (Wynik > 0) {
                usb.OnDataRecieved -= new DataRecievedEventHandler(usb_OnDataRecieved);
                return;
            }
            if (this.InvokeRequired) {
                try {
                    // Re-enters this same method on the UI thread, where InvokeRequired is false
                    // and the else branch runs.
                    this.Invoke(new DataRecievedEventHandler(usb_OnDataRecieved), new object[] { sender, args });
                } catch (Exception ex) {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            } else {
                byte[] Odpowiedz = (args.data);
                if ((Odpowiedz.Length == 6) && (Odpowiedz[0] == 3)) {
                    // Bytes 4 and 5 form a little-endian 16-bit value scaled by 1/10000, for
                    // example 0x10 and 0x27 give 16 + 39*256 = 10000, which is 1.0000; the range
                    // is 0 to 6.5535.
                    Wynik = ((((decimal)(Odpowiedz[4]) + (((decimal)(Odpowiedz[5]) * 256)))) / 10000);
                    try {
                        // FileMode.Create overwrites any earlier result file.
                        BinaryWriter sw = new BinaryWriter(new System.IO.FileStream(System.IO.Path.GetTempPath() + @"\ODWHID.TXT", System.IO.FileMode.Create));
                        // Six decimals, so 1 becomes "1.000000", with the current culture's
                        // decimal separator.
                        string s = Wynik.ToString("f6").Trim();
                        for (int i = 0; i < s.Length; i++) {
                            // Writes one byte per character with no length prefix, unlike
                            // BinaryWriter.Write(string).
                            sw.Write((byte)(s[i]));
                        }
                        sw.Close();
                        this.Close();
                    } catch (Exception ex) {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }
                }
            }

        }

        private void btnButton1_Click(object sender, EventArgs e) {
            this.Close();
        }

        protected override void OnClosed(EventArgs e) {
            // Unregisters the handle before disposing the device and port, so no further
            // notifications reach a disposed object.
            usb.UnregisterHandle();
            if (usb.SpecifiedDevice != null) {
                usb.SpecifiedDevice.Dispose();
            }
            usb.Dispose();
            base.OnClosed(e);
        }

        private void usb_OnSpecifiedDeviceArrived(object sender, EventArgs e) {
        }

        private void usb_OnDataSend(object sender, EventArgs e) {
        }
        private System.Windows.Forms.Label Opis;


        private void Zegar_Tick(object sender, System.EventArgs e) {
            // Ilosc starts at 10 with an 800 ms interval, so the error appears on the 11th tick,
            // after about 8.8 seconds.
            Ilosc--;
            if (Ilosc < 0) {
                Zegar.Enabled = false;
                Opis.Text = "Scale communication error !!!!";
                // Repaints before Thread.Sleep, which blocks the UI thread, so the error text
                // stays visible during the three-second wait.
                Opis.Refresh();
                this.Refresh();
                Thread.Sleep(3000);
                this.Close();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRMOdczytWagiUSB));
            this.Zegar = new System.Windows.Forms.Timer(this.components);
            this.usb = new UsbHidPort(this.components);
            this.Opis = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // Zegar
            //
            this.Zegar.Enabled = true;
            this.Zegar.Interval = 800;
            this.Zegar.Tick += new System.EventHandler(this.Zegar_Tick);
            //
            // usb
            //
            this.usb.ProductId = 0;
            this.usb.VendorId = 0;
            this.usb.OnSpecifiedDeviceArrived += new System.EventHandler(this.usb_OnSpecifiedDeviceArrived);
            this.usb.OnDataRecieved += new DataRecievedEventHandler(this.usb_OnDataRecieved);
            this.usb.OnDataSend += new System.EventHandler(this.usb_OnDataSend);
            //
            // Opis
            //
            this.Opis.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Opis.Location = new System.Drawing.Point(13, 219);
            this.Opis.Name = "Opis";
            this.Opis.Size = new System.Drawing.Size(326, 23);
            this.Opis.TabIndex = 0;
            this.Opis.Text = "HID Scale communication ....";
            //
            // FRMOdczytWagiUSB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::OdczytInterfaceHID.Properties.Resources.balance_search_128;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(351, 262);
            this.Controls.Add(this.Opis);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FRMOdczytWagiUSB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FRMOdczytWagiUSB";
            this.ResumeLayout(false);

        }
    }
}
