/*
 * A Button that draws its own caption: the base control paints everything except the text, and the
 * text is then drawn at a fixed point or at a position worked out from TextAlign, the measured
 * string size and Padding. OnPaint and OnTextChanged share the stopRepaint flag, so blanking the
 * caption while painting raises no TextChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace _1337WallpaperChanger
{
    [ToolboxBitmap(typeof(Button))]
    public class BetterTextPositionButton1 : Button
    {
        Point absoluteTextPosition = new Point(0, 0);

        /// <summary>
        /// True only while OnPaint has swapped Text out; OnTextChanged reads it.
        /// </summary>
        private bool stopRepaint;
        public Point AbsoluteTextPosition
        {
            get { return absoluteTextPosition; }
            // Invalidating makes the caption move on the next paint.
            set { absoluteTextPosition = value; Invalidate(); }
        }

        private bool useAbsoluteTextPosition;
        public bool UseAbsoluteTextPosition
        {
            get { return useAbsoluteTextPosition; }
            set { useAbsoluteTextPosition = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Text is emptied around base.OnPaint so the base button draws its background and
            // border but no caption, and with stopRepaint set neither assignment raises
            // TextChanged.
            stopRepaint = true;
            string t = Text;
            Text = "";
            base.OnPaint(pevent);
            Text = t;
            stopRepaint = false;

            PointF pt = PointF.Empty;

            if (UseAbsoluteTextPosition)
            {
                pt = new PointF(AbsoluteTextPosition.X, AbsoluteTextPosition.Y);
            }
            else
            {
                // Width / 2 and Height / 2 are integer divisions. For example, a 100x30 button
                // with a 40x14 string at MiddleCenter gives (50 - 20, 15 - 7) = (30, 8). Centered
                // axes ignore Padding; edge alignments subtract the matching side.
                SizeF sz = pevent.Graphics.MeasureString(Text, Font);

                switch (TextAlign)
                {
                    case ContentAlignment.BottomCenter:
                        pt = new PointF(Width / 2 - sz.Width / 2, Height - sz.Height - Padding.Bottom);
                        break;

                    case ContentAlignment.BottomLeft:
                        pt = new PointF(Padding.Left, Height - sz.Height - Padding.Bottom);
                        break;

                    case ContentAlignment.BottomRight:
                        pt = new PointF(Width - sz.Width - Padding.Right, Height - sz.Height - Padding.Bottom);
                        break;

                    case ContentAlignment.MiddleCenter:
                        pt = new PointF(Width / 2 - sz.Width / 2, Height / 2 - sz.Height / 2);
                        break;

                    case ContentAlignment.MiddleLeft:
                        pt = new PointF(Padding.Left, Height / 2 - sz.Height / 2);
                        break;

                    case ContentAlignment.MiddleRight:
                        pt = new PointF(Width - sz.Width - Padding.Right, Height / 2 - sz.Height / 2);
                        break;

                    case ContentAlignment.TopCenter:
                        pt = new PointF(Width / 2 - sz.Width / 2, Padding.Top);
                        break;

                    case ContentAlignment.TopLeft:
                        pt = new PointF(Padding.Left, Padding.Top);
                        break;

                    case ContentAlignment.TopRight:
                        pt = new PointF(Width - sz.Width - Padding.Right, Padding.Top);
                        break;
                }
            }

            // The brush follows ForeColor and is disposed once the string is drawn.
            using (SolidBrush brush = new SolidBrush(ForeColor))
                pevent.Graphics.DrawString(Text, Font, brush, pt);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The event is dropped only during OnPaint's temporary swap; other text changes pass
            // through.
            if (!stopRepaint)
                base.OnTextChanged(e);
        }
    }
}
