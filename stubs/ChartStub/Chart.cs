// Stand-in for the .NET Framework chart (System.Windows.Forms.DataVisualization) that Mono lacks:
// Mono's own Chart throws NotImplementedException in BeginInit. It holds only the members that
// Form5_ProjectCost uses and paints each series as a plain line.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Line
    }

    public class ChartNamedElement
    {
        public string Name { get; set; }
    }

    public class ChartNamedElementCollection<T> : List<T> where T : ChartNamedElement
    {
        /// <summary>
        /// A name that is not in the collection gives null in this stub, unlike the library, which
        /// throws an ArgumentException.
        /// </summary>
        public T this[string name]
        {
            get { return Find(x => x.Name == name); }
        }
    }

    public class Axis
    {
        /// <summary>
        /// Minimum and Maximum start at 0 here, not at NaN, which the library reads as automatic
        /// scaling, so OnPaint draws no series line until both axes are given a range.
        /// </summary>
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public string Title { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend : ChartNamedElement
    {
    }

    public class DataPointCollection : List<double>
    {
        public void AddY(double yValue)
        {
            Add(yValue);
        }
    }

    public class Series : ChartNamedElement
    {
        /// <summary>
        /// This defaults to Line here, while the library's default chart type is Column.
        /// </summary>
        public SeriesChartType ChartType { get; set; }
        public int BorderWidth { get; set; } = 1;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        private readonly Chart chart;

        public SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        public Series Add(string name)
        {
            Series series = new Series { Name = name };
            Add(series);
            chart.Invalidate();
            return series;
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Line_Colors = { Color.RoyalBlue, Color.OrangeRed, Color.SeaGreen, Color.Goldenrod };

        public Chart()
        {
            Series = new SeriesCollection(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; } = new ChartNamedElementCollection<ChartArea>();
        public ChartNamedElementCollection<Legend> Legends { get; } = new ChartNamedElementCollection<Legend>();
        public SeriesCollection Series { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Only the first chart area is painted, and the Legends collection is never read, unlike
        /// the library.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0)
            {
                return;
            }
            Axis AxisX = ChartAreas[0].AxisX;
            Axis AxisY = ChartAreas[0].AxisY;
            Rectangle plot = new Rectangle(60, 25, Width - 300, Height - 65);
            Graphics g = e.Graphics;
            g.DrawRectangle(Pens.Black, plot);
            g.DrawString(AxisX.Title, Font, Brushes.Black, plot.Left + plot.Width / 2 - 40, plot.Bottom + 20);
            g.DrawString(AxisY.Title, Font, Brushes.Black, 2, 2);
            g.DrawString(Convert.ToString(AxisY.Maximum), Font, Brushes.Black, 2, plot.Top);
            g.DrawString(Convert.ToString(AxisY.Minimum), Font, Brushes.Black, 2, plot.Bottom - 12);
            g.DrawString(Convert.ToString(AxisX.Maximum), Font, Brushes.Black, plot.Right - 10, plot.Bottom + 2);
            g.DrawString(Convert.ToString(AxisX.Minimum), Font, Brushes.Black, plot.Left, plot.Bottom + 2);
            if (AxisX.Maximum <= AxisX.Minimum || AxisY.Maximum <= AxisY.Minimum)
            {
                return;
            }
            for (int s = 0; s < Series.Count; s++)
            {
                Series series = Series[s];
                using (Pen pen = new Pen(Line_Colors[s % Line_Colors.Length], series.BorderWidth))
                {
                    // the points of a series added with AddY stand at x = 1, 2, 3, ...
                    PointF[] points = new PointF[series.Points.Count];
                    for (int i = 0; i < points.Length; i++)
                    {
                        float x = (float)(plot.Left + (i + 1 - AxisX.Minimum) / (AxisX.Maximum - AxisX.Minimum) * plot.Width);
                        float y = (float)(plot.Bottom - (series.Points[i] - AxisY.Minimum) / (AxisY.Maximum - AxisY.Minimum) * plot.Height);
                        points[i] = new PointF(x, y);
                    }
                    if (points.Length > 1)
                    {
                        g.SetClip(plot);
                        g.DrawLines(pen, points);
                        g.ResetClip();
                    }
                    g.DrawLine(pen, plot.Right + 10, plot.Top + 10 + 20 * s, plot.Right + 30, plot.Top + 10 + 20 * s);
                }
                g.DrawString(series.Name, Font, Brushes.Black, plot.Right + 35, plot.Top + 3 + 20 * s);
            }
        }
    }
}
