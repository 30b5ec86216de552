/*
 * Renders a heading compass dial with GDI+, either into a new bitmap or onto a caller's Graphics;
 * the bitmap overload only wraps the Graphics one. The dial turns so the current heading sits
 * under a fixed needle at the top, while a crosshair target moves off center by pitch and tilt.
 * All geometry is scaled from one unit, a 200th of the radius, so the picture keeps its
 * proportions at any size.
 */
using System;
using System.Drawing;

namespace PrideLix.GPSControl
{
    public class Compass
    {
        /// <summary>
        /// Count of whole-degree slots in the trig tables, and the length used to wrap marker
        /// indices past 0 or 359.
        /// </summary>
        const int DEGREE_MARKER_DIVISIONS = 360;
        public static Bitmap DrawCompass(Size s,double degree,double pitch=0.0,double maxpitch=80.0,double tilt=0.0,double maxtilt=80.0)
        {
            // A width times height product of zero or less means nothing to draw, so null is
            // returned and no bitmap is made.
            if (s.Width * s.Height <= 0) return null;
            Bitmap result = new Bitmap(s.Width, s.Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                DrawCompass(g, s, degree,pitch,maxpitch,tilt,maxtilt);
            }
            return result;
        }

        public static void DrawCompass(Graphics g, Size s, double degree,double pitch=0.0,double maxpitch=80.0,double tilt=0.0,double maxtilt=80.0)
        {
            if (s.Width * s.Height <= 0) return;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // The radius is half the smaller side; for 400 by 300 it is 150.
            double width = s.Width > s.Height ? s.Height / 2.0 : s.Width / 2.0;
            // One layout unit is a 200th of the radius, 0.75 in that example, and every offset
            // below is in these units.
            double inc = width / 200;
            double pitchspace = pitch / maxpitch;
            double tiltspace = tilt / maxtilt;
            // t and u reduce to the radius minus 60 and 90 units, the outer and inner tick ends:
            // 105 and 82.5 pixels in the example.
            double t = (width - inc * 60) / width * width;
            double u = (width - inc * 90) / width * width;
            // Numbers sit at 177 units, marker tips at 160 and letters at 80; y, 60.5 units, is
            // the target's full pitch or tilt offset.
            double v = t + 37 * inc;
            double w = u - 30 * inc;
            double x = t + 20 * inc;
            double y = u * 0.55;


            // Pen widths truncate to whole pixels with a floor of 4 for the thick pen and 1 for
            // most others; the tilt outline pen has alpha 0, so only the faint fill shows the
            // target.
            using (SolidBrush wb = new SolidBrush(Color.FromArgb(255, 244, 255)))
            using (SolidBrush rb = new SolidBrush(Color.FromArgb(240, 255, 0, 0)))
            using (SolidBrush ob = new SolidBrush(Color.FromArgb(240, 255, 150, 0)))
            using (SolidBrush lb = new SolidBrush(Color.FromArgb(100, 0, 250, 255)))
            using (SolidBrush tb = new SolidBrush(Color.FromArgb(20, 255, 255, 255)))
            using (Font degreeFont = new Font("Arial", (float)(16 * inc)))
            using (Font headingFont = new Font("Arial", (float)(14 * inc)))
            using (Pen thickPen = new Pen(Color.FromArgb(100, 0, 250, 255), (int)inc < 4 ? 4 : (int)inc))
            using (Pen orangePen = new Pen(Color.FromArgb(255, 150, 0), (int)inc < 1 ? 1 : (int)inc))
            using (Pen redPen = new Pen(Color.FromArgb(255, 0, 0), (int)inc < 1 ? 1 : (int)inc))
            using (Pen whiteBrush = new Pen(Color.FromArgb(255, 255, 255), (int)(inc * 4)))
            using (Pen thinPen = new Pen(Color.FromArgb(255, 255, 255), (int)inc < 1 ? 1 : (int)inc))
            using (Pen tiltPen = new Pen(Color.FromArgb(0, 255, 255, 255), (int)inc < 1 ? 1 : (int)inc))
            {
                double wd = (double)(s.Width);
                double ht = (double)(s.Height);
                int origx = s.Width / 2;
                int origy = s.Height / 2;
                // The needle never turns: it points up from 45 to 90 units above center, red on
                // the left and white on the right.
                Point t0 = new Point(origx, origy - (int)(inc * 45));
                Point t1 = new Point(origx - (int)(inc * 7), origy - (int)(inc * 45));
                Point t2 = new Point(origx, origy - (int)(inc * 90));
                Point t4 = new Point(origx + (int)(inc * 7), origy - (int)(inc * 45));
                Point[] pts = { t0, t1, t2 };
                Point[] pts2 = { t0, t4, t2 };
                g.DrawPolygon(redPen, pts);
                g.FillPolygon(rb, pts);
                g.DrawPolygon(redPen, pts2);
                g.FillPolygon(wb, pts2);
                double[] qx = new double[DEGREE_MARKER_DIVISIONS];
                double[] qy = new double[DEGREE_MARKER_DIVISIONS];
                g.DrawLine(thinPen, new Point((int)(origx - (y - inc * 50)), origy), new Point((int)(origx + (y - inc * 50)), origy));
                g.DrawLine(thinPen, new Point(origx, (int)(origy - (y - inc * 50))), new Point(origx, (int)(origy + (y - inc * 50))));
                // Pitch and tilt are fractions of their maxima, not clamped; positive tilt moves
                // the target right and positive pitch moves it up, as screen y grows downward.
                Point tp = new Point((int)(origx + y * tiltspace), (int)(origy - y * pitchspace));
                int tinc = (int)(inc * 8);
                int tradius = (int)(inc * 25);
                Rectangle targetfield = new Rectangle(tp.X - tradius, tp.Y - tradius, tradius * 2, tradius * 2);
                g.DrawEllipse(tiltPen, targetfield);
                g.FillEllipse(tb, targetfield);
                g.DrawLine(orangePen, tp.X - tinc, tp.Y, tp.X + tinc, tp.Y);
                g.DrawLine(orangePen, tp.X, tp.Y - tinc, tp.X, tp.Y + tinc);
                for (int i = 0; i < DEGREE_MARKER_DIVISIONS; i++)//precalc otherwise CPU is dominated by sin & cosines
                {
                    // At 270 degrees cos is 0 and sin is -1, straight up on screen, so heading 90
                    // puts slot 90 on top and north at 180, to the left.
                    double r = ((double)(i + 270 - degree)) / 180.0 * Math.PI;
                    qx[i] = Math.Cos(r);
                    qy[i] = Math.Sin(r);
                }
                for (int i = 0; i < DEGREE_MARKER_DIVISIONS; i++)
                {
                    Point pt1 = new Point((int)(t * qx[i]) + origx, (int)(t * qy[i]) + origy);
                    Point pt2 = new Point((int)(u * qx[i]) + origx, (int)(u * qy[i]) + origy);
                    // Every 30 degrees gets a thick tick, a number and an arrow; other even
                    // degrees get thin ticks, odd ones none.
                    if (i % 30 == 0)
                    {
                        g.DrawLine(thickPen, pt1, pt2);
                        Point pt = new Point((int)(v * qx[i]) + origx, (int)(v * qy[i]) + origy);
                        SizeF size = g.MeasureString(((int)i).ToString(), headingFont);
                        pt.X -= (int)(size.Width / 2);
                        pt.Y -= (int)(size.Height / 2);
                        g.DrawString(((int)i).ToString(), headingFont, wb, pt);
                        Point pt3 = new Point((int)(x * qx[i]) + origx, (int)(x * qy[i]) + origy);
                        // The arrow base spans ofs slots each side, 2 at unit 0.75, so at slot 0
                        // it uses slots 358 and 2.
                        int ofs = (int)(inc * 3);
                        int index1 = i + ofs >= 360 ? i + ofs - DEGREE_MARKER_DIVISIONS : i + ofs;
                        int index2 = i - ofs < 0 ? i - ofs + DEGREE_MARKER_DIVISIONS : i - ofs;
                        Point pt5 = new Point((int)((x - 15 * inc) * qx[index2]) + origx, (int)((x - 15 * inc) * qy[index2]) + origy);
                        Point pt6 = new Point((int)((x - 15 * inc) * qx[index1]) + origx, (int)((x - 15 * inc) * qy[index1]) + origy);
                        Pen mainPen = thickPen;
                        Brush mainBrush = lb;
                        if (i == 0) { mainPen = redPen; mainBrush = rb; }
                        Point[] pts3 = { pt3, pt5, pt6 };
                        g.DrawPolygon(mainPen, pts3);
                        g.FillPolygon(mainBrush, pts3);
                    }
                    else if (i % 2 == 0)
                    {
                        g.DrawLine(thinPen, pt1, pt2);

                    }
                    // Multiples of 90 add a letter inside the ticks, red only for N.
                    if (i % 90 == 0)
                    {
                        string letter;
                        switch (i)
                        {
                            case 0: letter = "N"; break;
                            case 90: letter = "E"; break;
                            case 180: letter = "S"; break;
                            default: letter = "W"; break;
                        }
                        Point pt = new Point((int)(w * qx[i]) + origx, (int)(w * qy[i]) + origy);
                        SizeF size = g.MeasureString(letter, headingFont);
                        pt.X -= (int)(size.Width / 2);
                        pt.Y -= (int)(size.Height / 2);
                        g.DrawString(letter, headingFont, i == 0 ? rb : lb, pt);
                    }
                }

                // The heading is drawn 40 units above center, just below the needle base; 123.456
                // shows as 123.46°.
                string str = Math.Round(degree, 2).ToString("0.00") + "°";
                SizeF textSize = g.MeasureString(str, headingFont);
                g.DrawString(str, degreeFont, ob, new Point(origx - (int)(textSize.Width / 2), origy - (int)(inc * 40)));
            }
        }
    }
}
