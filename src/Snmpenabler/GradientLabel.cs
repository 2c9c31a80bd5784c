/*
 * Paints a label's background with a linear gradient between two colors, vertical by default, on
 * top of the normal background.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Snmpenabler
{
    public class GradientLabel : Label
    {
        private Color topColor, bottomColor;
        private LinearGradientMode mode;
        private bool gradientEnabled = true;

        /// <summary>
        /// Both colors start as BackColor, so the gradient is flat until TopColor or BottomColor is
        /// set.
        /// </summary>
        public GradientLabel()
            : base()
        {
            this.topColor = this.BackColor;
            this.bottomColor = this.BackColor;
            this.mode = LinearGradientMode.Vertical;
        }

        /// <summary>
        /// These setters only store values and do not invalidate, so a change appears on the next
        /// repaint.
        /// </summary>
        public LinearGradientMode GradientMode
        {
            get { return mode; }
            set { mode = value; }
        }

        public bool GradientEnabled
        {
            get { return gradientEnabled; }
            set { gradientEnabled = value; }
        }

        public Color TopColor
        {
            get { return topColor; }
            set { topColor = value; }
        }

        public Color BottomColor
        {
            get { return bottomColor; }
            set { bottomColor = value; }
        }

        /// <summary>
        /// The base background is painted first, and the gradient is drawn over it only when
        /// GradientEnabled is true. The brush is rebuilt for the current size on every paint and
        /// disposed right after.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (gradientEnabled)
            {
                Graphics formGraphics = e.Graphics;

                Rectangle rectform = new Rectangle(0, 0, this.Width, this.Height);
                using (LinearGradientBrush lgbform = new
                  LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), topColor, bottomColor, mode))
                    formGraphics.FillRectangle(lgbform, rectform);
            }
        }



    }
}
