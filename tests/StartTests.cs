/*
 * Starts the program once per case with a language argument and a regional culture, and checks the
 * window title, pick button and name label in the language chosen.
 */
using Xunit;

namespace TellMeColor.Tests
{
    public class StartTests
    {
        [Theory]
        [InlineData("ja", "en-US", "色を調べる", "取得", "色名:")]
        [InlineData("zh", "en-US", "取色器", "取色", "颜色名:")]
        [InlineData("en", "ja-JP", "TellMeColor", "Pick", "Name:")]
        // Not in the list, so ignored: the regional culture decides, and ja-JP collapses to Japanese.
        [InlineData("zh-CN", "ja-JP", "色を調べる", "取得", "色名:")]
        public void MainOpensTheWindowInTheChosenLanguage(string arg, string regional, string title, string pick, string name)
        {
            // App leaves the UI culture invariant, so the language shown comes from the argument
            // or the regional culture.
            using var app = new App(regional, arg);

            Assert.Equal(title, app.Invoke(() => app.Form.Text));
            Assert.Equal(pick, app.Text("btnPick"));
            Assert.Equal(name, app.Text("lblName"));
            Assert.Equal("RGB:", app.Text("lblRgb"));
        }
    }
}
