using System.Windows.Forms;
using Xunit;

namespace MugShots.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void MainFormStarts()
        {
            using (mainForm form = new mainForm())
            {
                Assert.NotNull(form);
            }
        }
    }
}
