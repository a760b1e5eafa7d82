/*
 * A Windows Forms dialog for editing names and whole-number focus offsets for nine filter
 * positions. On OK, it copies them into common.names and common.offsets at indexes 0 to 8.
 * InitializeComponent builds the controls, and the constructor then writes the assembly version
 * into label1. OK copies the values and disposes the form, while Cancel disposes it without
 * copying anything. Clicking either logo opens a web page through the shell and shows any launch
 * failure in a message box.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ASCOM;
using ASCOM.DeviceInterface;
using ASCOM.Utilities;
using System.Runtime.InteropServices;

namespace ASCOM.LORLEREX
{
    [ComVisible(false)] 
    // Form not registered for COM!
    public class SetupDialogForm : Form
    {
        /// <summary>
        /// Designer container that Dispose(bool) releases; it stays null unless the designer adds
        /// components to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.PictureBox picASCOM;
        private System.Windows.Forms.Label focusoffset;
        private System.Windows.Forms.Label filtername;
        private System.Windows.Forms.Label pos5;
        private System.Windows.Forms.Label pos4;
        private System.Windows.Forms.Label pos3;
        private System.Windows.Forms.Label pos2;
        private System.Windows.Forms.Label pos1;
        private System.Windows.Forms.Label pos;
        /// <summary>
        /// The nameN and offsetN controls are public, so outside code can read or preset them.
        /// CmdOkClick maps control N to array index N-1.
        /// </summary>
        public System.Windows.Forms.TextBox name5;
        public System.Windows.Forms.TextBox name4;
        public System.Windows.Forms.TextBox name3;
        public System.Windows.Forms.TextBox name2;
        public System.Windows.Forms.TextBox name1;
        public System.Windows.Forms.GroupBox filterSetup;
        public System.Windows.Forms.NumericUpDown offset2;
        public System.Windows.Forms.NumericUpDown offset1;
        public System.Windows.Forms.NumericUpDown offset5;
        public System.Windows.Forms.NumericUpDown offset4;
        public System.Windows.Forms.NumericUpDown offset3;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox name6;
        public System.Windows.Forms.NumericUpDown offset7;
        public System.Windows.Forms.NumericUpDown offset6;
        public System.Windows.Forms.TextBox name7;
        private System.Windows.Forms.Label pos7;
        private System.Windows.Forms.Label pos6;
        private System.Windows.Forms.Label pos9;
        public System.Windows.Forms.NumericUpDown offset9;
        public System.Windows.Forms.TextBox name9;
        private System.Windows.Forms.Label pos8;
        public System.Windows.Forms.NumericUpDown offset8;
        public System.Windows.Forms.TextBox name8;

        public SetupDialogForm()
        {
            InitializeComponent();
            // This replaces the designer's placeholder text "Version" with "Version=" followed by
            // the four-part assembly version.
            label1.Text = "Version=" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        }


        /// <summary>
        /// Names are copied before the try, so they are stored even if an offset conversion throws.
        /// decimal.ToInt32 truncates toward zero. If an OverflowException occurs, that entry and
        /// all later ones keep their earlier values, and the form still closes after the message.
        /// </summary>
        private void CmdOkClick(object sender, EventArgs e) // OK button event handler
        {
            common.names[0] = name1.Text;
            common.names[1] = name2.Text;
            common.names[2] = name3.Text;
            common.names[3] = name4.Text;
            common.names[4] = name5.Text;
            common.names[5] = name6.Text;
            common.names[6] = name7.Text;
            common.names[7] = name8.Text;
            common.names[8] = name9.Text;
            try
            {
                common.offsets[0] = decimal.ToInt32(offset1.Value);
                common.offsets[1] = decimal.ToInt32(offset2.Value);
                common.offsets[2] = decimal.ToInt32(offset3.Value);
                common.offsets[3] = decimal.ToInt32(offset4.Value);
                common.offsets[4] = decimal.ToInt32(offset5.Value);
                common.offsets[5] = decimal.ToInt32(offset6.Value);
                common.offsets[6] = decimal.ToInt32(offset7.Value);
                common.offsets[7] = decimal.ToInt32(offset8.Value);
                common.offsets[8] = decimal.ToInt32(offset9.Value);
            }
            catch (OverflowException e1)
            {
                MessageBox.Show(e1.Message);
            }

            // cmdOK's DialogResult property supplies OK as the dialog result, and Dispose closes
            // the window.
            Dispose();
        }

        /// <summary>
        /// Leaves common untouched, so any edits made in the dialog are discarded.
        /// </summary>
        private void CmdCancelClick(object sender, EventArgs e) // Cancel button event handler
        {
            Dispose();
        }

        /// <summary>
        /// Wired to both Click and DoubleClick of the ASCOM logo. Process.Start hands the address
        /// to the shell's default handler.
        /// </summary>
        private void BrowseToAscom(object sender, EventArgs e) // Click on ASCOM logo event handler
        {
            try
            {
                System.Diagnostics.Process.Start("http://ascom-standards.org/");
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                // Only a Win32Exception with this exact error code is shown. Other Win32Exceptions
                // end here with no message.
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                MessageBox.Show(other.Message);
            }
        }

        /// <summary>
        /// Same pattern as BrowseToAscom, but for the second logo and a different page.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.camera-vendor.example/");
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                MessageBox.Show(other.Message);
            }
        }

        /// <summary>
        /// The standard designer pattern: components are released only on an explicit dispose
        /// (disposing true), then the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and SuspendLayout come before setting properties, and EndInit and ResumeLayout
        /// come after, so each control applies its settings in one step. Each spinner has Maximum
        /// 10000 with default Minimum 0 and no decimals. The name boxes start as "Pos1" to "Pos9".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupDialogForm));
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.picASCOM = new System.Windows.Forms.PictureBox();
            this.filterSetup = new System.Windows.Forms.GroupBox();
            this.pos9 = new System.Windows.Forms.Label();
            this.offset9 = new System.Windows.Forms.NumericUpDown();
            this.name9 = new System.Windows.Forms.TextBox();
            this.pos8 = new System.Windows.Forms.Label();
            this.offset8 = new System.Windows.Forms.NumericUpDown();
            this.name8 = new System.Windows.Forms.TextBox();
            this.pos7 = new System.Windows.Forms.Label();
            this.pos6 = new System.Windows.Forms.Label();
            this.offset7 = new System.Windows.Forms.NumericUpDown();
            this.offset6 = new System.Windows.Forms.NumericUpDown();
            this.name7 = new System.Windows.Forms.TextBox();
            this.name6 = new System.Windows.Forms.TextBox();
            this.offset5 = new System.Windows.Forms.NumericUpDown();
            this.offset4 = new System.Windows.Forms.NumericUpDown();
            this.offset3 = new System.Windows.Forms.NumericUpDown();
            this.offset2 = new System.Windows.Forms.NumericUpDown();
            this.offset1 = new System.Windows.Forms.NumericUpDown();
            this.pos5 = new System.Windows.Forms.Label();
            this.pos4 = new System.Windows.Forms.Label();
            this.pos3 = new System.Windows.Forms.Label();
            this.pos2 = new System.Windows.Forms.Label();
            this.pos1 = new System.Windows.Forms.Label();
            this.pos = new System.Windows.Forms.Label();
            this.name5 = new System.Windows.Forms.TextBox();
            this.name4 = new System.Windows.Forms.TextBox();
            this.name3 = new System.Windows.Forms.TextBox();
            this.name2 = new System.Windows.Forms.TextBox();
            this.name1 = new System.Windows.Forms.TextBox();
            this.focusoffset = new System.Windows.Forms.Label();
            this.filtername = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picASCOM)).BeginInit();
            this.filterSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.offset9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(192, 343);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(69, 27);
            this.cmdOK.TabIndex = 11;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.CmdOkClick);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(192, 376);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(69, 27);
            this.cmdCancel.TabIndex = 12;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.CmdCancelClick);
            // 
            // picASCOM
            // 
            this.picASCOM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picASCOM.Image = global::ASCOM.LORLEREX.Properties.Resources.ASCOM;
            this.picASCOM.Location = new System.Drawing.Point(138, 345);
            this.picASCOM.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picASCOM.Name = "picASCOM";
            this.picASCOM.Size = new System.Drawing.Size(48, 56);
            this.picASCOM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picASCOM.TabIndex = 3;
            this.picASCOM.TabStop = false;
            this.picASCOM.DoubleClick += new System.EventHandler(this.BrowseToAscom);
            this.picASCOM.Click += new System.EventHandler(this.BrowseToAscom);
            // 
            // filterSetup
            // 
            this.filterSetup.BackColor = System.Drawing.Color.Transparent;
            this.filterSetup.Controls.Add(this.pos9);
            this.filterSetup.Controls.Add(this.offset9);
            this.filterSetup.Controls.Add(this.name9);
            this.filterSetup.Controls.Add(this.pos8);
            this.filterSetup.Controls.Add(this.offset8);
            this.filterSetup.Controls.Add(this.name8);
            this.filterSetup.Controls.Add(this.pos7);
            this.filterSetup.Controls.Add(this.pos6);
            this.filterSetup.Controls.Add(this.offset7);
            this.filterSetup.Controls.Add(this.offset6);
            this.filterSetup.Controls.Add(this.name7);
            this.filterSetup.Controls.Add(this.name6);
            this.filterSetup.Controls.Add(this.offset5);
            this.filterSetup.Controls.Add(this.offset4);
            this.filterSetup.Controls.Add(this.offset3);
            this.filterSetup.Controls.Add(this.offset2);
            this.filterSetup.Controls.Add(this.offset1);
            this.filterSetup.Controls.Add(this.pos5);
            this.filterSetup.Controls.Add(this.pos4);
            this.filterSetup.Controls.Add(this.pos3);
            this.filterSetup.Controls.Add(this.pos2);
            this.filterSetup.Controls.Add(this.pos1);
            this.filterSetup.Controls.Add(this.pos);
            this.filterSetup.Controls.Add(this.name5);
            this.filterSetup.Controls.Add(this.name4);
            this.filterSetup.Controls.Add(this.name3);
            this.filterSetup.Controls.Add(this.name2);
            this.filterSetup.Controls.Add(this.name1);
            this.filterSetup.Controls.Add(this.focusoffset);
            this.filterSetup.Controls.Add(this.filtername);
            this.filterSetup.ForeColor = System.Drawing.Color.White;
            this.filterSetup.Location = new System.Drawing.Point(1, 7);
            this.filterSetup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.filterSetup.Name = "filterSetup";
            this.filterSetup.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.filterSetup.Size = new System.Drawing.Size(268, 328);
            this.filterSetup.TabIndex = 0;
            this.filterSetup.TabStop = false;
            this.filterSetup.Text = "Filter Setup";
            // 
            // pos9
            // 
            this.pos9.AutoSize = true;
            this.pos9.Location = new System.Drawing.Point(12, 302);
            this.pos9.Name = "pos9";
            this.pos9.Size = new System.Drawing.Size(14, 15);
            this.pos9.TabIndex = 29;
            this.pos9.Text = "9";
            // 
            // offset9
            // 
            this.offset9.Location = new System.Drawing.Point(171, 299);
            this.offset9.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.offset9.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.offset9.Name = "offset9";
            this.offset9.Size = new System.Drawing.Size(86, 21);
            this.offset9.TabIndex = 28;
            // 
            // name9
            // 
            this.name9.Location = new System.Drawing.Point(47, 299);
            this.name9.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.name9.Name = "name9";
            this.name9.Size = new System.Drawing.Size(116, 21);
            this.name9.TabIndex = 27;
            this.name9.Text = "Pos9";
            // 
            // pos8
            // 
            this.pos8.AutoSize = true;
            this.pos8.Location = new System.Drawing.Point(12, 271);
            this.pos8.Name = "pos8";
            this.pos8.Size = new System.Drawing.Size(14, 15);
            this.pos8.TabIndex = 26;
            this.pos8.Text = "8";
            // 
            // offset8
            // 
            this.offset8.Location = new System.Drawing.Point(171, 268);
            this.offset8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.offset8.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.offset8.Name = "offset8";
            this.offset8.Size = new System.Drawing.Size(86, 21);
            this.offset8.TabIndex = 25;
            // 
            // name8
            // 
            this.name8.Location = new System.Drawing.Point(47, 268);
            this.name8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.name8.Name = "name8";
            this.name8.Size = new System.Drawing.Size(116, 21);
            this.name8.TabIndex = 24;
            this.name8.Text = "Pos8";
            // 
            // pos7
            // 
            this.pos7.AutoSize = true;
            this.pos7.Location = new System.Drawing.Point(12, 240);
            this.pos7.Name = "pos7";
            this.pos7.Size = new System.Drawing.Size(14, 15);
            this.pos7.TabIndex = 23;
            this.pos7.Text = "7";
            // 
            // pos6
            // 
            this.pos6.AutoSize = true;
            this.pos6.Location = new System.Drawing.Point(12, 209);
            this.pos6.Name = "pos6";
            this.pos6.Size = new System.Drawing.Size(14, 15);
            this.pos6.TabIndex = 22;
            this.pos6.Text = "6";
            // 
            // offset7
            // 
            this.offset7.Location = new System.Drawing.Point(171, 236);
            this.offset7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.offset7.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.offset7.Name = "offset7";
            this.offset7.Size = new System.Drawing.Size(86, 21);
            this.offset7.TabIndex = 21;
            // 
            // offset6
            // 
            this.offset6.Location = new System.Drawing.Point(170, 205);
            this.offset6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.offset6.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.offset6.Name = "offset6";
            this.offset6.Size = new System.Drawing.Size(86, 21);
            this.offset6.TabIndex = 20;
            // 
            // name7
            // 
            this.name7.Location = new System.Drawing.Point(47, 236);
            this.name7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.name7.Name = "name7";
            this.name7.Size = new System.Drawing.Size(116, 21);
            this.name7.TabIndex = 19;
            this.name7.Text = "Pos7";
            // 
            // name6
            // 
            this.name6.Location = new System.Drawing.Point(47, 205);
            this.name6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.name6.Name = "name6";
            this.name6.Size = new System.Drawing.Size(116, 21);
            this.name6.TabIndex = 18;
            this.name6.Text = "Pos6";
            // 
            // offset5
            // 
            this.offset5.Location = new System.Drawing.Point(170, 174);
            this.offset5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.offset5.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.offset5.Name = "offset5";
            this.offset5.Size = new System.Drawing.Size(86, 21);
            this.offset5.TabIndex = 10;
            // 
            // offset4
            // 
            this.offset4.Location = new System.Drawing.Point(171, 143);
            this.offset4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.offset4.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.offset4.Name = "offset4";
            this.offset4.Size = new System.Drawing.Size(86, 21);
            this.offset4.TabIndex = 9;
            // 
            // offset3
            // 
            this.offset3.Location = new System.Drawing.Point(171, 112);
            this.offset3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.offset3.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.offset3.Name = "offset3";
            this.offset3.Size = new System.Drawing.Size(86, 21);
            this.offset3.TabIndex = 8;
            // 
            // offset2
            // 
            this.offset2.Location = new System.Drawing.Point(171, 81);
            this.offset2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.offset2.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.offset2.Name = "offset2";
            this.offset2.Size = new System.Drawing.Size(86, 21);
            this.offset2.TabIndex = 7;
            // 
            // offset1
            // 
            this.offset1.Location = new System.Drawing.Point(170, 50);
            this.offset1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.offset1.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.offset1.Name = "offset1";
            this.offset1.Size = new System.Drawing.Size(87, 21);
            this.offset1.TabIndex = 6;
            // 
            // pos5
            // 
            this.pos5.AutoSize = true;
            this.pos5.Location = new System.Drawing.Point(12, 178);
            this.pos5.Name = "pos5";
            this.pos5.Size = new System.Drawing.Size(14, 15);
            this.pos5.TabIndex = 17;
            this.pos5.Text = "5";
            // 
            // pos4
            // 
            this.pos4.AutoSize = true;
            this.pos4.Location = new System.Drawing.Point(12, 147);
            this.pos4.Name = "pos4";
            this.pos4.Size = new System.Drawing.Size(14, 15);
            this.pos4.TabIndex = 16;
            this.pos4.Text = "4";
            // 
            // pos3
            // 
            this.pos3.AutoSize = true;
            this.pos3.Location = new System.Drawing.Point(12, 116);
            this.pos3.Name = "pos3";
            this.pos3.Size = new System.Drawing.Size(14, 15);
            this.pos3.TabIndex = 15;
            this.pos3.Text = "3";
            // 
            // pos2
            // 
            this.pos2.AutoSize = true;
            this.pos2.Location = new System.Drawing.Point(12, 85);
            this.pos2.Name = "pos2";
            this.pos2.Size = new System.Drawing.Size(14, 15);
            this.pos2.TabIndex = 14;
            this.pos2.Text = "2";
            // 
            // pos1
            // 
            this.pos1.AutoSize = true;
            this.pos1.Location = new System.Drawing.Point(12, 53);
            this.pos1.Name = "pos1";
            this.pos1.Size = new System.Drawing.Size(14, 15);
            this.pos1.TabIndex = 13;
            this.pos1.Text = "1";
            // 
            // pos
            // 
            this.pos.AutoSize = true;
            this.pos.Location = new System.Drawing.Point(7, 25);
            this.pos.Name = "pos";
            this.pos.Size = new System.Drawing.Size(29, 15);
            this.pos.TabIndex = 12;
            this.pos.Text = "Pos";
            // 
            // name5
            // 
            this.name5.Location = new System.Drawing.Point(47, 174);
            this.name5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.name5.Name = "name5";
            this.name5.Size = new System.Drawing.Size(116, 21);
            this.name5.TabIndex = 5;
            this.name5.Text = "Pos5";
            // 
            // name4
            // 
            this.name4.Location = new System.Drawing.Point(47, 143);
            this.name4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.name4.Name = "name4";
            this.name4.Size = new System.Drawing.Size(116, 21);
            this.name4.TabIndex = 4;
            this.name4.Text = "Pos4";
            // 
            // name3
            // 
            this.name3.Location = new System.Drawing.Point(47, 112);
            this.name3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.name3.Name = "name3";
            this.name3.Size = new System.Drawing.Size(116, 21);
            this.name3.TabIndex = 3;
            this.name3.Text = "Pos3";
            // 
            // name2
            // 
            this.name2.Location = new System.Drawing.Point(47, 81);
            this.name2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.name2.Name = "name2";
            this.name2.Size = new System.Drawing.Size(116, 21);
            this.name2.TabIndex = 2;
            this.name2.Text = "Pos2";
            // 
            // name1
            // 
            this.name1.Location = new System.Drawing.Point(47, 50);
            this.name1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.name1.Name = "name1";
            this.name1.Size = new System.Drawing.Size(116, 21);
            this.name1.TabIndex = 1;
            this.name1.Text = "Pos1";
            // 
            // focusoffset
            // 
            this.focusoffset.AutoSize = true;
            this.focusoffset.Location = new System.Drawing.Point(168, 25);
            this.focusoffset.Name = "focusoffset";
            this.focusoffset.Size = new System.Drawing.Size(76, 15);
            this.focusoffset.TabIndex = 1;
            this.focusoffset.Text = "Focus Offset";
            // 
            // filtername
            // 
            this.filtername.AutoSize = true;
            this.filtername.Location = new System.Drawing.Point(44, 25);
            this.filtername.Name = "filtername";
            this.filtername.Size = new System.Drawing.Size(71, 15);
            this.filtername.TabIndex = 0;
            this.filtername.Text = "Filter Name";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(1, 346);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(131, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Location = new System.Drawing.Point(1, 389);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 15);
            this.label1.TabIndex = 54;
            this.label1.Text = "Version";
            // 
            // SetupDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(271, 411);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.filterSetup);
            this.Controls.Add(this.picASCOM);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupDialogForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LORLEREX Setup";
            ((System.ComponentModel.ISupportInitialize)(this.picASCOM)).EndInit();
            this.filterSetup.ResumeLayout(false);
            this.filterSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.offset9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
