using System.Globalization;
using TellMeColor;
using Xunit;

// Every test opens real windows on one X display and one test presses the mouse: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TellMeColor.Tests
{
    /// <summary>
    /// Runs Program.Main as the program starts, on a UI thread of its own whose regional culture is
    /// given, and holds the window it opens until disposed.
    /// </summary>
    sealed class App : IDisposable
    {
        readonly Thread thread;
        public MainForm Form { get; }

        public App(string regional, params string[] args)
        {
            thread = new Thread(() =>
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(regional);
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { args });
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Form = Until(() => Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible && f.IsHandleCreated));
        }

        public T Invoke<T>(Func<T> read) => (T)Form.Invoke(read);

        public string Text(string control) => Invoke(() => Form.Controls[control].Text);

        /// <summary>Polls until the value is there, for at most 30 seconds.</summary>
        public static T Until<T>(Func<T> value, Func<T, bool> done = null)
        {
            var deadline = DateTime.UtcNow.AddSeconds(30);
            for (T v = value(); ; Thread.Sleep(50), v = value())
                if (done?.Invoke(v) ?? v != null) return v;
                else if (DateTime.UtcNow > deadline) throw new TimeoutException($"still {v}");
        }

        public void Dispose()
        {
            Form.Invoke(new Action(Form.Close));
            thread.Join();
        }
    }
}
