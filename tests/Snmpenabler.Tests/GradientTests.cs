/*
 * Checks GradientButton and GradientLabel by calling their protected mouse handlers through
 * reflection and by rendering them with DrawToBitmap and sampling pixels.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Snmpenabler.Tests
{
    public class GradientTests
    {
        static void Mouse(Control control, string handler)
        {
            // OnMouseDown and OnMouseUp are protected on Control, hence the reflection; the event
            // args put a left-button press at (5, 5).
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        [Fact]
        public void ButtonSwapsItsColorsWhileThePointerIsDown()
        {
            GradientButton button = new GradientButton { TopColor = Color.Red, BottomColor = Color.Blue };
            Mouse(button, "OnMouseDown");
            Assert.Equal(Color.Blue, button.TopColor);
            Assert.Equal(Color.Red, button.BottomColor);
            Mouse(button, "OnMouseUp");
            Assert.Equal(Color.Red, button.TopColor);
            Assert.Equal(Color.Blue, button.BottomColor);
        }

        [Fact]
        public void ButtonGradientSpansTheButtonAfterAResize()
        {
            GradientButton button = new GradientButton { TopColor = Color.Red, BottomColor = Color.Blue, Size = new Size(200, 40) };
            Bitmap bitmap = new Bitmap(200, 40);
            button.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 40));
            // Samples near the left and right edges at mid-height, so the button's gradient must
            // run left to right across the full 200-pixel width.
            AssertNear(Color.Red, bitmap.GetPixel(5, 20));
            AssertNear(Color.Blue, bitmap.GetPixel(194, 20));
        }

        static void AssertNear(Color expected, Color actual)
        {
            // The summed absolute R, G and B differences must be under 30, and alpha is ignored;
            // for example, (250, 5, 0) against red gives 5 + 5 + 0 = 10 and passes.
            Assert.True(System.Math.Abs(expected.R - actual.R) + System.Math.Abs(expected.G - actual.G) + System.Math.Abs(expected.B - actual.B) < 30,
                expected + " expected, " + actual + " drawn");
        }

        [Fact]
        public void LabelDrawsFromTopColorToBottomColorUnlessDisabled()
        {
            GradientLabel label = new GradientLabel { Size = new Size(100, 40), BackColor = Color.White, TopColor = Color.Red, BottomColor = Color.Blue };
            Bitmap bitmap = new Bitmap(100, 40);
            label.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 40));
            AssertNear(Color.Red, bitmap.GetPixel(50, 0));
            AssertNear(Color.Blue, bitmap.GetPixel(50, 39));

            // With the gradient off, the label shows its BackColor, white, in both the top and
            // bottom rows.
            label.GradientEnabled = false;
            label.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 40));
            AssertNear(Color.White, bitmap.GetPixel(50, 0));
            AssertNear(Color.White, bitmap.GetPixel(50, 39));
        }
    }
}
