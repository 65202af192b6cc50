// Stand-in for the host's wizard frame layout (Sage.Windows.Forms.CommonLayoutControls): a header
// bar with the application title and image, a navigation bar of page links, the page's title and
// description, the page itself, the frame buttons and a status bar; each area can be switched off.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sage.Windows.Forms.CommonLayoutControls
{
	public class FrameLayoutControl : UserControl
	{
		readonly Panel header = new Panel { Dock = DockStyle.Top, Height = 44, BackColor = SystemColors.Window };
		readonly Label title = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(8, 0, 0, 0) };
		readonly PictureBox image = new PictureBox { Dock = DockStyle.Right, Width = 48, SizeMode = PictureBoxSizeMode.Zoom };
		readonly Panel navigation = new Panel { Dock = DockStyle.Left, Width = 130, BackColor = SystemColors.ControlLight };
		readonly PictureBox navigationImage = new PictureBox { Dock = DockStyle.Top, Height = 52, SizeMode = PictureBoxSizeMode.Zoom };
		readonly FlowLayoutPanel links = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(6) };
		readonly Panel description = new Panel { Dock = DockStyle.Top, Height = 52 };
		readonly Label pageTitle = new Label { Dock = DockStyle.Top, Height = 20, Padding = new Padding(6, 4, 0, 0) };
		readonly Label pageDescription = new Label { Dock = DockStyle.Fill, Padding = new Padding(6, 2, 6, 0) };
		readonly Panel content = new Panel { Dock = DockStyle.Fill, Padding = new Padding(6) };
		readonly FlowLayoutPanel frameControls = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4), CausesValidation = false };
		readonly Panel statusBar = new Panel { Dock = DockStyle.Bottom, Height = 22 };
		Control statusBarControl;

		public FrameLayoutControl()
		{
			var main = new Panel { Dock = DockStyle.Fill };
			description.Controls.Add(pageDescription);
			description.Controls.Add(pageTitle);
			main.Controls.Add(content);
			main.Controls.Add(description);
			navigation.Controls.Add(links);
			navigation.Controls.Add(navigationImage);
			header.Controls.Add(title);
			header.Controls.Add(image);
			Controls.Add(main);
			Controls.Add(navigation);
			Controls.Add(statusBar);
			Controls.Add(frameControls);
			Controls.Add(header);
			OnFontChanged(EventArgs.Empty);
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			title.Font = new Font(Font.FontFamily, Font.Size + 4, FontStyle.Bold);
			pageTitle.Font = new Font(Font, FontStyle.Bold);
		}

		public bool ShowApplicationHeaderBar { get => header.Visible; set => header.Visible = value; }
		public bool ShowContentDescriptionArea { get => description.Visible; set => description.Visible = value; }
		public bool ShowFrameControlArea { get => frameControls.Visible; set => frameControls.Visible = value; }
		public bool ShowImageArea { get => image.Visible; set => image.Visible = value; }
		public bool ShowNavigationBar { get => navigation.Visible; set => navigation.Visible = value; }
		public bool ShowNavigationImageArea { get => navigationImage.Visible; set => navigationImage.Visible = value; }
		public bool ShowStatusBarArea { get => statusBar.Visible; set => statusBar.Visible = value; }

		public Control StatusBarAreaControl
		{
			get => statusBarControl;
			set
			{
				statusBar.Controls.Clear();
				statusBarControl = value;
				if (value != null)
				{
					value.Dock = DockStyle.Fill;
					statusBar.Controls.Add(value);
				}
			}
		}

		internal FlowLayoutPanel FrameControlArea => frameControls;

		internal void ShowHeader(string applicationTitle, Image layoutImage)
		{
			title.Text = applicationTitle;
			image.Image = layoutImage;
			navigationImage.Image = layoutImage;
		}

		internal void ShowPage(Control page, string titleText, string descriptionText)
		{
			pageTitle.Text = titleText;
			pageDescription.Text = descriptionText;
			if (content.Controls.Count == 1 && content.Controls[0] == page)
				return;
			content.Controls.Clear();
			page.Dock = DockStyle.Fill;
			content.Controls.Add(page);
		}

		/// <summary>One link per page; the current page's link is bold; a click goes to that page.</summary>
		internal void ShowLinks(string[] texts, int current, Action<int> go)
		{
			links.Controls.Clear();
			for (int i = 0; i < texts.Length; i++)
			{
				int index = i;
				var link = new LinkLabel { Text = texts[i], AutoSize = true, Margin = new Padding(2, 4, 2, 4) };
				if (i == current)
					link.Font = new Font(Font, FontStyle.Bold);
				link.LinkClicked += (sender, e) => go(index);
				links.Controls.Add(link);
			}
		}
	}
}
