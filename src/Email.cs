/*
 * Shows a fixed-size dialog that asks for a shop name and the customer's address, then mails the
 * report held in Globals to the address in the VendorEmail app setting. InitializeComponent builds
 * the controls through the wrapping properties, and the Send and Cancel setters attach the Click
 * handlers. Send stores both fields in Globals, refuses an empty address, sends, and closes with
 * OK; Cancel closes with Cancel.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Diagnostics
{
	/// <summary>
	/// Dialog that asks for the shop name and the customer's e-mail address, then sends the
	/// extended report to the vendor. The mail server and the vendor's address come from the
	/// program's config file.
	/// </summary>
	[DesignerGenerated]
	public class Email : Form
	{
		private IContainer components;

		[AccessedThroughProperty("Label1")]
		private Label _Label1;

		internal virtual Label Label1
		{
			[DebuggerNonUserCode]
			get
			{
				return this._Label1;
			}
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				this._Label1 = value;
			}
		}

		[AccessedThroughProperty("ShopTextBox")]
		private TextBox _ShopTextBox;

		internal virtual TextBox ShopTextBox
		{
			[DebuggerNonUserCode]
			get
			{
				return this._ShopTextBox;
			}
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				this._ShopTextBox = value;
			}
		}

		[AccessedThroughProperty("Label2")]
		private Label _Label2;

		internal virtual Label Label2
		{
			[DebuggerNonUserCode]
			get
			{
				return this._Label2;
			}
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				this._Label2 = value;
			}
		}

		[AccessedThroughProperty("EmailTextBox")]
		private TextBox _EmailTextBox;

		internal virtual TextBox EmailTextBox
		{
			[DebuggerNonUserCode]
			get
			{
				return this._EmailTextBox;
			}
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				this._EmailTextBox = value;
			}
		}

		[AccessedThroughProperty("SendButton")]
		private Button _SendButton;

		internal virtual Button SendButton
		{
			[DebuggerNonUserCode]
			get
			{
				return this._SendButton;
			}
			// The lock comes from the Synchronized attribute. A new delegate for the same instance
			// and method compares equal to the one added earlier, so -= detaches it from the old
			// button, and each button carries the handler only once.
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				EventHandler value2 = new EventHandler(this.SendButton_Click);
				if (this._SendButton != null)
				{
					this._SendButton.Click -= value2;
				}
				this._SendButton = value;
				if (this._SendButton != null)
				{
					this._SendButton.Click += value2;
				}
			}
		}

		[AccessedThroughProperty("Cancel_Button")]
		private Button _Cancel_Button;

		internal virtual Button Cancel_Button
		{
			[DebuggerNonUserCode]
			get
			{
				return this._Cancel_Button;
			}
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
			set
			{
				EventHandler value2 = new EventHandler(this.Cancel_Button_Click);
				if (this._Cancel_Button != null)
				{
					this._Cancel_Button.Click -= value2;
				}
				this._Cancel_Button = value;
				if (this._Cancel_Button != null)
				{
					this._Cancel_Button.Click += value2;
				}
			}
		}

		[DebuggerNonUserCode]
		public Email()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// base.Dispose runs in the finally even if disposing the components throws, and the
		/// components are released only on the disposing path.
		/// </summary>
		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Building every control through its property rather than its field is what wires
		/// SendButton and Cancel_Button to their handlers. Because SendButton is the AcceptButton
		/// and Cancel_Button the CancelButton, Enter sends and Escape cancels.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.Label1 = new Label();
			this.ShopTextBox = new TextBox();
			this.Label2 = new Label();
			this.EmailTextBox = new TextBox();
			this.SendButton = new Button();
			this.Cancel_Button = new Button();
			base.SuspendLayout();
			this.Label1.AutoSize = true;
			this.Label1.Location = new Point(29, 26);
			this.Label1.Name = "Label1";
			this.Label1.Size = new Size(82, 17);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "Shop Name";
			this.ShopTextBox.Location = new Point(176, 23);
			this.ShopTextBox.Name = "ShopTextBox";
			this.ShopTextBox.Size = new Size(290, 23);
			this.ShopTextBox.TabIndex = 1;
			this.Label2.AutoSize = true;
			this.Label2.Location = new Point(29, 63);
			this.Label2.Name = "Label2";
			this.Label2.Size = new Size(131, 17);
			this.Label2.TabIndex = 2;
			this.Label2.Text = "Your Email Address";
			this.EmailTextBox.Location = new Point(176, 60);
			this.EmailTextBox.Name = "EmailTextBox";
			this.EmailTextBox.Size = new Size(290, 23);
			this.EmailTextBox.TabIndex = 3;
			this.SendButton.Location = new Point(232, 105);
			this.SendButton.Name = "SendButton";
			this.SendButton.Size = new Size(113, 28);
			this.SendButton.TabIndex = 4;
			this.SendButton.Text = "Send";
			this.SendButton.UseVisualStyleBackColor = true;
			this.Cancel_Button.Location = new Point(353, 105);
			this.Cancel_Button.Name = "Cancel_Button";
			this.Cancel_Button.Size = new Size(113, 28);
			this.Cancel_Button.TabIndex = 5;
			this.Cancel_Button.Text = "Cancel";
			this.Cancel_Button.UseVisualStyleBackColor = true;
			base.AcceptButton = this.SendButton;
			base.AutoScaleDimensions = new SizeF(8f, 16f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.Cancel_Button;
			base.ClientSize = new Size(498, 156);
			base.Controls.Add(this.Cancel_Button);
			base.Controls.Add(this.SendButton);
			base.Controls.Add(this.EmailTextBox);
			base.Controls.Add(this.Label2);
			base.Controls.Add(this.ShopTextBox);
			base.Controls.Add(this.Label1);
			this.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Margin = new Padding(4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Email";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Email to Elnono";
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void SendButton_Click(object sender, EventArgs e)
		{
			// Both values reach Globals before the check, so they are stored even when the address
			// is rejected.
			Globals.ShopName = this.ShopTextBox.Text;
			Globals.CustEmail = this.EmailTextBox.Text;
			// Only an empty address is refused. A blank or malformed one goes on to Send, and an
			// empty shop name just leaves the subject ending in "from ".
			if (Operators.CompareString(Globals.CustEmail, "", false) == 0)
			{
				Interaction.MsgBox("Please enter your email address.", MsgBoxStyle.OkOnly, null);
				return;
			}
			// SmtpClient takes the host and port from system.net/mailSettings in the config file.
			using (SmtpClient smtpClient = new SmtpClient())
			{
				// The customer's address is the sender and the config setting the recipient. If
				// Send throws, the handler exits before DialogResult is set, and the dialog stays
				// open.
				smtpClient.Send(Globals.CustEmail, ConfigurationManager.AppSettings["VendorEmail"], "Elnono Diagnostics from " + Globals.ShopName, Globals.LarrysResults);
			}
			base.DialogResult = DialogResult.OK;
			// Close is needed when the dialog was opened with Show, because setting DialogResult
			// alone closes only a modal dialog.
			base.Close();
		}

		private void Cancel_Button_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}
	}
}
