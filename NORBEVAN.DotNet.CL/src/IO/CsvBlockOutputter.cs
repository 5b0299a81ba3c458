/*
 * Writes a block's output series to a CSV file on a BackgroundWorker thread. The constructor
 * stores the block and target path and wires the worker's events. Go starts DoWork, which writes
 * one line per row: the row index, that row's timestamp taken from the block's indexer, then one
 * field per output series. Progress goes out every 100 rows and completion when the work ends;
 * both are re-raised as this object's own events with this object as sender. CancelAsync requests
 * a stop, which DoWork honours before the next row.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.Utilities.Time;

namespace NORBEVAN.DotNet.CL.IO
{
    public class CsvBlockOutputter
    {
        /// <summary>
        /// Both flags are required: ReportProgress throws when WorkerReportsProgress is false, and
        /// CancelAsync throws when WorkerSupportsCancellation is false.
        /// </summary>
        private readonly BackgroundWorker _backgroundWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        private IBlock _block;
        private string _file;

        public CsvBlockOutputter(IBlock block, string file)
        {
            _block = block;
            _file = file;

            _backgroundWorker.DoWork += DoWork;
            _backgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            _backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
        }

        public void Go()
        {
            // RunWorkerAsync throws InvalidOperationException while a run is still in progress, so
            // callers check IsBusy before calling Go again.
            _backgroundWorker.RunWorkerAsync();
        }

        public void CancelAsync()
        {
            _backgroundWorker.CancelAsync();
        }

        public bool IsBusy
        {
            get
            {
                return _backgroundWorker.IsBusy;
            }
        }

        public event RunWorkerCompletedEventHandler RunWorkerCompleted;
        public event ProgressChangedEventHandler ProgressChanged;

        protected virtual void FireRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (RunWorkerCompleted != null) RunWorkerCompleted(this, e);
        }

        protected virtual void FireProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null) ProgressChanged(this, e);
        }

        protected void DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            if (worker == null) throw new UnspecifiedBackgroundWorkerContextException();
            if (_block == null) return;
            // Returns before File.CreateText when there is no block or no output with at least one
            // value, so an existing file at the path is left untouched.
            if (_block.Outputs == null || _block.Outputs.Count(o => o != null && o.Length > 0) < 1) return;
            var outputs = _block.Outputs;
            var outputsLength = outputs.Length;
            if (outputsLength < 1) return;
            var length = _block.CurrentRowsCount;
            // CreateText overwrites any existing file at the path.
            var file = File.CreateText(_file);
            var sb = new StringBuilder();
            for (var i = 0; i < length; i++)
            {
                if (worker.CancellationPending)
                {
                    // On cancel the file keeps the rows written so far, and the completion reports
                    // the cancellation.
                    file.Close();
                    e.Cancel = true;
                    return;
                }
                // Reports percent done: 1000 rows at i=100 report 10.
                if (i % 100 == 0) worker.ReportProgress(Convert.ToInt32(100 * Convert.ToDouble(i) / Convert.ToDouble(length)));
                // For row 7 with outputs 1.5, NaN and 2, the line is 7, the row timestamp, 1.5, an
                // empty field, then 2, joined by commas.
                sb.Append(i);
                sb.Append(',');
                sb.Append(_block.Ixr.DtFromIndex(i).ToShortIsoDtStr(false));
                sb.Append(',');
                for (var j = 0; j < outputsLength; j++)
                {
                    var op = outputs[j];
                    string current;
                    // Missing, short or NaN outputs give an empty field, so columns stay aligned;
                    // numbers are written in the invariant culture, so no decimal comma splits a field.
                    if (op == null || op.Length <= i || double.IsNaN(op[i])) current = string.Empty; else current = op[i].ToString(CultureInfo.InvariantCulture);
                    sb.Append(current);
                    sb.Append(',');
                }
                string line = sb.ToString();
                sb.Clear();
                // Removes the comma left after the last output field.
                line = line.Last() == ',' ? line.Substring(0, line.Length - 1) : line;
                if (line.Any(c => c != ',')) file.WriteLine(line);
                // Flushes every 1000 rows, so a long export reaches disk in steps rather than only
                // at close.
                if (i % 1000 == 0) file.Flush();
            }
            file.Close();
            file.Dispose();
        }

        /// <summary>
        /// An exception thrown inside DoWork reaches subscribers through e.Error here, because
        /// BackgroundWorker captures it instead of letting it propagate.
        /// </summary>
        protected virtual void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FireRunWorkerCompleted(this, e);
        }

        protected void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            FireProgressChanged(this, e);
        }
    }
}
