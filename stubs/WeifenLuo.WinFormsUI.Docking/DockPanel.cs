// Stand-in for the docking library WeifenLuo.WinFormsUI.Docking: the one served here
// (DockPanelSuite 3.1.1) cannot show content without a theme package that is not served, and
// its Skin is read-only. This DockPanel shows each content as a tab of a TabControl; the skin
// and style settings the designer writes are kept as plain settings.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public enum DockState
    {
        Document
    }

    public enum DocumentStyle
    {
        DockingWindow
    }

    public class DockPanel : TabControl
    {
        private readonly List<IDockContent> _contents = new List<IDockContent>();

        public DockPanel()
        {
            MouseUp += DockPanel_MouseUp;
        }

        /// <summary>
        /// The shown contents in order. A content leaves the list once it has closed.
        /// </summary>
        public IReadOnlyList<IDockContent> Contents
        {
            get { return _contents; }
        }

        public IDockContent ActiveAutoHideContent { get; set; }

        public Color DockBackColor { get; set; }

        public DocumentStyle DocumentStyle { get; set; }

        public DockPanelSkin Skin { get; set; }

        internal void Add(DockContent content)
        {
            TabPage page = new TabPage(content.TabText);
            content.TopLevel = false;
            content.FormBorderStyle = FormBorderStyle.None;
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            content.TextChanged += (sender, e) => page.Text = content.TabText;
            content.FormClosed += (sender, e) =>
            {
                _contents.Remove(content);
                TabPages.Remove(page);
                page.Dispose();
            };
            _contents.Add(content);
            TabPages.Add(page);
            SelectedTab = page;
            content.Visible = true;
        }

        private void DockPanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            for (int i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(e.Location))
                {
                    DockContent content = (DockContent)_contents[i];
                    if (content.TabPageContextMenuStrip != null)
                    {
                        content.TabPageContextMenuStrip.Show(this, e.Location);
                    }
                }
            }
        }
    }

    public interface IDockContent
    {
        DockContentHandler DockHandler { get; }
    }

    public class DockContentHandler
    {
        private readonly DockContent _content;

        internal DockContentHandler(DockContent content)
        {
            _content = content;
        }

        public string TabText
        {
            get { return _content.TabText; }
        }
    }

    public class DockContent : Form, IDockContent
    {
        private string _tabText;

        public DockContent()
        {
            DockHandler = new DockContentHandler(this);
        }

        public DockContentHandler DockHandler { get; private set; }

        /// <summary>
        /// The tab's text: the form's Text unless set.
        /// </summary>
        public string TabText
        {
            get { return _tabText ?? Text; }
            set { _tabText = value; }
        }

        public ContextMenuStrip TabPageContextMenuStrip { get; set; }

        public void Show(DockPanel dockPanel, DockState dockState)
        {
            dockPanel.Add(this);
        }
    }
}
