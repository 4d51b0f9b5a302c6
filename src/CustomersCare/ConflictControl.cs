/*
 * Draws one customer DataRow as a header followed by labeled field rows, separated by gray lines.
 * Each paint copies an off-screen bitmap to the screen. The bitmap is redrawn only when it is
 * missing or its size differs from the control's, so a later change to the row appears only after
 * a resize. Draw measures the row height into a field that DrawItem reuses to place wrapped
 * values.
 */
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace CustomersCare
{
	/// <summary>
	/// Summary description for ConflictControl.
	/// </summary>
	public class ConflictControl : Control
	{
		class Const
		{
			public const string FontName = "Tahoma";
			public const int FontSize = 9;
			public const int BufferSpace = 6;
			public const int ItemHeight = 12;
			public static Color TextColor = Color.Black;
			public static Color DifColor = Color.DarkRed;
			public static Color LineColor = Color.DarkGray;
		}

		//Compute size of each item
		private Size size;
		/// <summary>
		/// Must contain the columns Draw reads by name, or indexing throws while painting.
		/// </summary>
		private DataRow m_row;
		private Bitmap m_bmp;
		private Font m_font;
		private Font m_fontbold;
		private SolidBrush m_brush;
		private SolidBrush m_brushDif;
		private Pen m_penLine;
		private Bitmap m_marker;

		public ConflictControl(DataRow data)
		{
			BackColor = Color.Black;
			m_row = data;
			CreateGdiObjects();
		}

		/// <summary>
		/// The bitmap is opaque and drawn at the origin, so it covers the control with its own
		/// background.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			CreateMemoryBitmap();
			e.Graphics.DrawImage(m_bmp, 0, 0);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		private void CreateGdiObjects()
		{
			m_font = new Font(Const.FontName, Const.FontSize, FontStyle.Regular);
			m_fontbold = new Font(Const.FontName, Const.FontSize, FontStyle.Bold);
			m_brush = new SolidBrush(Const.TextColor);
			m_brushDif = new SolidBrush(Const.DifColor);
			m_penLine = new Pen(Const.LineColor);

			m_marker = MakeBitmap(Color.Blue, 12, 12);
		}

		/// <summary>
		/// Fills a width by height square with the color and outlines an ellipse inset 3 pixels on
		/// every side; for 12 by 12 that ellipse is 6 by 6 at (3,3).
		/// </summary>
		private Bitmap MakeBitmap(Color color, int width, int height)
		{
			Bitmap bmp = new Bitmap(width, height);
			Graphics gBmp = Graphics.FromImage(bmp);
			SolidBrush brush = new SolidBrush(color);
			Pen pen = new Pen(Color.DarkGray);
			gBmp.FillRectangle(brush, 0, 0, bmp.Width, bmp.Height);
			gBmp.DrawEllipse(pen, 3, 3, width - 6, height - 6);
			brush.Dispose();
			pen.Dispose();
			gBmp.Dispose();
			return bmp;
		}

		private void CreateMemoryBitmap()
		{
			//If memory bitmap has not yet been created or window has been resized
			if(m_bmp == null || m_bmp.Width != Width || m_bmp.Height != Height)
			{
				//Create memory bitmap and graphics
				if(m_bmp != null)
					m_bmp.Dispose();
				// The whole layout is drawn once into the new bitmap, so later paints only copy
				// it.
				m_bmp = new Bitmap(Width, Height);
				Graphics g = Graphics.FromImage(m_bmp);

				Draw(g);
				g.Dispose();
			}
		}

		private void Draw(Graphics g)
		{
			// Needs a parent control when painting, since its background color fills the bitmap.
			g.Clear(Parent.BackColor);

			//Calculate size of the item height
			size = g.MeasureString("AAAAAAA", m_font).ToSize();
			// Stored in the size field because DrawItem uses it to offset a wrapped second line.
			int eachItemHeight = size.Height;
			int valuePosition = size.Width + Const.BufferSpace;
			int start = 0;

			g.DrawString("Customer Info", m_fontbold, m_brush, 0, start);
			start += eachItemHeight + Const.BufferSpace;

			// Adds the extra height a wrapped value took, then a normal row step, so the next
			// field starts below it.
			start += DrawItem(g, "Name:", m_row["CustomerName"].ToString(), start, valuePosition);
			start += eachItemHeight + Const.BufferSpace;

			DrawItem(g, "Address:", m_row["Address"].ToString(), start, valuePosition);
			start += eachItemHeight + Const.BufferSpace;

			//Does not exist in POS
			start += eachItemHeight + Const.BufferSpace;

			start += DrawItem(g, "City:", m_row["City"].ToString(), start, valuePosition);
			start += eachItemHeight + Const.BufferSpace;

			start += DrawItem(g, "Zip:", m_row["PostalCode"].ToString(), start, valuePosition);
			start += eachItemHeight + Const.BufferSpace;

			start += DrawItem(g, "Country:", m_row["Country"].ToString(), start, valuePosition);
			start += eachItemHeight + Const.BufferSpace;

			start += DrawItem(g, "Phone:", m_row["Phone"].ToString(), start, valuePosition);
			start += eachItemHeight + Const.BufferSpace;

			start += DrawItem(g, "E-mail:", m_row["EMail"].ToString(), start, valuePosition);
			start += eachItemHeight + Const.BufferSpace;

			// Closes the list with a final separator below the last row.
			g.DrawLine(m_penLine, 0, start, Width, start);
		}
		
		/// <summary>
		/// Returns the height of a second line drawn for a value over 25 characters, 0 otherwise,
		/// so the caller can move the next item below it.
		/// </summary>
		private int DrawItem(Graphics g, string label, string val, int y, int valuePos)
		{
			//Item line separator
			g.DrawLine(m_penLine, 0, y, Width, y);
			// Moves the text 3 pixels below the separator; y is local, so the caller's position is
			// unchanged.
			y += 3;

			//Item Label
			g.DrawString(label, m_font, m_brush, 0, y);

			//Item Value
			string part = val;
			// Example: a 60-character value draws characters 0–24 on the first line; the
			// 35-character rest is over 25, so the second line shows 20 characters plus "...".
			if(val.Length > 25)
			{
				part = val.Substring(0, 25);
				g.DrawString(part, m_font, m_brush, valuePos, y);
				y += (size.Height + Const.BufferSpace);
				part = val.Substring(25);
				if(part.Length > 25)
				{
					part = part.Substring(0, 20) + "...";
				}
				g.DrawString(part, m_font, m_brush, valuePos, y);
				return size.Height + Const.BufferSpace;
			}
			else
			{
				g.DrawString(val, m_font, m_brush, valuePos, y);
				return 0;
			}
		}
	}
}
