namespace igeterm
{
    partial class form
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.editMenuItem = new System.Windows.Forms.MenuItem();
            this.cutMenuItem = new System.Windows.Forms.MenuItem();
            this.copyMenuItem = new System.Windows.Forms.MenuItem();
            this.pasteMenuItem = new System.Windows.Forms.MenuItem();
            this.clearMenuItem = new System.Windows.Forms.MenuItem();
            this.hostBox = new System.Windows.Forms.TextBox();
            this.portBox = new System.Windows.Forms.TextBox();
            this.encodeBox = new System.Windows.Forms.ComboBox();
            this.connectButton = new System.Windows.Forms.Button();
            this.termBox = new System.Windows.Forms.TextBox();
            this.inputBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.editMenuItem});
            // 
            // editMenuItem
            // 
            this.editMenuItem.Index = 0;
            this.editMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cutMenuItem,
            this.copyMenuItem,
            this.pasteMenuItem,
            this.clearMenuItem});
            this.editMenuItem.Text = "編集(&E)";
            // 
            // cutMenuItem
            // 
            this.cutMenuItem.Index = 0;
            this.cutMenuItem.Text = "切り取り(&T)";
            this.cutMenuItem.Click += new System.EventHandler(this.cutMenuItem_Click);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Index = 1;
            this.copyMenuItem.Text = "コピー(&C)";
            this.copyMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Index = 2;
            this.pasteMenuItem.Text = "貼り付け(&P)";
            this.pasteMenuItem.Click += new System.EventHandler(this.pasteMenuItem_Click);
            // 
            // clearMenuItem
            // 
            this.clearMenuItem.Index = 3;
            this.clearMenuItem.Text = "削除(&D)";
            this.clearMenuItem.Click += new System.EventHandler(this.clearMenuItem_Click);
            // 
            // hostBox
            // 
            this.hostBox.Location = new System.Drawing.Point(12, 12);
            this.hostBox.Name = "hostBox";
            this.hostBox.Size = new System.Drawing.Size(200, 19);
            this.hostBox.TabIndex = 0;
            // 
            // portBox
            // 
            this.portBox.Location = new System.Drawing.Point(218, 12);
            this.portBox.Name = "portBox";
            this.portBox.Size = new System.Drawing.Size(60, 19);
            this.portBox.TabIndex = 1;
            this.portBox.Text = "23";
            // 
            // encodeBox
            // 
            this.encodeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.encodeBox.Items.AddRange(new object[] {
            "Shift_JIS",
            "UTF-8",
            "Big5"});
            this.encodeBox.Location = new System.Drawing.Point(284, 12);
            this.encodeBox.Name = "encodeBox";
            this.encodeBox.Size = new System.Drawing.Size(90, 20);
            this.encodeBox.TabIndex = 2;
            this.encodeBox.SelectedIndexChanged += new System.EventHandler(this.encodeBox_SelectedIndexChanged);
            // 
            // connectButton
            // 
            this.connectButton.Location = new System.Drawing.Point(380, 10);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(75, 23);
            this.connectButton.TabIndex = 3;
            this.connectButton.Text = "接続";
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // termBox
            // 
            this.termBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.termBox.Location = new System.Drawing.Point(12, 41);
            this.termBox.Multiline = true;
            this.termBox.Name = "termBox";
            this.termBox.ReadOnly = true;
            this.termBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.termBox.Size = new System.Drawing.Size(576, 320);
            this.termBox.TabIndex = 4;
            // 
            // inputBox
            // 
            this.inputBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.inputBox.Location = new System.Drawing.Point(12, 369);
            this.inputBox.Name = "inputBox";
            this.inputBox.Size = new System.Drawing.Size(576, 19);
            this.inputBox.TabIndex = 5;
            this.inputBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.inputBox_KeyDown);
            // 
            // form
            // 
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.hostBox);
            this.Controls.Add(this.portBox);
            this.Controls.Add(this.encodeBox);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.termBox);
            this.Controls.Add(this.inputBox);
            this.Menu = this.mainMenu;
            this.Name = "form";
            this.Text = "igeterm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.form_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem editMenuItem;
        private System.Windows.Forms.MenuItem cutMenuItem;
        private System.Windows.Forms.MenuItem copyMenuItem;
        private System.Windows.Forms.MenuItem pasteMenuItem;
        private System.Windows.Forms.MenuItem clearMenuItem;
        private System.Windows.Forms.TextBox hostBox;
        private System.Windows.Forms.TextBox portBox;
        private System.Windows.Forms.ComboBox encodeBox;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.TextBox termBox;
        private System.Windows.Forms.TextBox inputBox;
    }
}
