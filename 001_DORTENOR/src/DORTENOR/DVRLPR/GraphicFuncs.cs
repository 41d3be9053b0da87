using System;
using System.Drawing;

namespace DORTENOR.DVRLPR
{
	/// <summary>Geometry between frame coordinates and the screen area that shows the frame.</summary>
	public static class GraphicFuncs
	{
		/// <summary>Screen = frame * K + D, per axis. A new Ratio has no scale and is not valid.</summary>
		public class Ratio
		{
			public double Kx, Ky;
			public int Dx, Dy;

			public bool IsValid { get { return Kx > 0 && Ky > 0; } }
		}

		/// <summary>The largest rectangle of the image's aspect that fits in the container, centred.</summary>
		public static Rectangle GetImageRectange(Size image, Size container)
		{
			if (image.Width <= 0 || image.Height <= 0)
				return new Rectangle(Point.Empty, container);
			double k = Math.Min((double)container.Width / image.Width, (double)container.Height / image.Height);
			int w = (int)Math.Round(image.Width * k), h = (int)Math.Round(image.Height * k);
			return new Rectangle((container.Width - w) / 2, (container.Height - h) / 2, w, h);
		}

		public static Point ConvertCoordinates(Point p, Ratio r)
		{
			return new Point((int)Math.Round(p.X * r.Kx) + r.Dx, (int)Math.Round(p.Y * r.Ky) + r.Dy);
		}

		public static Point[] ConvertCoordinates(Point[] points, Ratio r)
		{
			return Array.ConvertAll(points, p => ConvertCoordinates(p, r));
		}

		public static Point ConvertCoordinatesBack(Point p, Ratio r)
		{
			return new Point((int)Math.Round((p.X - r.Dx) / r.Kx), (int)Math.Round((p.Y - r.Dy) / r.Ky));
		}

		public static int ConvertWidthBack(int width, Ratio r)
		{
			return (int)Math.Round(width / r.Kx);
		}

		/// <summary>Turns a point about the centre by the angle in degrees.</summary>
		public static Point Rotate(Point p, Point center, double angle)
		{
			double a = angle * Math.PI / 180.0, cos = Math.Cos(a), sin = Math.Sin(a);
			double dx = p.X - center.X, dy = p.Y - center.Y;
			return new Point((int)Math.Round(center.X + dx * cos - dy * sin), (int)Math.Round(center.Y + dx * sin + dy * cos));
		}

		public static Point[] Rotate(Point[] points, Point center, double angle)
		{
			return Array.ConvertAll(points, p => Rotate(p, center, angle));
		}

		public static int RadiansToDegrees(double radians)
		{
			return (int)Math.Round(radians * 180.0 / Math.PI);
		}

		public static double GetDistance(Point a, Point b)
		{
			double dx = a.X - b.X, dy = a.Y - b.Y;
			return Math.Sqrt(dx * dx + dy * dy);
		}

		/// <summary>A height in a frame of size from, scaled to a frame of size to.</summary>
		public static int ResizeHeight(int height, Size from, Size to)
		{
			return from.Height == 0 ? height : (int)Math.Round((double)height * to.Height / from.Height);
		}

		public static Rectangle ResizeRectange(Rectangle r, Size from, Size to)
		{
			if (from.Width == 0 || from.Height == 0) return r;
			double kx = (double)to.Width / from.Width, ky = (double)to.Height / from.Height;
			return Rectangle.FromLTRB((int)Math.Round(r.Left * kx), (int)Math.Round(r.Top * ky), (int)Math.Round(r.Right * kx), (int)Math.Round(r.Bottom * ky));
		}

		/// <summary>The part of the rectangle that lies inside a frame of the given size.</summary>
		public static Rectangle FitRectange(Rectangle r, Size size)
		{
			return Rectangle.Intersect(r, new Rectangle(Point.Empty, size));
		}
	}
}
