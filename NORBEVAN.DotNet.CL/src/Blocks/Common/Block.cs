/*
 * Runs one processing step of a block graph on a BackgroundWorker and starts it again when the
 * upstream blocks it depends on finish. Each input slot holds a source block whose
 * RunWorkerCompleted event this block subscribes to. When a source completes,
 * Input_RunWorkerCompleted waits until every connected source is ready and idle, takes an Ixr from
 * the first source that has one, and calls InitiateExecution. That method parses parameters,
 * checks inputs and starts the worker. DoWork, overridden by subclasses, supplies a result that
 * the completion handler stores in OutputBuffers before raising this block's own event, which in
 * turn triggers downstream blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using FlowGraph;
using NORBEVAN.DotNet.CL.Collections;
using NORBEVAN.DotNet.CL.Properties;
using NORBEVAN.DotNet.CL.Utilities.Misc;

namespace NORBEVAN.DotNet.CL.Blocks.Common
{
    public abstract class Block : IBlock
    {
        public Document Document { get; set; }
        public int Id { get; set; }

        public bool IsBusy { get; protected set; }
        public bool IsReady { get; protected set; }

        /// <summary>
        /// Replaces the source at slot i. The input array grows when needed, and the old entries
        /// are copied into the new array. For example, with two inputs and i = 4, a new array of
        /// length 5 keeps slots 0 and 1, and slots 2 and 3 stay null. A null source empties the
        /// slot without subscribing.
        /// </summary>
        public void SetInput(int i, Tuple<IBlock, int> source)
        {
            // Detach the old source first; otherwise its completion would keep triggering this
            // block after it has been replaced.
            if (!this.IsCurrentInputSetNullOrTooShort(i) && _inputs[i] != null)
            {
                UnsubscribeFromInputEvents(this._inputs[i]);
            }

            // When the array is already long enough it is reused, so the CopyTo below copies the
            // array onto itself and changes nothing.
            var currentInputs =
                this.IsCurrentInputSetNullOrTooShort(i) ?
                    new Tuple<IBlock, int>[i + 1] :
                    this._inputs;

            if (this._inputs != null)
                this._inputs.CopyTo(currentInputs, 0);

            this._inputs = currentInputs;

            this._inputs[i] = source;

            if (this._inputs[i] != null)
            {
                SubscribeToInputEvents(this._inputs[i]);
            }
        }

        /// <summary>
        /// Indexes beyond the array are ignored. The array is never shrunk, so Inputs can keep
        /// trailing null slots.
        /// </summary>
        public void UnsetInput(int i)
        {
            if (this.IsCurrentInputSetNullOrTooShort(i))
                return;

            if (this._inputs[i] != null)
            {
                UnsubscribeFromInputEvents(this._inputs[i]);
                this._inputs[i] = null;
            }
        }

        public Tuple<IBlock, int>[] Inputs
        {
            get { return _inputs; }
            // Drops every current subscription, then treats a null, empty or all-null array as no
            // inputs at all. This keeps later checks on "Inputs != null" meaning that at least one
            // source exists.
            set
            {
                if (_inputs != null)
                    foreach (var input in _inputs.Where(input => input != null))
                        UnsubscribeFromInputEvents(input);
                if (
                    value == null ||
                    value.Length < 1 ||
                    value.ToList().TrueForAll(i => i == null))
                {
                    this._inputs = null;
                    return;
                }
                this._inputs = value;
                foreach (var input in _inputs.Where(i => i != null))
                    SubscribeToInputEvents(input);
            }
        }

        public string[] Parameters { get; set; }
        public Utilities.Time.Indexer Ixr { get; protected set; }

        /// <summary>
        /// CancelAsync only sets the worker's cancellation request; a DoWork override has to check
        /// CancellationPending itself for it to take effect.
        /// </summary>
        protected readonly BackgroundWorker BackgroundWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

        protected Block()
        {
            BackgroundWorker.DoWork += DoWork;
            BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
        }

        protected virtual bool ParseParameters()
        {
            return true;
        }

        protected virtual bool CheckInputs()
        {
            return true;
        }

        /// <summary>
        /// Returns without starting when the block is already ready or running, or while any
        /// connected source is busy or not yet ready. A block with no inputs starts at once. A
        /// failed parameter or input check throws, and the message names the block type.
        /// </summary>
        public virtual void InitiateExecution()
        {
            if (this.IsReady || this.IsBusy)
                return;

            if (!this.ParseParameters())
                throw new Exception("In " + this.BlockTypeDesctiptor.UniformName);

            if (!this.CheckInputs())
                throw new Exception("In " + this.BlockTypeDesctiptor.UniformName);
            
            if (
                this.Inputs != null && this.Inputs.Length > 0 &&
                !this.Inputs.Where(input => input != null).All(input => (!input.Item1.IsBusy && input.Item1.IsReady)))
            {
                return;
            }

            IsBusy = true;
            BackgroundWorker.RunWorkerAsync();
        }

        public void CancelAsync()
        {
            BackgroundWorker.CancelAsync();
        }

        /// <summary>
        /// Gives the last defined index plus one for each output, for example 10 when the last
        /// defined index is 9, and -1 for a null buffer. When the block is not ready or has no
        /// buffers, every one of the OutputsQty entries is -1.
        /// </summary>
        public int[] Length
        {
            get
            {
                return 
                    (IsReady && 
                    OutputBuffers != null) ?
                        OutputBuffers.Select(dynamicDoubleArray => dynamicDoubleArray != null ? dynamicDoubleArray.LastDefinedElementIndex + 1 : -1).ToArray() :
                        Util.AsDefaultValueToArray(-1, BlockTypeDesctiptor.OutputsQty);
            }
        }

        /// <summary>
        /// Copies every buffer into a plain array even when the block is not ready, and keeps a
        /// null buffer as null.
        /// </summary>
        public double[][] Outputs
        {
            get
            {
                return (OutputBuffers != null) ?
                    OutputBuffers.Select(dynamicDoubleArray => dynamicDoubleArray != null ? dynamicDoubleArray.ToArray() : null).ToArray() :
                    Util.AsDefaultValueToArrayOfArrays(double.NaN, this.BlockTypeDesctiptor.OutputsQty, 0);
            }
        }

        /// <summary>
        /// Returns element key of every output in output order; this fails if OutputBuffers or any
        /// buffer in it is null.
        /// </summary>
        public double[] this[int key]
        {
            get
            {
                return OutputBuffers.Select(dynamicDoubleArray => dynamicDoubleArray[key]).ToArray();
            }
        }

        public event RunWorkerCompletedEventHandler RunWorkerCompleted;
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Replaced as a whole after each successful run; single entries may be null.
        /// </summary>
        protected DynamicDoubleArray[] OutputBuffers = null;

        private Tuple<IBlock, int>[] _inputs = null;

        public int X { get; set; }
        public int Y { get; set; }

        public string Title { get { return this.BlockTypeDesctiptor.UniformName; } }
        public string Comment { get; set; }

        /// <summary>
        /// Empty when no parameter has text. Otherwise it is the type name followed by every
        /// parameter, comma separated, with blank ones kept as empty slots: {"5", " ", "x"} gives
        /// Name(5,,x).
        /// </summary>
        public string ParametersString
        {
            get
            {
                if (Parameters == null || Parameters.Count(s => !string.IsNullOrWhiteSpace(s)) < 1)
                    return string.Empty;

                var sb = new StringBuilder();
                sb.Append(this.BlockTypeDesctiptor.UniformName);
                if (Parameters != null)
                {
                    if (Parameters.Count(s => !string.IsNullOrWhiteSpace(s)) > 0)
                    {
                        sb.Append('(');
                        for (var i = 0; i < Parameters.Length; i++)
                        {
                            var parameter = String.IsNullOrWhiteSpace(Parameters[i]) ? "" : Parameters[i];
                            if (i > 0) sb.Append(',');
                            sb.Append(parameter);
                        }
                        sb.Append(')');
                    }
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Looked up in the directory by the runtime class name on every access, not cached.
        /// </summary>
        public BlockTypeDesctiptor BlockTypeDesctiptor
        {
            get
            {
                return BlockTypesDirectory.GetInstance().FindBlockTypeByName(GetType().Name, BlockTypesDirectory.NameType.Name);
            }
        }

        /// <summary>
        /// Builds a new descriptor on every call. The icon is chosen in order: input blocks get the
        /// data source icon, otherwise output blocks get the plot icon, and all other blocks get
        /// gears. Object links the node back to this block.
        /// </summary>
        public FlowGraphNodeDescriptor FlowGraphNodeDescriptor
        {
            get
            {
                return new FlowGraphNodeDescriptor
                {
                    X = X, 
                    Y = Y, 
                    Title = this.BlockTypeDesctiptor.UniformName, 
                    Comment = ParametersString,
                    Icon =
                        this.BlockTypeDesctiptor.IsInputBlock ? 
                            Resources.datasource.ToBitmap() :
                                this.BlockTypeDesctiptor.IsOutputBlock ?
                                    Resources.plot.ToBitmap() :
                                    Resources.gears.ToBitmap(),
                    Height = this.BlockTypeDesctiptor.Height,
                    Width = this.BlockTypeDesctiptor.Width,
                    InputsQty = this.BlockTypeDesctiptor.InputsQty,
                    InputLabels = this.BlockTypeDesctiptor.InputLabels,
                    OutputsQty = this.BlockTypeDesctiptor.OutputsQty,
                    OutputLabels = this.BlockTypeDesctiptor.OutputLabels,
                    Object = this
                };
            }
        }

        /// <summary>
        /// Empties the buffers but keeps the array objects. IsBusy is left alone, so a running
        /// worker is not stopped by this.
        /// </summary>
        public virtual void Reset()
        {
            if (this.OutputBuffers != null)
            {
                foreach (var ob in this.OutputBuffers.Where(ob => ob != null))
                {
                    ob.Clear();
                }
            }

            this.IsReady = false;
        }

        /// <summary>
        /// Re-raises the event with this block as sender, so downstream handlers receive the
        /// finished block rather than the worker.
        /// </summary>
        protected virtual void FireRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (RunWorkerCompleted != null)
                RunWorkerCompleted(this, e);
        }

        protected virtual void FireProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, e);
        }

        /// <summary>
        /// The base does nothing, so e.Result stays null and the completion handler keeps the
        /// existing buffers.
        /// </summary>
        protected virtual void DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// On success, the result is accepted only as DynamicDoubleArray[] or double[][]; any other
        /// result leaves the old buffers in place but still marks the block ready. The flags are
        /// set before the event fires, so downstream blocks reading IsReady and IsBusy see the
        /// final state. On error or cancel the block becomes not ready, and the error and cancel
        /// flag are passed on.
        /// </summary>
        protected virtual void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null)
            {
                var newBuffers = e.Result as DynamicDoubleArray[];

                if (newBuffers != null)
                {
                    OutputBuffers = newBuffers;
                }
                else
                {
                    var newArrays = e.Result as double[][];
                    if (newArrays != null)
                    {
                        OutputBuffers = Util.ToDynamicDoubleArrayArray(newArrays);
                    }
                }

                IsReady = true;
                IsBusy = false;
                FireRunWorkerCompleted(this, new RunWorkerCompletedEventArgs(null, null, false));
            }
            else
            {
                IsReady = false;
                IsBusy = false;
                FireRunWorkerCompleted(this, new RunWorkerCompletedEventArgs(null, e.Error, e.Cancelled));
            }
        }

        /// <summary>
        /// Forwards the worker's progress with this block as sender.
        /// </summary>
        protected void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
                FireProgressChanged(this, new ProgressChangedEventArgs(e.ProgressPercentage, e.UserState));
        }

        /// <summary>
        /// Runs each time any source completes, including on failure, and only continues once the
        /// last source is ready. A failed source stays not ready, so the method returns there. Ixr
        /// is inherited once, from the first source in slot order that has one.
        /// </summary>
        protected virtual void Input_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Inputs != null && Inputs.Length > 0)
            {
                if (Inputs.Where(i => i != null).Any(i => !i.Item1.IsReady || i.Item1.IsBusy))
                    return;
                if (Inputs != null && Ixr == null)
                    foreach (var input in Inputs.Where(input => input != null && input.Item1.Ixr != null))
                    {
                        Ixr = input.Item1.Ixr;
                        break;
                    }
            }

            this.InitiateExecution();
        }

        protected void SubscribeToInputEvents(Tuple<IBlock, int> input)
        {
            input.Item1.RunWorkerCompleted += Input_RunWorkerCompleted;
        }

        protected void UnsubscribeFromInputEvents(Tuple<IBlock, int> input)
        {
            input.Item1.RunWorkerCompleted -= Input_RunWorkerCompleted;
        }

        /// <summary>
        /// True when slot i does not exist yet; for example, length 3 with i = 3 is true.
        /// </summary>
        protected bool IsCurrentInputSetNullOrTooShort(int i)
        {
            return this._inputs == null || this._inputs.Length < i + 1;
        }

        /// <summary>
        /// Gives the shortest Length among the non-empty buffers. Buffers of 10 and 7 give 7. The
        /// result is 0 while the block is not ready or is busy, or when every buffer is null or
        /// empty.
        /// </summary>
        public int CurrentRowsCount
        {
            get
            {
                if (!this.IsReady ||
                    this.IsBusy ||
                    this.OutputBuffers.All(ob => ob == null || ob.IsEmpty))
                {
                    return 0;
                }

                var output = this.OutputBuffers.First(ob => ob != null && !ob.IsEmpty);

                var result = output.Length;
                
                result =
                    this.OutputBuffers.
                         Where(ob => ob != null && !ob.IsEmpty).
                         Select(ob => ob.Length).
                         Concat(new[] { result }).
                         Min();

                return result;
            }
        }

        public virtual string[] InvalidParametersReview { get { return null; } }

        /// <summary>
        /// Gives one message per declared input, "Input not set" at each mandatory slot without a
        /// source and null elsewhere. The whole result is null when nothing is flagged or when the
        /// type declares no mandatoriness.
        /// </summary>
        public virtual string[] InvalidInputsReview
        {
            get
            {
                var result = new string[this.BlockTypeDesctiptor.InputsQty];

                var mandatoriness = this.BlockTypeDesctiptor.InputMandatoriness;

                if (mandatoriness == null || mandatoriness.Count() < 1)
                    return null;

                if (Inputs == null)
                {
                    for (var i = 0; i < result.Length; i++)
                        result[i] = mandatoriness[i] ? "Input not set" : null;
                    return !result.All(string.IsNullOrWhiteSpace) ? result : null;
                }

                for (var i = 0; i < result.Length; i++)
                {
                    // Slots past the end of the mandatoriness array count as optional here.
                    if (Inputs.Length <= i || Inputs[i] == null)
                    {
                        if (mandatoriness.Length > i && mandatoriness[i])
                        {
                            result[i] = "Input not set";
                            continue;
                        }
                    }
                    result[i] = null;
                }
                return !result.All(string.IsNullOrWhiteSpace) ? result : null;
            }
        }
    }
}
