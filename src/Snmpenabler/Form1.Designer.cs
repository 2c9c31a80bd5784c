namespace Snmpenabler
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gradientLabel1 = new Snmpenabler.GradientLabel();
            this.serverNameLabel = new System.Windows.Forms.Label();
            this.serverNameTextBox = new System.Windows.Forms.TextBox();
            this.addButton = new Snmpenabler.GradientButton();
            this.userNameLabel = new System.Windows.Forms.Label();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.domainLabel = new System.Windows.Forms.Label();
            this.domainTextBox = new System.Windows.Forms.TextBox();
            this.timeoutLabel = new System.Windows.Forms.Label();
            this.timeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.connectButton = new Snmpenabler.GradientButton();
            this.enableButton = new Snmpenabler.GradientButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.serverColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.connectionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientLabel1
            // 
            this.gradientLabel1.BottomColor = System.Drawing.Color.MidnightBlue;
            this.gradientLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.gradientLabel1.ForeColor = System.Drawing.Color.White;
            this.gradientLabel1.Location = new System.Drawing.Point(0, 0);
            this.gradientLabel1.Name = "gradientLabel1";
            this.gradientLabel1.Size = new System.Drawing.Size(684, 50);
            this.gradientLabel1.TabIndex = 0;
            this.gradientLabel1.Text = "WelreRel Free Windows SNMP Enabler";
            this.gradientLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.gradientLabel1.TopColor = System.Drawing.Color.SteelBlue;
            // 
            // serverNameLabel
            // 
            this.serverNameLabel.AutoSize = true;
            this.serverNameLabel.Location = new System.Drawing.Point(12, 68);
            this.serverNameLabel.Name = "serverNameLabel";
            this.serverNameLabel.Size = new System.Drawing.Size(67, 13);
            this.serverNameLabel.TabIndex = 1;
            this.serverNameLabel.Text = "Server name";
            // 
            // serverNameTextBox
            // 
            this.serverNameTextBox.Location = new System.Drawing.Point(110, 65);
            this.serverNameTextBox.Name = "serverNameTextBox";
            this.serverNameTextBox.Size = new System.Drawing.Size(200, 20);
            this.serverNameTextBox.TabIndex = 2;
            // 
            // addButton
            // 
            this.addButton.BottomColor = System.Drawing.Color.LightSteelBlue;
            this.addButton.Location = new System.Drawing.Point(320, 62);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 25);
            this.addButton.TabIndex = 3;
            this.addButton.Text = "Add";
            this.addButton.TopColor = System.Drawing.Color.SteelBlue;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Location = new System.Drawing.Point(12, 103);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(58, 13);
            this.userNameLabel.TabIndex = 4;
            this.userNameLabel.Text = "User name";
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Location = new System.Drawing.Point(110, 100);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(150, 20);
            this.userNameTextBox.TabIndex = 5;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(280, 103);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(53, 13);
            this.passwordLabel.TabIndex = 6;
            this.passwordLabel.Text = "Password";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(390, 100);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(150, 20);
            this.passwordTextBox.TabIndex = 7;
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // domainLabel
            // 
            this.domainLabel.AutoSize = true;
            this.domainLabel.Location = new System.Drawing.Point(12, 133);
            this.domainLabel.Name = "domainLabel";
            this.domainLabel.Size = new System.Drawing.Size(43, 13);
            this.domainLabel.TabIndex = 8;
            this.domainLabel.Text = "Domain";
            // 
            // domainTextBox
            // 
            this.domainTextBox.Location = new System.Drawing.Point(110, 130);
            this.domainTextBox.Name = "domainTextBox";
            this.domainTextBox.Size = new System.Drawing.Size(150, 20);
            this.domainTextBox.TabIndex = 9;
            // 
            // timeoutLabel
            // 
            this.timeoutLabel.AutoSize = true;
            this.timeoutLabel.Location = new System.Drawing.Point(280, 133);
            this.timeoutLabel.Name = "timeoutLabel";
            this.timeoutLabel.Size = new System.Drawing.Size(94, 13);
            this.timeoutLabel.TabIndex = 10;
            this.timeoutLabel.Text = "Timeout (seconds)";
            // 
            // timeoutNumericUpDown
            // 
            this.timeoutNumericUpDown.Location = new System.Drawing.Point(390, 130);
            this.timeoutNumericUpDown.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.timeoutNumericUpDown.Name = "timeoutNumericUpDown";
            this.timeoutNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.timeoutNumericUpDown.TabIndex = 11;
            this.timeoutNumericUpDown.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // connectButton
            // 
            this.connectButton.BottomColor = System.Drawing.Color.LightSteelBlue;
            this.connectButton.Location = new System.Drawing.Point(12, 165);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(100, 28);
            this.connectButton.TabIndex = 12;
            this.connectButton.Text = "Connect";
            this.connectButton.TopColor = System.Drawing.Color.SteelBlue;
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // enableButton
            // 
            this.enableButton.BottomColor = System.Drawing.Color.LightSteelBlue;
            this.enableButton.Location = new System.Drawing.Point(120, 165);
            this.enableButton.Name = "enableButton";
            this.enableButton.Size = new System.Drawing.Size(100, 28);
            this.enableButton.TabIndex = 13;
            this.enableButton.Text = "Enable SNMP";
            this.enableButton.TopColor = System.Drawing.Color.SteelBlue;
            this.enableButton.Click += new System.EventHandler(this.enableButton_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.serverColumn,
            this.connectionColumn,
            this.statusColumn,
            this.detailsColumn});
            this.dataGridView1.Location = new System.Drawing.Point(12, 205);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(660, 244);
            this.dataGridView1.TabIndex = 14;
            // 
            // serverColumn
            // 
            this.serverColumn.DataPropertyName = "ServerName";
            this.serverColumn.HeaderText = "Server";
            this.serverColumn.Name = "serverColumn";
            this.serverColumn.ReadOnly = true;
            this.serverColumn.Width = 120;
            // 
            // connectionColumn
            // 
            this.connectionColumn.DataPropertyName = "ConnectionUpdate";
            this.connectionColumn.HeaderText = "Connection";
            this.connectionColumn.Name = "connectionColumn";
            this.connectionColumn.ReadOnly = true;
            this.connectionColumn.Width = 110;
            // 
            // statusColumn
            // 
            this.statusColumn.DataPropertyName = "StatusUpdate";
            this.statusColumn.HeaderText = "Status";
            this.statusColumn.Name = "statusColumn";
            this.statusColumn.ReadOnly = true;
            this.statusColumn.Width = 120;
            // 
            // detailsColumn
            // 
            this.detailsColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.detailsColumn.DataPropertyName = "ExportData";
            this.detailsColumn.HeaderText = "Details";
            this.detailsColumn.Name = "detailsColumn";
            this.detailsColumn.ReadOnly = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 461);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.enableButton);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.timeoutNumericUpDown);
            this.Controls.Add(this.timeoutLabel);
            this.Controls.Add(this.domainTextBox);
            this.Controls.Add(this.domainLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.userNameTextBox);
            this.Controls.Add(this.userNameLabel);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.serverNameTextBox);
            this.Controls.Add(this.serverNameLabel);
            this.Controls.Add(this.gradientLabel1);
            this.Name = "Form1";
            this.Text = "WelreRel Free Windows SNMP Enabler";
            ((System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Snmpenabler.GradientLabel gradientLabel1;
        private System.Windows.Forms.Label serverNameLabel;
        internal System.Windows.Forms.TextBox serverNameTextBox;
        internal Snmpenabler.GradientButton addButton;
        private System.Windows.Forms.Label userNameLabel;
        internal System.Windows.Forms.TextBox userNameTextBox;
        private System.Windows.Forms.Label passwordLabel;
        internal System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Label domainLabel;
        internal System.Windows.Forms.TextBox domainTextBox;
        private System.Windows.Forms.Label timeoutLabel;
        internal System.Windows.Forms.NumericUpDown timeoutNumericUpDown;
        internal Snmpenabler.GradientButton connectButton;
        internal Snmpenabler.GradientButton enableButton;
        internal System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn serverColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn connectionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn detailsColumn;
    }
}
