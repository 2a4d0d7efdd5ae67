/*
 * Checks that loading Form2 puts five images in its image list "il" for the trees.
 */
using System.Windows.Forms;

using Xunit;

namespace WinApp.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoadPutsTheFiveTreeIconsInTheImageList()
        {
            Form2 form = Harness.NewForm();
            Assert.Equal(5, Harness.Field<ImageList>(form, "il").Images.Count);
        }
    }
}
