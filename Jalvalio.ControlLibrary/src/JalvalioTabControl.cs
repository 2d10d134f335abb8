using System.Drawing;
using System.Windows.Forms;

namespace Jalvalio.ControlLibrary
{
    /// <summary>
    /// Tab control that paints its own headers (image from ImageList, then the page text) when
    /// DrawMode is OwnerDrawFixed; the selected header takes the content colour.
    /// </summary>
    public class JalvalioTabControl : TabControl
    {
        public JalvalioTabControl()
        {
            Font = JalvalioControlCommon.FontSmall;
        }

        protected override void OnCreateControl()
        {
            // Mono widens a header for its image only when the page has an ImageIndex; ImageKey alone cuts the text.
            foreach (TabPage page in TabPages)
                if (ImageList != null && page.ImageIndex < 0) page.ImageIndex = ImageList.Images.IndexOfKey(page.ImageKey);
            base.OnCreateControl();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            TabPage page = TabPages[e.Index];
            Rectangle bounds = GetTabRect(e.Index);
            bool selected = e.Index == SelectedIndex;
            using (SolidBrush back = new SolidBrush(selected ? JalvalioControlCommon.BackColorContent : JalvalioControlCommon.BackColor))
            using (SolidBrush fore = new SolidBrush(JalvalioControlCommon.ForeColor))
            {
                e.Graphics.FillRectangle(back, bounds);
                int x = bounds.Left + 4;
                Image image = null;
                if (ImageList != null)
                {
                    if (!string.IsNullOrEmpty(page.ImageKey) && ImageList.Images.ContainsKey(page.ImageKey))
                        image = ImageList.Images[page.ImageKey];
                    else if (page.ImageIndex >= 0 && page.ImageIndex < ImageList.Images.Count)
                        image = ImageList.Images[page.ImageIndex];
                }
                if (image != null)
                {
                    e.Graphics.DrawImage(image, x, bounds.Top + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                    x += image.Width + 4;
                }
                SizeF size = e.Graphics.MeasureString(page.Text, Font);
                e.Graphics.DrawString(page.Text, Font, fore, x, bounds.Top + (bounds.Height - size.Height) / 2);
            }
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// Content of a main tab page: the project panel on the left, the caption band top right and
    /// the content panel below it. Each panel has its own host, so callers can dock them Fill.
    /// </summary>
    public class JalvalioTabContent : UserControl
    {
        private readonly Label caption;

        public JalvalioTabContent()
        {
            BackColor = JalvalioControlCommon.BorderColor;
            Padding = new Padding(8);
            Panel projectHost = new Panel { Dock = DockStyle.Left, Width = 281, Padding = new Padding(0, 0, 8, 0) };
            Panel contentHost = new Panel { Dock = DockStyle.Fill };
            caption = new Label
            {
                Dock = DockStyle.Top,
                Height = 28,
                Font = JalvalioControlCommon.FontMedium,
                ForeColor = JalvalioControlCommon.BackColorContent,
                TextAlign = ContentAlignment.MiddleLeft
            };
            PanelContentProject = new JalvalioPanelContent { Name = "PanelContentProject", Dock = DockStyle.Fill };
            PanelContents = new JalvalioPanelContent { Name = "PanelContents", Dock = DockStyle.Fill };
            projectHost.Controls.Add(PanelContentProject);
            contentHost.Controls.Add(PanelContents);
            contentHost.Controls.Add(caption);
            Controls.Add(contentHost);
            Controls.Add(projectHost);
        }

        public string CaptionText
        {
            get { return caption.Text; }
            set { caption.Text = value; }
        }

        public Panel PanelContentProject { get; private set; }

        public Panel PanelContents { get; private set; }
    }
}
