/*
 * A user control where the user picks a printer connection type and a port, and the host form
 * reads the result through properties. Choosing a type in the method combo shows one of two
 * overlapping port panels and hides the other. The host wires up the connect button through
 * BtnConnexion, reports progress through SetStatus, and reads the chosen port through
 * SerialComPortName or UsbPortName. Each of these falls back to a default when its combo is empty.
 * The connect button starts disabled, so the host has to enable it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Talbezo.Adonis.SuiviSaisie
{
	/// <summary>
	/// Summary description for ConnectionPanel.
	/// </summary>
	public class ConnectionPanel : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label connLabel;
		private System.Windows.Forms.ComboBox connectionMethodCombo;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.Button mBtnConnect;
		private System.Windows.Forms.Button mBtnCancel;
		private System.Windows.Forms.Panel serialPanel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox portNamesCombo;
		private System.Windows.Forms.Label portNameLabel;
		private System.Windows.Forms.Panel usbPanel;
		public System.Windows.Forms.ComboBox UsbPortNameCombo;
		private System.Windows.Forms.Label usbPort;

		public ConnectionPanel()
		{
			
			// The combos only exist after this call, so the default selection below must come
			// after it.
			InitializeComponent();

			// Set the default connection method to Serial
			connectionMethodCombo.SelectedIndex = 0;

			// Set default name for com ports
			SerialComPortName	= "COM1";
		}

		/// <summary>
		/// Method used to update the connection status label.
		/// This should be used to keep the user updated with
		/// connection attempt results and other important info.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="color"></param>
		public void SetStatus(string message, Color color)
		{
			// The colour is set on the label's background, so the whole status strip changes
			// colour.
			statusLabel.Text		= message;
			statusLabel.BackColor	= color;
		}
		/// <summary>
		/// Gets the button used to initialize a connection attempt.
		/// </summary>
		public Button BtnConnexion
		{
			get{return mBtnConnect;}
		}
		
		/// <summary>
		/// Gets or Sets the string associated with the current connection type (Serial or USB).
		/// </summary>
		public string ConnectionType
		{
			get{return connectionMethodCombo.Text;}
			set{}
		}

		/// <summary>
		/// Gets the name of the selected USB port to connect on.
		/// </summary>
		public string UsbPortName
		{
			get
			{
				// An empty combo text gives "LPT1", while "LPT2" typed or picked is returned as it
				// is.
				string returnString = "LPT1";

				if(UsbPortNameCombo.Text.Equals("") == false)
				{
					returnString = UsbPortNameCombo.Text;
				}
				
				return returnString;
			}
		}

		/// <summary>
		/// Gets or sets the name of the serial port on the device
		/// that the user wishes to conduct the connection attempt on.
		/// </summary>
		public string SerialComPortName
		{
			get
			{
				string returnString = "COM1";

				// Falls back to "COM1" when nothing is entered, so callers never get an empty port
				// name.
				if(portNamesCombo.Text.Equals("") == false)
				{
					returnString = portNamesCombo.Text;
				}

				return returnString;
			}

			set
			{
				// Setting Text rather than an index puts the value in the edit box even if it is
				// not one of the listed items.
				portNamesCombo.Text = value;
			}
		}

		/// <summary>
		/// Event handler for when the connection type is switched.
		/// This makes sure the correct port selection combo box
		/// is shown and hides the previously selected one.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void connectionMethod_SelectedValueChanged(object sender, System.EventArgs e)
		{
			string selected = ((ComboBox)sender).Text;

			// Both panels are hidden first, so only one of them is ever left visible.
			serialPanel.Visible	= false;
			usbPanel.Visible 		= false;

			switch(selected)
			{
				case ("USB"):
				{
					usbPanel.Visible = true;
					break;
				}

				// Any text other than exactly "USB", including the Bluetooth entry or an empty
				// text, shows the serial panel.
				default:
				{
					serialPanel.Visible = true;
					break;
				}
			}
		}

		/// <summary>
		/// Key press handler for port number input.
		/// This ensures that no letters can be entered.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void portNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only digits and backspace (character 8) get through; marking any other key as
			// handled drops it.
			if(e.KeyChar < '0' || e.KeyChar > '9')
			{
				if(e.KeyChar != 8)
				{
					e.Handled = true;
				}
			}

			// overrideable onKeyPress event
			base.OnKeyPress(e);
		}

		internal System.Windows.Forms.ComboBox PortNamesCombo 
		{
			get{return portNamesCombo;}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit dispose and only when it
			// was created.
			if( disposing && this.components != null )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.connLabel = new System.Windows.Forms.Label();
			this.connectionMethodCombo = new System.Windows.Forms.ComboBox();
			this.statusLabel = new System.Windows.Forms.Label();
			this.mBtnConnect = new System.Windows.Forms.Button();
			this.mBtnCancel = new System.Windows.Forms.Button();
			this.serialPanel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.portNamesCombo = new System.Windows.Forms.ComboBox();
			this.portNameLabel = new System.Windows.Forms.Label();
			this.usbPanel = new System.Windows.Forms.Panel();
			this.UsbPortNameCombo = new System.Windows.Forms.ComboBox();
			this.usbPort = new System.Windows.Forms.Label();
			this.serialPanel.SuspendLayout();
			this.usbPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// connLabel
			// 
			this.connLabel.Location = new System.Drawing.Point(12, 76);
			this.connLabel.Name = "connLabel";
			this.connLabel.Size = new System.Drawing.Size(236, 38);
			this.connLabel.Text = "Type de connexion: ";
			// 
			// connectionMethodCombo
			// 
			this.connectionMethodCombo.Items.Add("Bluetooth (Série)");
			this.connectionMethodCombo.Items.Add("USB");
			this.connectionMethodCombo.Location = new System.Drawing.Point(260, 72);
			this.connectionMethodCombo.Name = "connectionMethodCombo";
			this.connectionMethodCombo.Size = new System.Drawing.Size(200, 41);
			this.connectionMethodCombo.TabIndex = 1;
			this.connectionMethodCombo.SelectedValueChanged += new System.EventHandler(this.connectionMethod_SelectedValueChanged);
			// 
			// statusLabel
			// 
			this.statusLabel.BackColor = System.Drawing.Color.Red;
			this.statusLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.statusLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.statusLabel.Location = new System.Drawing.Point(0, 0);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(466, 40);
			this.statusLabel.Text = "Etat : Non Connecté";
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// mBtnConnect
			// 
			this.mBtnConnect.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mBtnConnect.Enabled = false;
			this.mBtnConnect.Location = new System.Drawing.Point(276, 304);
			this.mBtnConnect.Name = "mBtnConnect";
			this.mBtnConnect.Size = new System.Drawing.Size(144, 40);
			this.mBtnConnect.TabIndex = 7;
			this.mBtnConnect.Text = "Connexion";
			// 
			// mBtnCancel
			// 
			this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mBtnCancel.Location = new System.Drawing.Point(52, 304);
			this.mBtnCancel.Name = "mBtnCancel";
			this.mBtnCancel.Size = new System.Drawing.Size(144, 40);
			this.mBtnCancel.TabIndex = 8;
			this.mBtnCancel.Text = "Annuler";
			// 
			// serialPanel
			// 
			this.serialPanel.BackColor = System.Drawing.Color.DarkGray;
			this.serialPanel.Controls.Add(this.label1);
			this.serialPanel.Controls.Add(this.portNamesCombo);
			this.serialPanel.Controls.Add(this.portNameLabel);
			this.serialPanel.Location = new System.Drawing.Point(0, 128);
			this.serialPanel.Name = "serialPanel";
			this.serialPanel.Size = new System.Drawing.Size(466, 170);
			this.serialPanel.Visible = false;
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Blue;
			this.label1.Location = new System.Drawing.Point(12, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(441, 114);
			this.label1.Text = "Vous devez spécifier le port série associé à l\'imprimante Bluetooth. L\'association" +
				" se fait sur le système (Paramètres -> Connexions)";
			// 
			// portNamesCombo
			// 
			this.portNamesCombo.Items.Add("COM1");
			this.portNamesCombo.Items.Add("COM2");
			this.portNamesCombo.Items.Add("COM3");
			this.portNamesCombo.Items.Add("COM4");
			this.portNamesCombo.Items.Add("COM5");
			this.portNamesCombo.Items.Add("COM6");
			this.portNamesCombo.Items.Add("COM7");
			this.portNamesCombo.Items.Add("COM8");
			this.portNamesCombo.Items.Add("COM9");
			this.portNamesCombo.Items.Add("COM9");
			this.portNamesCombo.Items.Add("BSP1");
			this.portNamesCombo.Items.Add("BSP2");
			this.portNamesCombo.Items.Add("BSP3");
			this.portNamesCombo.Items.Add("BSP4");
			this.portNamesCombo.Items.Add("BSP5");
			this.portNamesCombo.Items.Add("BSP6");
			this.portNamesCombo.Items.Add("BSP7");
			this.portNamesCombo.Items.Add("BSP8");
			this.portNamesCombo.Items.Add("BSP9");
			this.portNamesCombo.Location = new System.Drawing.Point(260, 3);
			this.portNamesCombo.Name = "portNamesCombo";
			this.portNamesCombo.Size = new System.Drawing.Size(197, 41);
			this.portNamesCombo.TabIndex = 3;
			// 
			// portNameLabel
			// 
			this.portNameLabel.Location = new System.Drawing.Point(4, 8);
			this.portNameLabel.Name = "portNameLabel";
			this.portNameLabel.Size = new System.Drawing.Size(145, 40);
			this.portNameLabel.Text = "Port série:";
			// 
			// usbPanel
			// 
			this.usbPanel.BackColor = System.Drawing.Color.DarkGray;
			this.usbPanel.Controls.Add(this.UsbPortNameCombo);
			this.usbPanel.Controls.Add(this.usbPort);
			this.usbPanel.Location = new System.Drawing.Point(2, 126);
			this.usbPanel.Name = "usbPanel";
			this.usbPanel.Size = new System.Drawing.Size(466, 170);
			this.usbPanel.Visible = false;
			// 			
			// UsbPortNameCombo
			//
			this.UsbPortNameCombo.Items.Add("LPT1");
			this.UsbPortNameCombo.Items.Add("LPT2");
			this.UsbPortNameCombo.Location = new System.Drawing.Point(210, 30);
			this.UsbPortNameCombo.Name = "UsbPortNameCombo";
			this.UsbPortNameCombo.Size = new System.Drawing.Size(190, 41);
			this.UsbPortNameCombo.TabIndex = 1;
			// 
			// usbPort
			// 
			this.usbPort.Location = new System.Drawing.Point(30, 32);
			this.usbPort.Name = "usbPort";
			this.usbPort.Size = new System.Drawing.Size(168, 40);
			this.usbPort.Text = "Port:";
			// 
			// ConnectionPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.DarkGray;
			this.Controls.Add(this.mBtnCancel);
			this.Controls.Add(this.mBtnConnect);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.usbPanel);
			this.Controls.Add(this.connectionMethodCombo);
			this.Controls.Add(this.connLabel);
			this.Controls.Add(this.serialPanel);
			this.Name = "ConnectionPanel";
			this.Size = new System.Drawing.Size(466, 363);
			this.serialPanel.ResumeLayout(false);
			this.usbPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
