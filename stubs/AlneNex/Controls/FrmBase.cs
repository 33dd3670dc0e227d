// Stand-in for FrmBase of the AlneNex control library, which is not to be had here: a plain
// Form that paints the bar the main window asks for. Only the members FrmMain uses.
using System.Drawing;
using System.Windows.Forms;

namespace AlneNex.Controls
{
    /// <summary>
    /// A form that paints a bar ShapeHeight high across its top in BarColour.
    /// </summary>
    public class FrmBase : Form
    {
        public enum ShapeDrawTypes
        {
            Bar
        }

        Color mBarColour = Color.Black;
        int mShapeHeight;
        ShapeDrawTypes mShapeDrawType = ShapeDrawTypes.Bar;

        public Color BarColour
        {
            get
            {
                return mBarColour;
            }
            set
            {
                mBarColour = value;
                Invalidate();
            }
        }

        public int ShapeHeight
        {
            get
            {
                return mShapeHeight;
            }
            set
            {
                mShapeHeight = value;
                Invalidate();
            }
        }

        public ShapeDrawTypes ShapeDrawType
        {
            get
            {
                return mShapeDrawType;
            }
            set
            {
                mShapeDrawType = value;
                Invalidate();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (mShapeDrawType == ShapeDrawTypes.Bar && mShapeHeight > 0)
            {
                using (SolidBrush brush = new SolidBrush(mBarColour))
                {
                    e.Graphics.FillRectangle(brush, 0, 0, ClientSize.Width, mShapeHeight);
                }
            }
        }
    }
}
