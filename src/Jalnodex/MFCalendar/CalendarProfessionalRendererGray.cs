/*
 * Applies a fixed colour scheme to a professional-style calendar renderer and draws a check-out
 * overlay on its items. The constructor fills the header colours and the shared ColorTable, which
 * the base renderer reads when painting. The overridden item-content step lets the base draw
 * first, then picks an overlay image from the calendar's Overlays list by the item's check-out
 * state and stamps it on each rectangle the item covers.
 */
using System;
using System.Drawing;
using System.Windows.Forms.Calendar;
using System.Windows.Forms;

namespace Jalnodex.MFCalendar
{
	public class CalendarProfessionalRendererGray : CalendarProfessionalRenderer
	{
		/// <summary>
		/// All colours are fixed at construction, so changes to ColorTable made elsewhere
		/// afterwards are not undone here.
		/// </summary>
		public CalendarProfessionalRendererGray(Calendar c) : base(c)
		{
			this.HeaderA = CalendarProfessionalRenderer.FromHex("#e7e3ef");
			this.HeaderB = CalendarProfessionalRenderer.FromHex("#d6d7de");
			this.HeaderC = CalendarProfessionalRenderer.FromHex("#b5bac6");
			this.HeaderD = CalendarProfessionalRenderer.FromHex("#d6d3de");
			base.ColorTable.Background = CalendarProfessionalRenderer.FromHex("#f7f3f7");

			base.ColorTable.DayBackgroundEven = CalendarProfessionalRenderer.FromHex("#c6cbd6");
            base.ColorTable.DayBackgroundOdd = CalendarProfessionalRenderer.FromHex("#FFFFFF");
            base.ColorTable.DayBackgroundSelected = CalendarProfessionalRenderer.FromHex("#efebef");
			base.ColorTable.DayBorder = CalendarProfessionalRenderer.FromHex("#949aa5");

			base.ColorTable.DayHeaderBackground = CalendarProfessionalRenderer.FromHex("#c6cbd6");
			base.ColorTable.DayHeaderText = CalendarProfessionalRenderer.FromHex("#b5bac6");
			base.ColorTable.DayHeaderSecondaryText = CalendarProfessionalRenderer.FromHex("#b5bac6");
			base.ColorTable.DayTopBorder = CalendarProfessionalRenderer.FromHex("#949aa5");
			base.ColorTable.DayTopSelectedBorder = CalendarProfessionalRenderer.FromHex("#949aa5");
			base.ColorTable.DayTopBackground = CalendarProfessionalRenderer.FromHex("#c6cbd6");
			base.ColorTable.DayTopSelectedBackground = CalendarProfessionalRenderer.FromHex("#4a515a");

			base.ColorTable.ItemBorder = CalendarProfessionalRenderer.FromHex("#5D8CC9");
			base.ColorTable.ItemBackground = CalendarProfessionalRenderer.FromHex("#C0D3EA");
			base.ColorTable.ItemText = Color.Black;
			base.ColorTable.ItemSecondaryText = CalendarProfessionalRenderer.FromHex("#294C7A");
			base.ColorTable.ItemSelectedBorder = Color.Black;
			base.ColorTable.ItemSelectedBackground = CalendarProfessionalRenderer.FromHex("#C0D3EA");
			base.ColorTable.ItemSelectedText = Color.Black;

			base.ColorTable.WeekHeaderBackground = CalendarProfessionalRenderer.FromHex("#dedbe7");
			base.ColorTable.WeekHeaderBorder = CalendarProfessionalRenderer.FromHex("#949aa5");
			base.ColorTable.WeekHeaderText = Color.Black;

			base.ColorTable.TodayBorder = CalendarProfessionalRenderer.FromHex("#EE9311");
			base.ColorTable.TodayTopBackground = CalendarProfessionalRenderer.FromHex("#EE9311");

			base.ColorTable.TimeScaleLine = CalendarProfessionalRenderer.FromHex("#6b7173");
			base.ColorTable.TimeScaleHours = CalendarProfessionalRenderer.FromHex("#6b7173");
			base.ColorTable.TimeScaleMinutes = CalendarProfessionalRenderer.FromHex("#6b7173");

			base.ColorTable.TimeUnitBackground = CalendarProfessionalRenderer.FromHex("#efebef");
			base.ColorTable.TimeUnitHighlightedBackground = Color.White;
			base.ColorTable.TimeUnitSelectedBackground = CalendarProfessionalRenderer.FromHex("#666666");
			base.ColorTable.TimeUnitBorderLight = CalendarProfessionalRenderer.FromHex("#efebef");
			base.ColorTable.TimeUnitBorderDark = CalendarProfessionalRenderer.FromHex("#c6cbd6");

			base.ColorTable.WeekDayName = CalendarProfessionalRenderer.FromHex("#6b7173");

			this.SelectedItemBorder = 2f;
			this.ItemRoundness = 5;
		}

		public override void OnDrawItemContent(CalendarRendererItemBoundsEventArgs e)
		{
			// The base content is drawn first so the overlay lands on top of it; reversing the
			// order would hide the icon.
			base.OnDrawItemContent(e);

			try
			{
				// Exact type comparison means subclasses of MFCalendarItem or MFCalendar do not
				// match and get no overlay.
				if (e.Item.GetType() == typeof(MFCalendarItem) &&
					this.Calendar.GetType() == typeof(MFCalendar))
				{
					MFCalendar cal = (MFCalendar)this.Calendar;
					MFCalendarItem item = (MFCalendarItem)e.Item;
					Image img = null;

					// CheckedOutToThisUser is tested first, so it wins when both flags are set;
					// with neither set, img stays null and nothing is drawn.
					if (item.CheckedOutToThisUser)
						img = cal.Overlays.Images["CheckedOutCurrent"];
					else if (item.CheckedOut)
						img = cal.Overlays.Images["CheckedOutOther"];

					if (img != null)
					{
						// An item can occupy several rectangles, and the overlay is drawn once in
						// each.
						var bounds = new System.Collections.Generic.List<Rectangle>(e.Item.GetAllBounds());

						for (int i = 0; i < bounds.Count; i++)
						{
							Rectangle rect = bounds[i];

							// Skips rectangles whose left edge lies within 5 pixels of the
							// calendar's left edge: with the calendar at X=0, a rectangle at X=5
							// is skipped and one at X=6 is drawn.
							if (rect.X - 5 > this.Calendar.Bounds.X)
							{
								// Reuses the rectangle as a 16x16 box inset by 3 pixels, so a
								// rectangle at (100,40) gives an icon at (103,43).
								rect.Height = 16;
								rect.Width = 16;
								rect.X += 3;
								rect.Y += 3;

								// With no item images, the icon shifts 10 pixels further left, so
								// the example above draws at X=93.
								if (item.Images.Count < 1)
									rect.X -= 10;

								e.Graphics.DrawImage(img, rect);
							}
						}
					}
				}
			}
			catch(Exception)
			{
				// A drawing error leaves the overlay out. A modal message box from inside the paint
				// handler would come back on every repaint.
			}
		}
	}
}
