// Stand-in for GroupHeader of the AlneNex control library, which is not to be had here: a plain
// Control that paints a heading and a two-tone rule. Only the members FrmMain uses.
using System.Drawing;
using System.Windows.Forms;

namespace AlneNex.Controls._GroupHeader
{
    public enum TextAlignment
    {
        Left
    }
}

namespace AlneNex.Controls
{
    /// <summary>
    /// Paints its Text at the left, then a line in LineTopColour with one in LineBottomColour a
    /// pixel under it, from the text to the right edge.
    /// </summary>
    public class GroupHeader : Control
    {
        Color mLineTopColour = Color.Gray;
        Color mLineBottomColour = Color.DimGray;
        _GroupHeader.TextAlignment mTextAlignment = _GroupHeader.TextAlignment.Left;

        public GroupHeader()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
        }

        public Color LineTopColour
        {
            get
            {
                return mLineTopColour;
            }
            set
            {
                mLineTopColour = value;
                Invalidate();
            }
        }

        public Color LineBottomColour
        {
            get
            {
                return mLineBottomColour;
            }
            set
            {
                mLineBottomColour = value;
                Invalidate();
            }
        }

        public _GroupHeader.TextAlignment TextAlignment
        {
            get
            {
                return mTextAlignment;
            }
            set
            {
                mTextAlignment = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size textSize = TextRenderer.MeasureText(e.Graphics, Text, Font);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(0, (Height - textSize.Height) / 2), ForeColor);
            int lineY = Height / 2;
            using (Pen topPen = new Pen(mLineTopColour))
            using (Pen bottomPen = new Pen(mLineBottomColour))
            {
                e.Graphics.DrawLine(topPen, textSize.Width, lineY, Width, lineY);
                e.Graphics.DrawLine(bottomPen, textSize.Width, lineY + 1, Width, lineY + 1);
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }
}
