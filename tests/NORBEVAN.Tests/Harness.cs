using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.WF.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NORBEVAN.Tests
{
    /// <summary>
    /// Drives the program as a user does, on one UI thread: one MainForm, data files written by the
    /// test and added as data sources, documents in DocumentForms, and the forms' own handlers.
    /// </summary>
    public static class Harness
    {
        private static readonly BlockingCollection<Action> UiQueue = new BlockingCollection<Action>();
        private static MainForm _mainForm;
        private static Exception _uiError;
        private static int _counter;

        static Harness()
        {
            var thread = new Thread(() =>
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                // An exception in a handler fails the test instead of opening the exception dialog.
                Application.ThreadException += (sender, e) => _uiError = _uiError ?? e.Exception;
                foreach (var action in UiQueue.GetConsumingEnumerable())
                    action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs a test's body on the UI thread, where every form of the tests lives. A dialog that
        /// the test leaves open for ten seconds is closed, and fails the test.
        /// </summary>
        public static void OnUiThread(Action body)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                UiQueue.Add(() =>
                {
                    _uiError = null;
                    var openSince = new Dictionary<Form, DateTime>();
                    var watchdog = new System.Windows.Forms.Timer { Interval = 500 };
                    watchdog.Tick += (sender, e) =>
                    {
                        foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            if (!openSince.ContainsKey(dialog))
                                openSince[dialog] = DateTime.UtcNow;
                            else if (DateTime.UtcNow - openSince[dialog] > TimeSpan.FromSeconds(10))
                            {
                                _uiError = _uiError ?? new Exception("A dialog was left open: " + dialog.Text);
                                dialog.Close();
                            }
                        }
                    };
                    watchdog.Start();
                    try { body(); }
                    catch (Exception e) { error = e; }
                    finally
                    {
                        watchdog.Dispose();
                        error = error ?? _uiError;
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Runs action with the UI thread in a culture whose decimal separator is a comma; the
        /// workers it starts take that culture along.
        /// </summary>
        public static void WithDecimalComma(Action action)
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try { action(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        public static MainForm Main
        {
            get
            {
                if (_mainForm == null)
                {
                    _mainForm = new MainForm();
                    _mainForm.Show();
                }
                return _mainForm;
            }
        }

        public static string TempFile(string extension)
        {
            var directory = Path.Combine(Path.GetTempPath(), "norbevan-tests");
            Directory.CreateDirectory(directory);
            return Path.Combine(directory, Guid.NewGuid().ToString("N").Substring(0, 8) + extension);
        }

        /// <summary>
        /// Adds a data source to MainForm, under a new name, and returns the name.
        /// </summary>
        public static string AddDatasource(DsType type, string ss)
        {
            var name = "ds" + Interlocked.Increment(ref _counter);
            Main.Datasources.Add(new DsAddresser { Name = name, Type = type, Ss = ss });
            return name;
        }

        /// <summary>
        /// The time of the n-th daily bar on weekdays from Monday 2020-01-06.
        /// </summary>
        public static DateTime Day(int n)
        {
            var day = new DateTime(2020, 1, 6, 0, 0, 0, DateTimeKind.Utc);
            for (var i = 0; i < n; i++)
                day = day.AddDays(day.DayOfWeek == DayOfWeek.Friday ? 3 : 1);
            return day;
        }

        public static string Iso(DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd't'HH:mm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Attaches an input block reading eur/usd daily bars, newest first: "o,h,l,c,v" each, or
        /// null for a missing bar, from a Norbevan CSV file of its own.
        /// </summary>
        public static IBlock Bars(Document document, params string[] newestFirst)
        {
            var n = newestFirst.Length;
            var lines = newestFirst.Select((bar, i) => string.Format("def,eur,usd,d01,{0:yyyy,M,d},0,0,0,{1}", Day(n - 1 - i), bar)).Where((line, i) => newestFirst[i] != null);
            var file = TempFile(".csv");
            File.WriteAllLines(file, lines.Reverse());
            var ds = AddDatasource(DsType.NorbevanCsv, file);
            return Attach(document, "input", ds, "def", "eur", "usd", "d01", Iso(Day(0)), Iso(Day(n - 1)));
        }

        /// <summary>
        /// An input block whose bars all have open, high, low and close equal to the value.
        /// </summary>
        public static IBlock Series(Document document, params double[] newestFirst)
        {
            return Bars(document, newestFirst.Select(v => string.Format(CultureInfo.InvariantCulture, "{0},{0},{0},{0},100", v)).ToArray());
        }

        public static IBlock Attach(Document document, string type, params string[] parameters)
        {
            var block = BlockTypesDirectory.GetInstance().BlockFactory(type);
            block.Parameters = parameters;
            document.AttachBlock(block);
            return block;
        }

        public static void Wire(IBlock target, int input, IBlock source, int output)
        {
            target.SetInput(input, Tuple.Create(source, output));
        }

        /// <summary>
        /// Pumps the UI thread until the condition holds, failing after the timeout.
        /// </summary>
        public static void Pump(Func<bool> until, int timeoutMs = 30000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!until())
            {
                if (_uiError != null)
                    ExceptionDispatchInfo.Capture(_uiError).Throw();
                if (DateTime.UtcNow > deadline)
                    throw new TimeoutException("The program did not get there in time");
                Application.DoEvents();
                Thread.Sleep(2);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Starts the document as the Run button does, without the button's review of
        /// misconfigured blocks, and waits until no block is busy.
        /// </summary>
        public static void Run(Document document)
        {
            document.InitiateExecution();
            // A finished block starts the blocks it feeds within its completion event, so the
            // document stays busy until the whole chain has run.
            Pump(() => !document.IsBusy);
        }

        /// <summary>
        /// Builds blocks in the document of a new document form, whose bars come through MainForm,
        /// runs it and returns the outputs of the block that build returns.
        /// </summary>
        public static double[][] Compute(Func<Document, IBlock> build)
        {
            using (var form = new DocumentForm(null, Main))
            {
                var block = build(form.Document);
                Run(form.Document);
                Assert.True(block.IsReady, "The block did not finish");
                return block.Outputs;
            }
        }

        public static void Near(double[] expected, double[] actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (var i = 0; i < expected.Length; i++)
                Assert.True(double.IsNaN(expected[i]) ? double.IsNaN(actual[i]) : expected[i] == actual[i] || Math.Abs(expected[i] - actual[i]) < 1e-9,
                    string.Format("At {0}: expected {1}, got {2}", i, expected[i], actual[i]));
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        public static void Click(object form, string itemField)
        {
            Field<ToolStripItem>(form, itemField).PerformClick();
        }

        public static object Call(object o, string method, params object[] arguments)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, arguments);
        }

        /// <summary>
        /// Runs action while each modal dialog that opens is handed to answer, which fills it in and
        /// returns the text of the button to press (null closes it). Returns the dialogs' texts.
        /// </summary>
        public static List<string> AnsweringDialogs(Action action, Func<Form, string> answer)
        {
            var seen = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    // Mono paints a message box's text instead of holding it in a control.
                    var message = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    seen.Add(dialog.Text + ": " + (message != null ? message.GetValue(dialog) : string.Join(" | ", AllControls(dialog).Select(c => c.Text))));
                    var button = answer(dialog);
                    var control = AllControls(dialog).OfType<Button>().FirstOrDefault(b => string.Equals(b.Text.Replace("&", ""), button, StringComparison.OrdinalIgnoreCase));
                    if (control != null)
                        control.PerformClick();
                    else
                        dialog.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (var grandChild in AllControls(child))
                    yield return grandChild;
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return AllControls(parent).OfType<T>().First(c => c.Name == name);
        }
    }
}
