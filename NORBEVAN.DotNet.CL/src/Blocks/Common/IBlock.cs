/*
 * Contract for a block in a flow graph: each input slot is bound to a (source block, output index)
 * pair, configuration is held as strings, and results come back as arrays of doubles, one per
 * output, alongside a time Indexer. InitiateExecution starts execution, and progress and
 * completion are reported through the BackgroundWorker-style ProgressChanged and
 * RunWorkerCompleted events.
 */
using System;
using System.ComponentModel;
using FlowGraph;
using NORBEVAN.DotNet.CL.Utilities.Time;

namespace NORBEVAN.DotNet.CL.Blocks.Common {
  public interface IBlock {
    Document Document { get; set; }
    int Id { get; set; }
    bool IsBusy { get; }
    bool IsReady { get; }

    void SetInput(int i, Tuple<IBlock, int> source);
    void UnsetInput(int i);

    Tuple<IBlock, int>[] Inputs { get; set; }

    string[] Parameters { get; set; }

    Indexer Ixr { get; }

    void InitiateExecution();
    void CancelAsync();

    int[] Length { get; }

    double[][] Outputs { get; }
    double[] this[int key] { get; }

    event RunWorkerCompletedEventHandler RunWorkerCompleted;
    event ProgressChangedEventHandler ProgressChanged;

    int X { get; set; }
    int Y { get; set; }

    string Title { get; }

    string Comment { get; set; }

    string ParametersString { get; }

    BlockTypeDesctiptor BlockTypeDesctiptor { get; }
    FlowGraphNodeDescriptor FlowGraphNodeDescriptor { get; }

    void Reset();

    int CurrentRowsCount { get; }

    string[] InvalidParametersReview { get; }
    string[] InvalidInputsReview { get; }
  }
}
