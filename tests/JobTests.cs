using System.Drawing;
using Xunit;
using WELRONEX.MetaDraw;

namespace MetaDraw.Tests
{
    public class ViewTests
    {
        [Fact]
        public void J1_HostedControlPaintsItsPicture()
        {
            using (Host h = new Host())
            {
                h.Draw.PicBackColor = Color.FromArgb(10, 200, 30);
                h.Draw.PicBorderColor = Color.FromArgb(200, 0, 0);
                Assert.Equal(Color.FromArgb(10, 200, 30).ToArgb(), h.Pixel(200, 250).ToArgb());
                // The picture's border runs along its logical rectangle
                int right = h.Draw.LogicToClientX(h.Draw.PicLeft + h.Draw.PicWidth);
                Assert.Equal(Color.FromArgb(200, 0, 0).ToArgb(), h.Pixel(right, 100).ToArgb());
                h.Draw.BeginInit();
                h.Draw.EndInit();
                h.Draw.Refresh();
            }
        }
    }
}
