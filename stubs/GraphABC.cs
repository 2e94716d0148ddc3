// Stand-in for the GraphABC unit of the Pascal runtime, written from what the game calls: one
// Windows Forms window on a thread of its own, showing a picture that the drawing calls draw on,
// with the objects of ABCObjects laid over it.
using System;


namespace GraphABC
{
	public enum FontStyleType
	{
		fsNormal = 0,
		fsBold = 1,
		fsBoldItalic = 3
	}
	
	public class GraphABCBrush
	{
		
		/// <summary>
		/// null: figures are not filled.
		/// </summary>
		public System.Drawing.Brush NETBrush;
	}
	
	public class GraphABCFont
	{
		
		public string Name = "Arial";
		
		internal float Size = 10;
		
		internal System.Drawing.Color Color = System.Drawing.Color.Black;
		
		internal FontStyleType Style;
	}
	
	public class GraphABC
	{
		
		internal static readonly object sync = new object();
		
		internal static System.Windows.Forms.Form window;
		
		/// <summary>
		/// What the drawing calls draw on; frame is that picture with the objects over it, as
		/// the window shows it.
		/// </summary>
		internal static System.Drawing.Bitmap picture = new System.Drawing.Bitmap(640, 480);
		
		internal static System.Drawing.Bitmap frame;
		
		/// <summary>
		/// Draws what lies over the picture; set by the ABCObjects unit.
		/// </summary>
		internal static System.Action<System.Drawing.Graphics> DrawOver;
		
		internal static GraphABCBrush brush = new GraphABCBrush();
		
		internal static System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
		
		internal static GraphABCFont font = new GraphABCFont();
		
		/// <summary>
		/// x, y and the button, 1 for the left one.
		/// </summary>
		public static System.Action<int, int, int> OnMouseDown;
		
		public static System.Action<int, int, int> OnMouseUp;
		
		/// <summary>
		/// Composes the frame and puts it on the screen at once, from any thread, without waiting
		/// for a paint message.
		/// </summary>
		internal static void Redraw()
		{
			lock (sync)
			{
				System.Drawing.Bitmap next = new System.Drawing.Bitmap(picture);
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(next))
					DrawOver(g);
				using (System.Drawing.Graphics g = window.CreateGraphics())
					g.DrawImageUnscaled(next, 0, 0);
				// A round trip to the display sends what was drawn out now, even when the window's
				// thread sleeps right after.
				window.PointToScreen(System.Drawing.Point.Empty);
				if ((frame != null))
					frame.Dispose();
				frame = next;
			}
		}
		
		internal static void Draw(System.Action<System.Drawing.Graphics> action)
		{
			lock (sync)
			{
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(picture))
					action(g);
				Redraw();
			}
		}
		
		/// <summary>
		/// Opens the window and returns once it is shown; closing it ends the program.
		/// </summary>
		internal static void Open()
		{
			System.Threading.ManualResetEvent shown = new System.Threading.ManualResetEvent(false);
			System.Threading.Thread thread = new System.Threading.Thread(() =>
			{
				window = new System.Windows.Forms.Form();
				window.BackColor = System.Drawing.Color.White;
				window.ClientSize = picture.Size;
				window.Shown += (s, e) => shown.Set();
				window.Paint += (s, e) =>
				{
					lock (sync)
						if ((frame != null))
							e.Graphics.DrawImageUnscaled(frame, 0, 0);
				};
				window.MouseDown += (s, e) =>
				{
					if ((OnMouseDown != null))
						OnMouseDown(e.X, e.Y, ((e.Button == System.Windows.Forms.MouseButtons.Left) ? 1 : 2));
				};
				window.MouseUp += (s, e) =>
				{
					if ((OnMouseUp != null))
						OnMouseUp(e.X, e.Y, ((e.Button == System.Windows.Forms.MouseButtons.Left) ? 1 : 2));
				};
				System.Windows.Forms.Application.Run(window);
				System.Environment.Exit(0);
			});
			thread.SetApartmentState(System.Threading.ApartmentState.STA);
			thread.Start();
			shown.WaitOne();
		}
		
		public static void SetWindowSize(int w, int h)
		{
			window.Invoke((System.Action)(() => window.ClientSize = new System.Drawing.Size(w, h)));
			lock (sync)
			{
				System.Drawing.Bitmap old = picture;
				picture = new System.Drawing.Bitmap(w, h);
				Draw(g =>
				{
					g.Clear(System.Drawing.Color.White);
					g.DrawImageUnscaled(old, 0, 0);
				});
			}
		}
		
		public static void SetWindowTitle(string s)
		{
			window.Invoke((System.Action)(() => window.Text = s));
		}
		
		public static void ClearWindow()
		{
			Draw(g => g.Clear(System.Drawing.Color.White));
		}
		
		public static void SetBrushColor(System.Drawing.Color c)
		{
			brush.NETBrush = new System.Drawing.SolidBrush(c);
		}
		
		public static GraphABCBrush Brush()
		{
			return brush;
		}
		
		public static void SetPenColor(System.Drawing.Color c)
		{
			pen.Color = c;
		}
		
		public static void SetPenWidth(int w)
		{
			pen.Width = w;
		}
		
		/// <summary>
		/// Filled with the brush, outlined with the pen.
		/// </summary>
		public static void Rectangle(int x1, int y1, int x2, int y2)
		{
			Draw(g =>
			{
				if ((brush.NETBrush != null))
					g.FillRectangle(brush.NETBrush, x1, y1, (x2 - x1), (y2 - y1));
				g.DrawRectangle(pen, x1, y1, (x2 - x1 - 1), (y2 - y1 - 1));
			});
		}
		
		public static void Line(int x1, int y1, int x2, int y2)
		{
			Draw(g => g.DrawLine(pen, x1, y1, x2, y2));
		}
		
		public static void SetFontSize(int size)
		{
			font.Size = size;
		}
		
		public static void SetFontColor(System.Drawing.Color c)
		{
			font.Color = c;
		}
		
		public static void SetFontStyle(FontStyleType style)
		{
			font.Style = style;
		}
		
		public static GraphABCFont Font()
		{
			return font;
		}
		
		/// <summary>
		/// (x, y) is the top-left of the text.
		/// </summary>
		public static void TextOut(int x, int y, string s)
		{
			Draw(g =>
			{
				using (System.Drawing.Font f = new System.Drawing.Font(font.Name, font.Size, ((System.Drawing.FontStyle)(font.Style))))
				using (System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(font.Color))
					g.DrawString(s, f, b, x, y);
			});
		}
		
		/// <summary>
		/// Paints c over the area of the colour at (x, y) that holds that point.
		/// </summary>
		public static void FloodFill(int x, int y, System.Drawing.Color c)
		{
			lock (sync)
			{
				int old = picture.GetPixel(x, y).ToArgb();
				System.Collections.Generic.Stack<System.Drawing.Point> points = new System.Collections.Generic.Stack<System.Drawing.Point>();
				points.Push(new System.Drawing.Point(x, y));
				while (((points.Count > 0) && (old != c.ToArgb())))
				{
					System.Drawing.Point p = points.Pop();
					if (((p.X < 0) || (p.Y < 0) || (p.X >= picture.Width) || (p.Y >= picture.Height) || (picture.GetPixel(p.X, p.Y).ToArgb() != old)))
						continue;
					picture.SetPixel(p.X, p.Y, c);
					points.Push(new System.Drawing.Point((p.X + 1), p.Y));
					points.Push(new System.Drawing.Point((p.X - 1), p.Y));
					points.Push(new System.Drawing.Point(p.X, (p.Y + 1)));
					points.Push(new System.Drawing.Point(p.X, (p.Y - 1)));
				}
				Redraw();
			}
		}
	}
}

namespace GraphABC_implementation______
{
	public class GraphABC_implementation______
	{
		
		public static void __init__()
		{
			GraphABC.GraphABC.Open();
		}
		
		/// <summary>
		/// Keeps the window, with its last picture, until the user closes it; that ends the
		/// program.
		/// </summary>
		public static void __finalize__()
		{
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
		}
	}
}
