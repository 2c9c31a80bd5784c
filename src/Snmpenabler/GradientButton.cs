/*
 * Draws a button with rounded corners and a two-color linear gradient. computeGradientBrush
 * rebuilds the fill brush whenever a color, the gradient mode or the size changes, and OnPaint
 * reuses that brush on each repaint. OnPaint also rebuilds the control's Region from the corner
 * radii, so drawing and clicks are clipped to the rounded shape. It then draws the border, the
 * centered text and a focus rectangle. Pressing the mouse swaps the two colors and releasing swaps
 * them back, so the gradient is reversed while the button is held.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Snmpenabler
{
    class GradientButton : System.Windows.Forms.Button
    {
        private Color topColor, bottomColor, borderColor;
        private LinearGradientMode lgbMode = LinearGradientMode.Horizontal;
        private LinearGradientBrush lgb;
        private LinearGradientBrush rlgb;
        bool mouseOver = false;
        bool mouseColorChange = false;

        bool mouseDown = false;

        bool topLeftRound = true;
        bool topRightRound = true;
        bool bottomLeftRound = true;
        bool bottomRightRound = true;

        short topLeftCircleRadius = 10;
        short topRightCircleRadius = 10;
        short bottomLeftCircleRadius = 10;
        short bottomRightCircleRadius = 10;

        Font textFont;


        /// <summary>
        /// Both colors start as BackColor, so the fill is flat until TopColor or BottomColor is
        /// set. The border takes ForeColor, and the text font is a regular-style copy of Font.
        /// </summary>
        public GradientButton()
        {
            this.topColor = this.BackColor;
            this.bottomColor = this.BackColor;
            computeGradientBrush();
            this.borderColor = this.ForeColor;
            this.textFont = new Font(this.Font, FontStyle.Regular);
        }

        public Color TopColor
        {
            get { return topColor; }
            set
            {
                topColor = value; computeGradientBrush();
            }
        }

        public Color BottomColor
        {
            get { return bottomColor; }
            set
            {
                bottomColor = value; computeGradientBrush();
            }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }
        public LinearGradientMode GradientMode
        {
            get { return lgbMode; }
            set
            {
                lgbMode = value; computeGradientBrush();
            }
        }
        /// <summary>
        /// Disposes the previous brushes before replacing them. The new ones are sized to the
        /// current Width and Height so the gradient spans the whole control, and Invalidate then
        /// queues a repaint with the new colors.
        /// </summary>
        public void computeGradientBrush()
        {
            if (this.lgb != null) this.lgb.Dispose();
            if (this.rlgb != null) this.rlgb.Dispose();
            this.lgb = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), topColor, bottomColor, lgbMode);
            // rlgb holds the same gradient with the two colors reversed.
            this.rlgb = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), bottomColor, topColor, lgbMode);
            this.Invalidate();
        }

        /// <summary>
        /// The radius setters only store the value and do not invalidate, so a change appears on
        /// the next repaint. A radius of 0 drops that corner's arc in OnPaint.
        /// </summary>
        public short TopLeftCircleRadius
        {
            get { return topLeftCircleRadius; }
            set
            {
                topLeftCircleRadius = value;
            }
        }

        public short TopRightCircleRadius
        {
            get { return topRightCircleRadius; }
            set
            {
                topRightCircleRadius = value;
            }
        }

        public short BottomLeftCircleRadius
        {
            get { return bottomLeftCircleRadius; }
            set
            {
                bottomLeftCircleRadius = value;
            }
        }

        public short BottomRightCircleRadius
        {
            get { return bottomRightCircleRadius; }
            set
            {
                bottomRightCircleRadius = value;
            }
        }


        public bool TopLeftRound
        {
            get { return topLeftRound; }
            set { topLeftRound = value; }
        }

        public bool TopRightRound
        {
            get { return topRightRound; }
            set { topRightRound = value; }
        }

        public bool BottomLeftRound
        {
            get { return bottomLeftRound; }
            set { bottomLeftRound = value; }
        }

        public bool BottomRightRound
        {
            get { return bottomRightRound; }
            set { bottomRightRound = value; }
        }


        /// <summary>
        /// The brushes are built for a fixed rectangle, so a resize must rebuild them. Otherwise
        /// the gradient would stop short of, or be cut off at, the new edges.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            computeGradientBrush();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            mouseOver = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseOver = false;
            mouseDown = false;
        }

        /// <summary>
        /// The swap goes through the properties rather than the fields, so each assignment rebuilds
        /// the brushes and invalidates. The matching swap in OnMouseUp restores the original order.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            Color temp = this.TopColor;
            this.TopColor = this.BottomColor;
            this.BottomColor = temp;
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            Color temp = this.TopColor;
            this.TopColor = this.BottomColor;
            this.BottomColor = temp;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Pen aPen = new Pen(this.borderColor, (float)(2 * 0.5));

            int height = this.Height;
            int width = this.Width;

            // Each corner box is a square whose side is twice its radius, placed in its corner.
            // With width 100 and a top-right radius of 10, NECorner starts at x = 80 and is 20
            // wide.
            Rectangle NWCorner = new Rectangle(0, 0, this.topLeftCircleRadius * 2, this.topLeftCircleRadius * 2);
            Rectangle NECorner = new Rectangle(width - (this.topRightCircleRadius * 2), 0, this.topRightCircleRadius * 2, this.topRightCircleRadius * 2);
            Rectangle SWCorner = new Rectangle(0, height - (this.bottomLeftCircleRadius * 2), this.bottomLeftCircleRadius * 2, this.bottomLeftCircleRadius * 2);
            Rectangle SECorner = new Rectangle(width - (this.bottomRightCircleRadius * 2), height - (this.bottomRightCircleRadius * 2), this.bottomRightCircleRadius * 2, this.bottomRightCircleRadius * 2);


            GraphicsPath aGraphicsPath = new GraphicsPath();
            Point NWRounded1 = new Point(0, topLeftCircleRadius - 1);
            Point SWRounded1 = new Point(0, height - bottomLeftCircleRadius);
            Point SWRounded2 = new Point(bottomLeftCircleRadius, height);
            Point SERounded1 = new Point(width - bottomRightCircleRadius, height);
            Point SERounded2 = new Point(width, height - bottomRightCircleRadius);
            Point NERounded2 = new Point(width, topRightCircleRadius);
            Point NERounded1 = new Point(width - topRightCircleRadius, 0);
            Point NWRounded2 = new Point(topLeftCircleRadius, 0);

            // The path runs clockwise: the top-left arc from 180 degrees sweeping 90, the top
            // edge, the top-right arc from 270, the right edge, the bottom-right arc from 360, the
            // bottom edge, the bottom-left arc from 90, and the left edge.
            if (this.topLeftCircleRadius > 0)
                aGraphicsPath.AddArc(NWCorner, 180, 90);

            aGraphicsPath.AddLine(NWRounded2, NERounded1);

            if (this.topRightCircleRadius > 0)
                aGraphicsPath.AddArc(NECorner, 270, 90);

            aGraphicsPath.AddLine(NERounded2, SERounded2);

            if (this.bottomRightCircleRadius > 0)
                aGraphicsPath.AddArc(SECorner, 360, 90);

            aGraphicsPath.AddLine(SERounded1, SWRounded2);

            if (this.bottomLeftCircleRadius > 0)
                aGraphicsPath.AddArc(SWCorner, 90, 90);

            aGraphicsPath.AddLine(SWRounded1, NWRounded1);

            aGraphicsPath.CloseFigure();
            // The new Region is assigned before the old one is disposed, so the control never
            // holds a disposed region. The path is not needed once the region is built.
            Region oldRegion = this.Region;
            this.Region = new Region(aGraphicsPath);
            if (oldRegion != null) oldRegion.Dispose();
            aGraphicsPath.Dispose();

            g.SmoothingMode = SmoothingMode.AntiAlias;

            //fill with gradient
            g.FillRegion(lgb, this.Region);

            aPen.Dispose();
            // Arcs use a 3-pixel pen with inset alignment so the thick stroke stays inside the
            // clipped region. Straight edges use a 1-pixel pen.
            aPen = new Pen(this.borderColor, (float)(2 * 1.5));
            Pen semiPen = new Pen(this.borderColor, (float)(2 * 0.5));

            aPen.Alignment = PenAlignment.Inset;

            if (this.topLeftCircleRadius > 0)
                g.DrawArc(aPen, NWCorner, 180, 90);

            // The top, right and bottom edges are pulled in by one pixel, because lines drawn
            // exactly at x = width or y = height would fall outside the control's pixels.
            g.DrawLine(semiPen, NWRounded2, new Point(NERounded1.X - 1, NERounded1.Y));

            if (this.topRightCircleRadius > 0)
                g.DrawArc(aPen, NECorner, 270, 90);

            g.DrawLine(semiPen, new Point(NERounded2.X - 1, NERounded2.Y), new Point(SERounded2.X - 1, SERounded2.Y));

            if (this.bottomRightCircleRadius > 0)
                g.DrawArc(aPen, SECorner, 360, 90);

            g.DrawLine(semiPen, new Point(SERounded1.X, SERounded1.Y - 1), new Point(SWRounded2.X, SWRounded2.Y - 1));

            if (bottomLeftCircleRadius > 0)
                g.DrawArc(aPen, SWCorner, 90, 90);

            g.DrawLine(semiPen, SWRounded1, NWRounded1);

            // The text size is measured with Font and used to center the string. With width 100
            // and a measured width of 40, drawing starts at x = 30.
            SizeF textSize = g.MeasureString(this.Text, this.Font);

            using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
                g.DrawString(this.Text, textFont, textBrush, width / 2 - (textSize.Width / 2), height / 2 - (textSize.Height / 2));
            aPen.Dispose();
            semiPen.Dispose();

            // When the button has focus, a 1-pixel dark slate gray rectangle is drawn one pixel
            // inside the edges.
            if (this.Focused)
            {
                Pen focusedPen = new Pen(Color.DarkSlateGray, 1);
                Rectangle focusRectangle = new Rectangle(1, 1, this.Size.Width - 2, this.Size.Height - 2);
                pevent.Graphics.DrawRectangle(focusedPen, focusRectangle);
                focusedPen.Dispose();
            }
        }
    }
}
