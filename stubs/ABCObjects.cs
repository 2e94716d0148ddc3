// Stand-in for the ABCObjects unit of the Pascal runtime, written from what the game calls:
// rectangles, rounded rectangles and pictures shown over the GraphABC picture in the order made.
// Every change puts the window's picture on the screen again at once.
using System;


namespace ABCObjects
{
	public class ObjectABC
	{
		
		internal static System.Collections.Generic.List<ObjectABC> objects = new System.Collections.Generic.List<ObjectABC>();
		
		internal int left;
		
		internal int top;
		
		internal int width;
		
		internal int height;
		
		internal int borderWidth = 1;
		
		internal GraphABC.FontStyleType fontStyle;
		
		internal string fontName = "Arial";
		
		internal string text = "";
		
		internal void Show(int x, int y, int w, int h)
		{
			left = x;
			top = y;
			width = w;
			height = h;
			lock (objects)
				objects.Add(this);
			GraphABC.GraphABC.Redraw();
		}
		
		internal static void DrawAll(System.Drawing.Graphics g)
		{
			lock (objects)
				foreach (ObjectABC o in objects)
					o.Draw(g);
		}
		
		/// <summary>
		/// The text is centred, in the largest size up to half the height that fits the width.
		/// </summary>
		internal virtual void Draw(System.Drawing.Graphics g)
		{
			if ((text == ""))
				return;
			float size = (height / 2f);
			System.Drawing.FontStyle style = ((System.Drawing.FontStyle)(fontStyle));
			using (System.Drawing.Font f = new System.Drawing.Font(fontName, size, style, System.Drawing.GraphicsUnit.Pixel))
				size = Math.Min(size, ((size * 0.9f * (width - (2 * borderWidth))) / g.MeasureString(text, f).Width));
			using (System.Drawing.Font f = new System.Drawing.Font(fontName, size, style, System.Drawing.GraphicsUnit.Pixel))
			using (System.Drawing.StringFormat sf = new System.Drawing.StringFormat())
			{
				sf.Alignment = System.Drawing.StringAlignment.Center;
				sf.LineAlignment = System.Drawing.StringAlignment.Center;
				g.DrawString(text, f, System.Drawing.Brushes.Black, new System.Drawing.RectangleF(left, top, width, height), sf);
			}
		}
		
		public int BorderWidth
		{
			get { return borderWidth; }
			set { borderWidth = value; GraphABC.GraphABC.Redraw(); }
		}
		
		public GraphABC.FontStyleType FontStyle
		{
			get { return fontStyle; }
			set { fontStyle = value; GraphABC.GraphABC.Redraw(); }
		}
		
		public string FontName
		{
			get { return fontName; }
			set { fontName = value; GraphABC.GraphABC.Redraw(); }
		}
		
		public string Text
		{
			get { return text; }
			set { text = value; GraphABC.GraphABC.Redraw(); }
		}
		
		public int Width
		{
			get { return width; }
			set { width = value; GraphABC.GraphABC.Redraw(); }
		}
		
		public int Height
		{
			get { return height; }
			set { height = value; GraphABC.GraphABC.Redraw(); }
		}
		
		public bool PtInside(int x, int y)
		{
			return ((x >= left) && (x < (left + width)) && (y >= top) && (y < (top + height)));
		}
		
		/// <summary>
		/// Takes the object off the screen, showing what was under it.
		/// </summary>
		public void Destroy()
		{
			lock (objects)
				objects.Remove(this);
			GraphABC.GraphABC.Redraw();
		}
	}
	
	public class RectangleABC : ObjectABC
	{
		
		internal int radius;
		
		internal System.Drawing.Color color;
		
		public RectangleABC(int x, int y, int w, int h, System.Drawing.Color c) : this(x, y, w, h, 0, c)
		{
		}
		
		internal RectangleABC(int x, int y, int w, int h, int r, System.Drawing.Color c)
		{
			radius = r;
			color = c;
			Show(x, y, w, h);
		}
		
		/// <summary>
		/// Filled with its colour, with a black border BorderWidth wide.
		/// </summary>
		internal override void Draw(System.Drawing.Graphics g)
		{
			int d = (2 * radius);
			using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
			using (System.Drawing.SolidBrush b = new System.Drawing.SolidBrush(color))
			using (System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Black, borderWidth))
			{
				if ((radius == 0))
					path.AddRectangle(new System.Drawing.Rectangle(left, top, width, height));
				else
				{
					path.AddArc(left, top, d, d, 180, 90);
					path.AddArc((left + width - d), top, d, d, 270, 90);
					path.AddArc((left + width - d), (top + height - d), d, d, 0, 90);
					path.AddArc(left, (top + height - d), d, d, 90, 90);
					path.CloseFigure();
				}
				g.FillPath(b, path);
				g.DrawPath(p, path);
			}
			base.Draw(g);
		}
	}
	
	public class RoundRectABC : RectangleABC
	{
		
		public RoundRectABC(int x, int y, int w, int h, int r, System.Drawing.Color c) : base(x, y, w, h, r, c)
		{
		}
	}
	
	public class PictureABC : ObjectABC
	{
		
		internal System.Drawing.Image image;
		
		/// <summary>
		/// The picture is scaled to Width and Height.
		/// </summary>
		public PictureABC(int x, int y, string file)
		{
			image = System.Drawing.Image.FromFile(file);
			Show(x, y, image.Width, image.Height);
		}
		
		internal override void Draw(System.Drawing.Graphics g)
		{
			g.DrawImage(image, left, top, width, height);
			base.Draw(g);
		}
	}
}

namespace ABCObjects_implementation______
{
	public class ABCObjects_implementation______
	{
		
		public static void __init__()
		{
			GraphABC.GraphABC.DrawOver = ABCObjects.ObjectABC.DrawAll;
		}
	}
}
