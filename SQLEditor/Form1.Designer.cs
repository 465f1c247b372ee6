namespace SQLEditor
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Sgry.Azuki.FontInfo fontInfo1 = new Sgry.Azuki.FontInfo();
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin2 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin2 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient5 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin2 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient6 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient8 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient9 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient10 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient7 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient11 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient12 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.azukiControl1 = new Sgry.Azuki.WinForms.AzukiControl();
            this.dockPanel2 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.コピーToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.切り取りToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.貼り付けToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.検索ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.置換ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.コメントToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.コメントを解除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ドキュメントを整形ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.改行を除去ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.実行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.新規SQLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.名前を付けて保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.上書き保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.テーブル一覧の表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.エディタを折りたたむToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.検索結果を折りたたむToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.結果をクリアToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.このタブを閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.タブを全て閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.このタブ以外を全て閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.azukiControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dockPanel2);
            this.splitContainer1.Size = new System.Drawing.Size(926, 468);
            this.splitContainer1.SplitterDistance = 234;
            this.splitContainer1.TabIndex = 2;
            // 
            // azukiControl1
            // 
            this.azukiControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.azukiControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(240)))));
            this.azukiControl1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.azukiControl1.DrawingOption = ((Sgry.Azuki.DrawingOption)(((((((Sgry.Azuki.DrawingOption.DrawsFullWidthSpace | Sgry.Azuki.DrawingOption.DrawsTab)
            | Sgry.Azuki.DrawingOption.DrawsEol)
            | Sgry.Azuki.DrawingOption.HighlightCurrentLine)
            | Sgry.Azuki.DrawingOption.ShowsLineNumber)
            | Sgry.Azuki.DrawingOption.HighlightsMatchedBracket)
            | Sgry.Azuki.DrawingOption.DrawsEof)));
            this.azukiControl1.FirstVisibleLine = 0;
            this.azukiControl1.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            fontInfo1.Name = "MS UI Gothic";
            fontInfo1.Size = 9;
            fontInfo1.Style = System.Drawing.FontStyle.Regular;
            this.azukiControl1.FontInfo = fontInfo1;
            this.azukiControl1.ForeColor = System.Drawing.Color.Black;
            this.azukiControl1.Location = new System.Drawing.Point(0, 0);
            this.azukiControl1.Name = "azukiControl1";
            this.azukiControl1.ScrollPos = new System.Drawing.Point(0, 0);
            this.azukiControl1.Size = new System.Drawing.Size(926, 231);
            this.azukiControl1.TabIndex = 2;
            this.azukiControl1.ViewWidth = 4129;
            this.azukiControl1.TextChanged += new System.EventHandler(this.azukiControl1_TextChanged);
            this.azukiControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.azukiControl1_KeyDown);
            // 
            // dockPanel2
            // 
            this.dockPanel2.ActiveAutoHideContent = null;
            this.dockPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dockPanel2.DockBackColor = System.Drawing.SystemColors.Control;
            this.dockPanel2.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel2.Location = new System.Drawing.Point(3, 3);
            this.dockPanel2.Name = "dockPanel2";
            this.dockPanel2.Size = new System.Drawing.Size(923, 227);
            dockPanelGradient5.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient5.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin2.DockStripGradient = dockPanelGradient5;
            tabGradient6.EndColor = System.Drawing.SystemColors.Control;
            tabGradient6.StartColor = System.Drawing.SystemColors.Control;
            tabGradient6.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin2.TabGradient = tabGradient6;
            dockPanelSkin2.AutoHideStripSkin = autoHideStripSkin2;
            tabGradient7.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient7.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient2.ActiveTabGradient = tabGradient7;
            dockPanelGradient6.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient6.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient2.DockStripGradient = dockPanelGradient6;
            tabGradient8.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient8.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient8.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient2.InactiveTabGradient = tabGradient8;
            dockPaneStripSkin2.DocumentGradient = dockPaneStripGradient2;
            tabGradient9.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient9.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient9.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient9.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient2.ActiveCaptionGradient = tabGradient9;
            tabGradient10.EndColor = System.Drawing.SystemColors.Control;
            tabGradient10.StartColor = System.Drawing.SystemColors.Control;
            tabGradient10.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient2.ActiveTabGradient = tabGradient10;
            dockPanelGradient7.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient7.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient2.DockStripGradient = dockPanelGradient7;
            tabGradient11.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient11.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient11.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient11.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient2.InactiveCaptionGradient = tabGradient11;
            tabGradient12.EndColor = System.Drawing.Color.Transparent;
            tabGradient12.StartColor = System.Drawing.Color.Transparent;
            tabGradient12.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient2.InactiveTabGradient = tabGradient12;
            dockPaneStripSkin2.ToolWindowGradient = dockPaneStripToolWindowGradient2;
            dockPanelSkin2.DockPaneStripSkin = dockPaneStripSkin2;
            this.dockPanel2.Skin = dockPanelSkin2;
            this.dockPanel2.TabIndex = 4;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.コピーToolStripMenuItem,
            this.切り取りToolStripMenuItem,
            this.貼り付けToolStripMenuItem,
            this.toolStripSeparator1,
            this.検索ToolStripMenuItem,
            this.置換ToolStripMenuItem,
            this.toolStripSeparator6,
            this.コメントToolStripMenuItem,
            this.コメントを解除ToolStripMenuItem,
            this.ドキュメントを整形ToolStripMenuItem,
            this.改行を除去ToolStripMenuItem,
            this.toolStripSeparator8,
            this.実行ToolStripMenuItem,
            this.toolStripSeparator7,
            this.新規SQLToolStripMenuItem,
            this.保存ToolStripMenuItem,
            this.toolStripSeparator2,
            this.テーブル一覧の表示ToolStripMenuItem,
            this.toolStripSeparator4,
            this.エディタを折りたたむToolStripMenuItem,
            this.検索結果を折りたたむToolStripMenuItem,
            this.toolStripSeparator3,
            this.結果をクリアToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(197, 420);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // コピーToolStripMenuItem
            // 
            this.コピーToolStripMenuItem.Name = "コピーToolStripMenuItem";
            this.コピーToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.コピーToolStripMenuItem.Text = "コピー";
            this.コピーToolStripMenuItem.Click += new System.EventHandler(this.コピーToolStripMenuItem_Click);
            // 
            // 切り取りToolStripMenuItem
            // 
            this.切り取りToolStripMenuItem.Name = "切り取りToolStripMenuItem";
            this.切り取りToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.切り取りToolStripMenuItem.Text = "切り取り";
            this.切り取りToolStripMenuItem.Click += new System.EventHandler(this.切り取りToolStripMenuItem_Click);
            // 
            // 貼り付けToolStripMenuItem
            // 
            this.貼り付けToolStripMenuItem.Name = "貼り付けToolStripMenuItem";
            this.貼り付けToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.貼り付けToolStripMenuItem.Text = "貼り付け";
            this.貼り付けToolStripMenuItem.Click += new System.EventHandler(this.貼り付けToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(193, 6);
            // 
            // 検索ToolStripMenuItem
            // 
            this.検索ToolStripMenuItem.Name = "検索ToolStripMenuItem";
            this.検索ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.検索ToolStripMenuItem.Text = "検索";
            this.検索ToolStripMenuItem.Click += new System.EventHandler(this.検索ToolStripMenuItem_Click);
            // 
            // 置換ToolStripMenuItem
            // 
            this.置換ToolStripMenuItem.Name = "置換ToolStripMenuItem";
            this.置換ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.置換ToolStripMenuItem.Text = "置換";
            this.置換ToolStripMenuItem.Click += new System.EventHandler(this.置換ToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(193, 6);
            // 
            // コメントToolStripMenuItem
            // 
            this.コメントToolStripMenuItem.Name = "コメントToolStripMenuItem";
            this.コメントToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.コメントToolStripMenuItem.Text = "コメントアウト";
            this.コメントToolStripMenuItem.Click += new System.EventHandler(this.コメントToolStripMenuItem_Click);
            // 
            // コメントを解除ToolStripMenuItem
            // 
            this.コメントを解除ToolStripMenuItem.Name = "コメントを解除ToolStripMenuItem";
            this.コメントを解除ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.コメントを解除ToolStripMenuItem.Text = "コメントを解除";
            this.コメントを解除ToolStripMenuItem.Click += new System.EventHandler(this.コメントを解除ToolStripMenuItem_Click);
            // 
            // ドキュメントを整形ToolStripMenuItem
            // 
            this.ドキュメントを整形ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ドキュメントを整形ToolStripMenuItem.Image")));
            this.ドキュメントを整形ToolStripMenuItem.Name = "ドキュメントを整形ToolStripMenuItem";
            this.ドキュメントを整形ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ドキュメントを整形ToolStripMenuItem.Text = "ドキュメントを整形";
            this.ドキュメントを整形ToolStripMenuItem.Click += new System.EventHandler(this.ドキュメントを整形ToolStripMenuItem_Click);
            // 
            // 改行を除去ToolStripMenuItem
            // 
            this.改行を除去ToolStripMenuItem.Name = "改行を除去ToolStripMenuItem";
            this.改行を除去ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.改行を除去ToolStripMenuItem.Text = "改行を除去";
            this.改行を除去ToolStripMenuItem.Click += new System.EventHandler(this.改行を除去ToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(193, 6);
            // 
            // 実行ToolStripMenuItem
            // 
            this.実行ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("実行ToolStripMenuItem.Image")));
            this.実行ToolStripMenuItem.Name = "実行ToolStripMenuItem";
            this.実行ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.実行ToolStripMenuItem.Text = "実行";
            this.実行ToolStripMenuItem.Click += new System.EventHandler(this.実行ToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(193, 6);
            // 
            // 新規SQLToolStripMenuItem
            // 
            this.新規SQLToolStripMenuItem.Name = "新規SQLToolStripMenuItem";
            this.新規SQLToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.新規SQLToolStripMenuItem.Text = "新規SQL";
            this.新規SQLToolStripMenuItem.Click += new System.EventHandler(this.新規SQLToolStripMenuItem_Click);
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.名前を付けて保存ToolStripMenuItem,
            this.上書き保存ToolStripMenuItem});
            this.保存ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("保存ToolStripMenuItem.Image")));
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.保存ToolStripMenuItem.Text = "保存";
            this.保存ToolStripMenuItem.Click += new System.EventHandler(this.保存ToolStripMenuItem_Click);
            // 
            // 名前を付けて保存ToolStripMenuItem
            // 
            this.名前を付けて保存ToolStripMenuItem.Name = "名前を付けて保存ToolStripMenuItem";
            this.名前を付けて保存ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.名前を付けて保存ToolStripMenuItem.Text = "名前を付けて保存";
            this.名前を付けて保存ToolStripMenuItem.Click += new System.EventHandler(this.名前を付けて保存ToolStripMenuItem_Click);
            // 
            // 上書き保存ToolStripMenuItem
            // 
            this.上書き保存ToolStripMenuItem.Name = "上書き保存ToolStripMenuItem";
            this.上書き保存ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.上書き保存ToolStripMenuItem.Text = "上書き保存";
            this.上書き保存ToolStripMenuItem.Click += new System.EventHandler(this.上書き保存ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(193, 6);
            // 
            // テーブル一覧の表示ToolStripMenuItem
            // 
            this.テーブル一覧の表示ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("テーブル一覧の表示ToolStripMenuItem.Image")));
            this.テーブル一覧の表示ToolStripMenuItem.Name = "テーブル一覧の表示ToolStripMenuItem";
            this.テーブル一覧の表示ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.テーブル一覧の表示ToolStripMenuItem.Text = "テーブル一覧の表示";
            this.テーブル一覧の表示ToolStripMenuItem.Click += new System.EventHandler(this.テーブル一覧の表示ToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(193, 6);
            // 
            // エディタを折りたたむToolStripMenuItem
            // 
            this.エディタを折りたたむToolStripMenuItem.Name = "エディタを折りたたむToolStripMenuItem";
            this.エディタを折りたたむToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.エディタを折りたたむToolStripMenuItem.Text = "エディタを折りたたむ";
            this.エディタを折りたたむToolStripMenuItem.Visible = false;
            // 
            // 検索結果を折りたたむToolStripMenuItem
            // 
            this.検索結果を折りたたむToolStripMenuItem.Name = "検索結果を折りたたむToolStripMenuItem";
            this.検索結果を折りたたむToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.検索結果を折りたたむToolStripMenuItem.Text = "検索結果を折りたたむ";
            this.検索結果を折りたたむToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(193, 6);
            this.toolStripSeparator3.Visible = false;
            // 
            // 結果をクリアToolStripMenuItem
            // 
            this.結果をクリアToolStripMenuItem.Name = "結果をクリアToolStripMenuItem";
            this.結果をクリアToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.結果をクリアToolStripMenuItem.Text = "結果をクリア";
            this.結果をクリアToolStripMenuItem.Click += new System.EventHandler(this.結果をクリアToolStripMenuItem_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Title = "SQLの保存";
            // 
            // このタブを閉じるToolStripMenuItem
            // 
            this.このタブを閉じるToolStripMenuItem.Name = "このタブを閉じるToolStripMenuItem";
            this.このタブを閉じるToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.このタブを閉じるToolStripMenuItem.Text = "このタブを閉じる";
            this.このタブを閉じるToolStripMenuItem.Click += new System.EventHandler(this.このタブを閉じるToolStripMenuItem_Click);
            // 
            // タブを全て閉じるToolStripMenuItem
            // 
            this.タブを全て閉じるToolStripMenuItem.Name = "タブを全て閉じるToolStripMenuItem";
            this.タブを全て閉じるToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.タブを全て閉じるToolStripMenuItem.Text = "タブを全て閉じる";
            this.タブを全て閉じるToolStripMenuItem.Click += new System.EventHandler(this.タブを全て閉じるToolStripMenuItem_Click);
            // 
            // このタブ以外を全て閉じるToolStripMenuItem
            // 
            this.このタブ以外を全て閉じるToolStripMenuItem.Name = "このタブ以外を全て閉じるToolStripMenuItem";
            this.このタブ以外を全て閉じるToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.このタブ以外を全て閉じるToolStripMenuItem.Text = "このタブ以外を全て閉じる";
            this.このタブ以外を全て閉じるToolStripMenuItem.Click += new System.EventHandler(this.このタブ以外を全て閉じるToolStripMenuItem_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.このタブを閉じるToolStripMenuItem,
            this.タブを全て閉じるToolStripMenuItem,
            this.このタブ以外を全て閉じるToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(221, 70);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(926, 468);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Sgry.Azuki.WinForms.AzukiControl azukiControl1;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ドキュメントを整形ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem エディタを折りたたむToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 検索結果を折りたたむToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 検索ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 置換ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem 結果をクリアToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem 実行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem 新規SQLToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem 名前を付けて保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 上書き保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem コメントToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem コメントを解除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem テーブル一覧の表示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem このタブを閉じるToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem タブを全て閉じるToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem このタブ以外を全て閉じるToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem 改行を除去ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem コピーToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 切り取りToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 貼り付けToolStripMenuItem;

    }
}
