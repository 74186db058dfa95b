using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using Xunit;

namespace TellMeColor.Tests
{
    public class PickTests
    {
        [Fact]
        public void PickShowsThePixelUnderTheNextLeftPress()
        {
            using var app = new App("en-US");
            var picked = Color.FromArgb(250, 10, 0);
            app.Invoke(() =>
            {
                new Form { BackColor = picked, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(400, 300, 200, 200) }.Show();
                // Pressed twice before the pick, as the keyboard can: one hook all the same.
                ((Button)app.Form.Controls["btnPick"]).PerformClick();
                ((Button)app.Form.Controls["btnPick"]).PerformClick();
                return 0;
            });
            Thread.Sleep(1000); // lets the coloured window paint
            Process.Start("xdotool", "mousemove 500 400 click 1").WaitForExit();

            App.Until(() => app.Text("m_TextBoxRGB"), text => text == "250, 10, 0");
            Assert.Equal("#FA0A00", app.Text("m_TextBoxHex"));
            Assert.Equal("Red", app.Text("m_TextBoxColorName"));
            Assert.Equal(picked.ToArgb(), app.Invoke(() => app.Form.Controls["panelColor"].BackColor.ToArgb()));

            // The pick is over: a later press on the black desktop changes nothing.
            Process.Start("xdotool", "mousemove 900 700 click 1").WaitForExit();
            Thread.Sleep(1000);
            Assert.Equal("250, 10, 0", app.Text("m_TextBoxRGB"));
        }

        [Theory]
        // ControlText comes first in the enum with Black's RGB, and the named colour still wins.
        [InlineData("en", KnownColor.ControlText, "Black")]
        // Only a system colour has this RGB under Mono's theme.
        [InlineData("en", KnownColor.Control, "Control")]
        // Outside the tables: the enum name stays.
        [InlineData("ja", KnownColor.Control, "Control")]
        [InlineData("ja", KnownColor.Red, "赤")]
        [InlineData("zh", KnownColor.Red, "红色")]
        public void NamesTheExactColourFirstInTheFormsLanguage(string language, KnownColor known, string expected)
        {
            var culture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
            using var form = new MainForm();
            Thread.CurrentThread.CurrentUICulture = culture;
            var name = typeof(MainForm).GetMethod("GetNearestColorName", BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.Equal(expected, name.Invoke(form, new object[] { Color.FromArgb(Color.FromKnownColor(known).ToArgb()) }));
        }
    }
}
