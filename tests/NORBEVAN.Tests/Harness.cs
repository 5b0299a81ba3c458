using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.WF.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NORBEVAN.Tests
{
    /// <summary>
    /// Drives the program as a user does: one MainForm, data files written by the test and added as
    /// data sources, documents opened in DocumentForms, and the forms' own handlers.
    /// </summary>
    public static class Harness
    {
        private static MainForm _mainForm;
        private static int _fileNumber;

        public static MainForm MainForm
        {
            get
            {
                if (_mainForm == null)
                {
                    Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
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
            return Path.Combine(directory, "f" + Interlocked.Increment(ref _fileNumber) + "-" + Guid.NewGuid().ToString("N").Substring(0, 6) + extension);
        }

        /// <summary>
        /// Adds a data source to MainForm, under a new name, and returns the name.
        /// </summary>
        public static string AddDatasource(DsType type, string ss)
        {
            var name = "ds" + Interlocked.Increment(ref _fileNumber);
            MainForm.Datasources.Add(new DsAddresser { Name = name, Type = type, Ss = ss });
            return name;
        }

        /// <summary>
        /// Daily eur/usd bars on weekdays from Monday 2020-01-06, one line a bar: "o,h,l,c,v".
        /// </summary>
        public static string NorbevanCsv(params string[] bars)
        {
            var file = TempFile(".csv");
            var day = new DateTime(2020, 1, 6);
            var lines = new List<string>();
            foreach (var bar in bars)
            {
                if (bar != null)
                    lines.Add(string.Format("def,eur,usd,d01,{0},{1},{2},0,0,0,{3}", day.Year, day.Month, day.Day, bar));
                day = day.AddDays(day.DayOfWeek == DayOfWeek.Friday ? 3 : 1);
            }
            File.WriteAllLines(file, lines);
            return file;
        }

        /// <summary>
        /// The date of the n-th weekday bar written by NorbevanCsv, as an input block parameter.
        /// </summary>
        public static string Day(int n)
        {
            var day = new DateTime(2020, 1, 6);
            for (var i = 0; i < n; i++)
                day = day.AddDays(day.DayOfWeek == DayOfWeek.Friday ? 3 : 1);
            return day.ToString("yyyy-MM-dd't'HH:mm", CultureInfo.InvariantCulture);
        }

        public static DocumentForm NewDocumentForm(string file = null)
        {
            var form = new DocumentForm(file, MainForm);
            form.Show();
            return form;
        }

        /// <summary>
        /// A new document whose input block (id 0) reads the given series as closes, newest first:
        /// values[0] is output index 0. Open, high and low equal the close.
        /// </summary>
        public static IBlock Series(DocumentForm form, params double[] newestFirst)
        {
            var bars = newestFirst.Reverse().Select(v => string.Format(CultureInfo.InvariantCulture, "{0},{0},{0},{0},100", v)).ToArray();
            var ds = AddDatasource(DsType.NorbevanCsv, NorbevanCsv(bars));
            return Attach(form.Document, "input", ds, "def", "eur", "usd", "d01", Day(0), Day(bars.Length - 1));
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
        public static void Pump(Func<bool> until, int timeoutMs = 20000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!until())
            {
                if (DateTime.UtcNow > deadline)
                    throw new TimeoutException("The program did not get there in time");
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the document and waits until no block is busy and the given block is ready.
        /// </summary>
        public static void Run(Document document, IBlock last)
        {
            document.InitiateExecution();
            Pump(() => !document.IsBusy && (last.IsReady || !document.Blocks.Any(b => b.IsBusy)));
            Pump(() => !document.IsBusy);
            Assert.True(last.IsReady, "The block did not finish");
        }

        public static double[] Output(IBlock block, int i = 0)
        {
            return block.Outputs[i];
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static void Click(object form, string buttonField)
        {
            Field<ToolStripItem>(form, buttonField).PerformClick();
        }

        public static object Call(object o, string method, params object[] arguments)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, arguments);
        }

        /// <summary>
        /// Runs action while answering every modal dialog that opens with answer, and returns the
        /// dialogs' texts.
        /// </summary>
        public static List<string> AnsweringDialogs(Action action, Func<Form, bool> answer)
        {
            var seen = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    seen.Add(dialog.Text + ": " + string.Join(" ", AllControls(dialog).Select(c => c.Text)));
                    if (!answer(dialog))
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
    }
}
