/*
 * Wraps a PropertiesPanel in an auto-scrolling container and forwards Vault and ObjectVersion to
 * it. The inner panel sets its own Height while painting, and AutoScroll turns any overflow into
 * scrollbars.
 */
using System;
using System.Windows.Forms;
using CyviRelAPI;

namespace CyviRel.AppUtils
{
	public class ScrollablePropertiesPanel : ScrollableControl
	{
		PropertiesPanel _p;
		public ScrollablePropertiesPanel()
		{
			AutoScroll = true;
			this.MouseHover += new EventHandler(Hovered);

			_p = new PropertiesPanel();
			this.Controls.Add(_p);
			_p.Width = Width;
			// Only a starting value; the inner panel replaces it with its content height on its
			// first paint.
			_p.Height = 20;
			_p.Anchor = AnchorStyles.Top|AnchorStyles.Left | AnchorStyles.Right;
			_p.MouseHover += new EventHandler(Hovered);
		}
		public Vault Vault
		{
			get{
				return _p.Vault;
			}
			set{
				_p.Vault = value;
			}
		}
		public ObjectVersion ObjectVersion
		{
			get{
				return _p.ObjectVersion;
			}
			set{
				_p.ObjectVersion = value;
			}
		}
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// Each wheel notch scrolls a fixed 16 px up or down, whatever the delta's size.
			int factor = e.Delta < 0 ? -1 : 1;
			base.OnMouseWheel(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, 16 * factor));
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			_p.VisibleHeight = Height;
		}

		public void Hovered(object sender, EventArgs e)
		{
			// Takes focus when either control is hovered, so wheel events reach this container.
			Focus();
		}
	}
}
