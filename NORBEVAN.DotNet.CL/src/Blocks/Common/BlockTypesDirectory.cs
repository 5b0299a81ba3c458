/*
 * Holds the fixed catalogue of block types and turns a type name into one of three things: its
 * descriptor, a new block instance or a ready-made graph node. One shared instance, reached
 * through GetInstance, owns a list of descriptors. Each descriptor gives a type's names, its
 * counts of parameters, inputs and outputs, their labels and which of them are mandatory. Lookups
 * filter that list by one of three name kinds and allow at most one match. BlockFactory maps a
 * uniform name straight to a constructor, so it and the descriptor list have to be kept in step by
 * hand. FlowGraphNodeFactory reads a descriptor to size and label the node it builds, and can also
 * add that node to the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORBEVAN.DotNet.CL.Blocks.Common
{
    /// <summary>
    /// Sealed with a private constructor, so the only instance is the one created by the nested
    /// holder class. Every caller of GetInstance therefore sees the same descriptor list, including
    /// any change made to it.
    /// </summary>
    public sealed class BlockTypesDirectory
    {
        /// <summary>
        /// Descriptors are listed in the order BlockTypes returns them, primitives first and
        /// processing blocks after. Within one entry the label and mandatoriness arrays are
        /// positional: element i of InputMandatoriness belongs to input i of InputLabels. So the
        /// diff entry's { true, false } marks its Base input as optional, and DiffBlock treats a
        /// missing second input as absent. A null array stands for no labels or no mandatoriness
        /// data. Each UniformName must be unique, because FindBlockTypeByName throws when two
        /// entries match. Each also needs a matching case in BlockFactory, or that factory returns
        /// null for it.
        /// </summary>
        readonly List<BlockTypeDesctiptor> _blockTypes =
            (new[]
            {
                // Primitive
                new BlockTypeDesctiptor
                {
                    // The input entry is the only one with IsInputBlock set: it takes no inputs,
                    // exposes six outputs and requires all seven of its parameters. Its six output
                    // labels come back as the first six input labels of the output entry, which is
                    // the only one with IsOutputBlock set. These two flags choose the node icon in
                    // FlowGraphNodeFactory.
                    UniformName = "input",
                    PrettyName = "Input",
                    TypeName = "InputBlock",
                    ParametersQty = 7,
                    InputsQty = 0,
                    OutputsQty = 6,
                    ParameterLabels = new[]
                    {
                        "Ss",
                        "Bs",
                        "NSym",
                        "DSym",
                        "Tfr",
                        "FDt",
                        "LDt",
                    },
                    InputLabels = null,
                    OutputLabels = new[]
                    {
                        "Opv",
                        "Hiv",
                        "Lov",
                        "Clv",
                        "Vlv",
                        "Iss",
                    },
                    ParameterMandatoriness = new[] { true, true, true, true, true, true, true },
                    InputMandatoriness = null,
                    IsInputBlock = true,
                    IsOutputBlock = false,
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "output",
                    PrettyName = "Output",
                    TypeName = "OutputBlock",
                    ParametersQty = 0,
                    InputsQty = 24,
                    OutputsQty = 0,
                    ParameterLabels = new[] { "Factor" },
                    InputLabels = new[]
                    {
                        "Opv",
                        "Hiv",
                        "Lov",
                        "Clv",
                        "Vlv",
                        "Iss",
                        "Y00",
                        "Y01",
                        "Y02",
                        "Y03",
                        "Y04",
                        "Y05",
                        "Y10",
                        "Y11",
                        "Y12",
                        "Y13",
                        "Y14",
                        "Y15",
                        "Y20",
                        "Y21",
                        "Y22",
                        "Y23",
                        "Y24",
                        "Y25",
                    },
                    OutputLabels = null,
                    ParameterMandatoriness = null,
                    InputMandatoriness = null,
                    IsInputBlock = false,
                    IsOutputBlock = true
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "const",
                    PrettyName = "A constant line",
                    TypeName = "ConstBlock",
                    ParametersQty = 1,
                    InputsQty = 1,
                    OutputsQty = 1,
                    ParameterLabels = new[] { "d" },
                    InputLabels = new[] { "Raw" },
                    OutputLabels = new[] { "Const" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "diff",
                    PrettyName = "Difference",
                    TypeName = "DiffBlock",
                    ParametersQty = 1,
                    InputsQty = 2,
                    OutputsQty = 1,
                    ParameterLabels = new[] { "Item" },
                    InputLabels = new[]
                    {
                        "Raw",
                        "Base"
                    },
                    OutputLabels = new[] { "Diff" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true, false },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "div",
                    PrettyName = "Division",
                    TypeName = "DivBlock",
                    ParametersQty = 1,
                    InputsQty = 2,
                    OutputsQty = 1,
                    ParameterLabels = new[] { "Divisor" },
                    InputLabels = new[]
                    {
                        "Divident",
                        "Divisor"
                    },
                    OutputLabels = new[] { "Ratio" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true, false },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "gap",
                    PrettyName = "Gap size",
                    TypeName = "GapBlock",
                    ParametersQty = 0,
                    InputsQty = 2,
                    OutputsQty = 1,
                    ParameterLabels = null,
                    InputLabels = new[]
                    {
                        "Opv",
                        "Clv",
                    },
                    OutputLabels = new[] { "gap" },
                    ParameterMandatoriness = null,
                    InputMandatoriness = new[] { true, true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "minmax",
                    PrettyName = "Minimum and maximum",
                    TypeName = "MinMaxBlock",
                    ParametersQty = 1,
                    InputsQty = 1,
                    OutputsQty = 2,
                    ParameterLabels = new[] { "n" },
                    InputLabels = new[] { "Raw" },
                    OutputLabels = new[]
                    {
                        "Min",
                        "Max"
                    },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "mnzes",
                    PrettyName = "Moving-range zero-based oscillation normalization",
                    TypeName = "MnzesBlock",
                    ParametersQty = 1,
                    InputsQty = 1,
                    OutputsQty = 1,
                    ParameterLabels = new[] { "N" },
                    InputLabels = new[] { "Raw" },
                    OutputLabels = new[] { "Normalized" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "mono",
                    PrettyName = "A diagonal line",
                    TypeName = "MonoBlock",
                    ParametersQty = 1,
                    InputsQty = 1,
                    OutputsQty = 1,
                    ParameterLabels = new[] { "Slope" },
                    InputLabels = new[] { "Raw" },
                    OutputLabels = new[] { "Mono" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "multi",
                    PrettyName = "Multiplication",
                    TypeName = "MultiBlock",
                    ParametersQty = 1,
                    InputsQty = 2,
                    OutputsQty = 1,
                    ParameterLabels = new[] { "Quotient" },
                    InputLabels = new[]
                    {
                        "Raw",
                        "Quotient"
                    },
                    OutputLabels = new[] { "Product" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true, false },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "neuro",
                    PrettyName = "Neural network",
                    TypeName = "NeuroBlock",
                    ParametersQty = 1,
                    InputsQty = 10,
                    OutputsQty = 10,
                    ParameterLabels = null,
                    InputLabels = null,
                    OutputLabels = null,
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "nzes",
                    PrettyName = "Zero-based oscillation normalization",
                    TypeName = "NzesBlock",
                    ParametersQty = 1,
                    InputsQty = 1,
                    OutputsQty = 1,
                    ParameterLabels = new[] { "InpLim" },
                    InputLabels = new[] { "Raw" },
                    OutputLabels = new[] { "Normalized" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "shift",
                    PrettyName = "Time shift",
                    TypeName = "ShiftBlock",
                    ParametersQty = 1,
                    InputsQty = 1,
                    OutputsQty = 1,
                    ParameterLabels = new[] { "Offset" },
                    InputLabels = new[] { "Raw" },
                    OutputLabels = new[] { "Shifted" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "sum",
                    PrettyName = "Addition",
                    TypeName = "SumBlock",
                    ParametersQty = 1,
                    InputsQty = 2,
                    OutputsQty = 1,
                    ParameterLabels = null,
                    InputLabels = new[]
                    {
                        "a",
                        "b"
                    },
                    OutputLabels = new[] { "differences" },
                    ParameterMandatoriness = null,
                    InputMandatoriness = new[] { true, true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "tr",
                    PrettyName = "True range",
                    TypeName = "TrBlock",
                    ParametersQty = 1,
                    InputsQty = 4,
                    OutputsQty = 1,
                    ParameterLabels = null,
                    InputLabels = new[]
                    {
                        "Opv",
                        "Hiv",
                        "Lov",
                        "Clv"
                    },
                    OutputLabels = new[] { "tr" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true, true, true, true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                // Processing
                 new BlockTypeDesctiptor
                {
                    UniformName = "atr",
                    PrettyName = "Average True Range",
                    TypeName = "AtrBlock",
                    ParametersQty = 1,
                    InputsQty = 4,
                    OutputsQty = 1,
                    ParameterLabels = null,
                    InputLabels = new[]
                    {
                        "Opv",
                        "Hiv",
                        "Lov",
                        "Clv"
                    },
                    OutputLabels = new[] { "atr" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true, true, true, true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "ehlersfisher",
                    PrettyName = "John Ehlers Fisher transformation indicator",
                    TypeName = "EhlersFisherBlock",
                    ParametersQty = 1,
                    InputsQty = 1,
                    OutputsQty = 1,
                    ParameterLabels = new[] { "N" },
                    InputLabels = new[] { "Raw" },
                    OutputLabels = new[] { "Smooth" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "fisher",
                    PrettyName = "Fisher transformation",
                    TypeName = "FisherBlock",
                    ParametersQty = 0,
                    InputsQty = 1,
                    OutputsQty = 1,
                    ParameterLabels = null,
                    InputLabels = new[] { "Raw" },
                    OutputLabels = new[] { "Smooth" },
                    ParameterMandatoriness = null,
                    InputMandatoriness = new[] { true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "lf",
                    PrettyName = "Laguerre filter",
                    TypeName = "LfBlock",
                    ParametersQty = 1,
                    InputsQty = 1,
                    OutputsQty = 1,
                    ParameterLabels = new[] { "γ" },
                    InputLabels = new[] { "Raw" },
                    OutputLabels = new[] { "Smooth" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "mppm",
                    PrettyName = "Manipulation-Proof Performance Measure",
                    TypeName = "MppmBlock",
                    ParametersQty = 3,
                    InputsQty = 2,
                    OutputsQty = 1,
                    ParameterLabels = new[]
                    {
                        "n",
                        "ρ",
                        "Δt",
                    },
                    InputLabels = new[]
                    {
                        "pr",
                        "rr",
                    },
                    OutputLabels = new[] { "r" },
                    ParameterMandatoriness = new[] { true, true, true, },
                    InputMandatoriness = new[] { true, true, },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "pearson",
                    PrettyName = "Pearson product-moment correlation coefficient",
                    TypeName = "PearsonBlock",
                    ParametersQty = 1,
                    InputsQty = 2,
                    OutputsQty = 1,
                    ParameterLabels = new[]
                    {
                        "n",
                    },
                    InputLabels = new[]
                    {
                        "pr",
                        "rr",
                    },
                    OutputLabels = new[] { "r" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true, true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "sharpe",
                    PrettyName = "Sharpe ratio",
                    TypeName = "SharpeBlock",
                    ParametersQty = 1,
                    InputsQty = 2,
                    OutputsQty = 1,
                    ParameterLabels = new[] { "n", },
                    InputLabels = new[]
                    {
                        "pr",
                        "rr",
                    },
                    OutputLabels = new[] { "r" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true, true, },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "sma",
                    PrettyName = "Simple moving average",
                    TypeName = "SmaBlock",
                    ParametersQty = 1,
                    InputsQty = 1,
                    OutputsQty = 1,
                    ParameterLabels = new[]
                    {
                        "n",
                    },
                    InputLabels = new[]
                    {
                        "Raw"
                    },
                    OutputLabels = new[] { "Smooth" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "sortino",
                    PrettyName = "Sortino ratio",
                    TypeName = "SortinoBlock",
                    ParametersQty = 1,
                    InputsQty = 2,
                    OutputsQty = 1,
                    ParameterLabels = new[]
                    {
                        "n",
                    },
                    InputLabels = new[]
                    {
                        "pr",
                        "rr",
                    },
                    OutputLabels = new[] { "r" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true, true, },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "spearman",
                    PrettyName = "Spearman's rank correlation coefficient",
                    TypeName = "SpearmanBlock",
                    ParametersQty = 1,
                    InputsQty = 2,
                    OutputsQty = 1,
                    ParameterLabels = new[]
                    {
                        "n",
                    },
                    InputLabels = new[]
                    {
                        "a",
                        "b",
                    },
                    OutputLabels = new[] { "r" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true, true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
                new BlockTypeDesctiptor
                {
                    UniformName = "stdev",
                    PrettyName = "Standard deviation",
                    TypeName = "StDevBlock",
                    ParametersQty = 1,
                    InputsQty = 1,
                    OutputsQty = 1,
                    ParameterLabels = new[]
                    {
                        "n",
                    },
                    InputLabels = new[]
                    {
                        "Raw"
                    },
                    OutputLabels = new[] { "StDev" },
                    ParameterMandatoriness = new[] { true },
                    InputMandatoriness = new[] { true },
                    IsInputBlock = false,
                    IsOutputBlock = false
                },
            }).ToList();

        /// <summary>
        /// Private, so instances come only from the nested holder; no setup is needed here because
        /// the field initializer builds the descriptor list.
        /// </summary>
        BlockTypesDirectory()
        {
        }

        /// <summary>
        /// Returns the single shared instance; the CLR runs the holder's static field initializer
        /// only once, so concurrent first calls still get the same object.
        /// </summary>
        public static BlockTypesDirectory GetInstance()
        {
            return NestedBlockTypesDirectory.BlockTypesDirectory;
        }

        /// <summary>
        /// Exposes the live list rather than a copy, so adding, removing or reordering entries
        /// through it changes what every lookup and FlowGraphNodeFactory see.
        /// </summary>
        public List<BlockTypeDesctiptor> BlockTypes
        {
            get { return _blockTypes; }
        }

        /// <summary>
        /// Finds the descriptor whose name of the chosen kind equals name, using ordinal,
        /// case-sensitive string equality. For example FindBlockTypeByName("sma") and
        /// FindBlockTypeByName("SmaBlock", NameType.Name) both give the SmaBlock descriptor, while
        /// "Sma" gives null. It returns null when nothing matches and throws when more than one
        /// entry matches, so a non-null result is always the only candidate.
        /// </summary>
        public BlockTypeDesctiptor FindBlockTypeByName(string name, NameType nameType = NameType.UniformName)
        {
            // Kept as a deferred LINQ query; no filtering happens until ToArray below.
            IEnumerable<BlockTypeDesctiptor> blockTypes;

            switch (nameType)
            {
                case NameType.UniformName:
                    // Matches the short lower-case key, such as "tr", that BlockFactory also
                    // switches on.
                    blockTypes = BlockTypes.Where(blockType => blockType.UniformName == name);
                    break;

                case NameType.Name:
                    // Compares against TypeName, the bare class name such as "TrBlock", not a
                    // namespace-qualified one.
                    blockTypes = BlockTypes.Where(blockType => blockType.TypeName == name);
                    break;

                case NameType.FullName:
                    // Compares against TypeFullName as the descriptor reports it; none of the
                    // entries above assigns it directly.
                    blockTypes = BlockTypes.Where(blockType => blockType.TypeFullName == name);
                    break;

                // Reached only for a value outside the three named members, for example an integer
                // cast to NameType.
                default:
                    throw new ArgumentException("Unsupported argument value");
            }

            // Materialising the matches lets the count be checked once, and the single element is
            // then returned without running the filter again.
            var result = blockTypes.ToArray();

            // Zero matches is an ordinary miss and yields null. Two or more mean the directory
            // itself holds duplicate names, which is treated as an error rather than picking one.
            switch (result.Length)
            {
                case 0:
                    return null;

                case 1:
                    return result[0];

                default:
                    throw new Exception("More than one result found when one or zero expected");
            }
        }

        /// <summary>
        /// Converts a class name to its uniform name, for example "DiffBlock" to "diff". An unknown
        /// name, or a uniform name passed in by mistake, yields null rather than an exception;
        /// duplicate class names would still throw from FindBlockTypeByName.
        /// </summary>
        public string BlockTypeNameToUniformName(string name)
        {
            var blockType = FindBlockTypeByName(name, NameType.Name);

            return blockType != null ? blockType.UniformName : null;
        }

        /// <summary>
        /// Accepts either kind of name: the class name is tried first and the uniform name only
        /// when that fails, so this["GapBlock"] and this["gap"] both give the GapBlock descriptor.
        /// If one entry's TypeName ever equalled another's UniformName, the TypeName match would
        /// win. Returns null when neither lookup matches.
        /// </summary>
        public BlockTypeDesctiptor this[string name]
        {
            get
            {
                // The second lookup runs only when the first returned null; an exception thrown by
                // the first lookup is not caught, so the fallback does not run in that case.
                return FindBlockTypeByName(name, NameType.Name)
                       ?? FindBlockTypeByName(name, NameType.UniformName);
            }
        }

        /// <summary>
        /// Creates a fresh block for a uniform name through a fixed switch that does not consult
        /// the descriptor list, so "input" gives a new InputBlock on each call. Matching is
        /// case-sensitive and only uniform names work: "InputBlock" or "Input" fall through every
        /// case and the method returns null.
        /// </summary>
        public IBlock BlockFactory(string type)
        {
            // Stays null when no case matches, and that null is what the caller receives for an
            // unknown type.
            Block result = null;

            switch (type)
            {
                // Primitive
                case "input":
                    // Input and output blocks come from their own namespaces; the remaining cases
                    // are split between Primitive and Processing, following the same grouping as
                    // the descriptor list.
                    result = new Input.InputBlock();
                    break;

                case "output":
                    result = new Output.OutputBlock();
                    break;

                case "const":
                    result = new Primitive.ConstBlock();
                    break;

                case "diff":
                    result = new Primitive.DiffBlock();
                    break;

                case "div":
                    result = new Primitive.DivBlock();
                    break;

                case "gap":
                    result = new Primitive.GapBlock();
                    break;

                case "minmax":
                    result = new Primitive.MinMaxBlock();
                    break;

                case "mnzes":
                    result = new Primitive.MnzesBlock();
                    break;

                case "mono":
                    result = new Primitive.MonoBlock();
                    break;

                case "multi":
                    result = new Primitive.MultiBlock();
                    break;

                case "neuro":
                    result = new Primitive.NeuroBlock();
                    break;

                case "nzes":
                    result = new Primitive.NzesBlock();
                    break;

                case "shift":
                    result = new Primitive.ShiftBlock();
                    break;

                case "sum":
                    result = new Primitive.SumBlock();
                    break;

                case "tr":
                    result = new Primitive.TrBlock();
                    break;

                // Processing
                case "atr":
                    // Each processing case key equals the UniformName of one descriptor in the
                    // second group of the list.
                    result = new Processing.AtrBlock();
                    break;

                case "ehlersfisher":
                    result = new Processing.EhlersFisherBlock();
                    break;

                case "fisher":
                    result = new Processing.FisherBlock();
                    break;

                case "lf":
                    result = new Processing.LfBlock();
                    break;

                case "mppm":
                    result = new Processing.MppmBlock();
                    break;

                case "pearson":
                    result = new Processing.PearsonBlock();
                    break;

                case "sharpe":
                    result = new Processing.SharpeBlock();
                    break;

                case "sma":
                    result = new Processing.SmaBlock();
                    break;

                case "sortino":
                    result = new Processing.SortinoBlock();
                    break;

                case "spearman":
                    result = new Processing.SpearmanBlock();
                    break;

                case "stdev":
                    result = new Processing.StDevBlock();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Builds a graph node for a block type named by either its class name or its uniform name.
        /// The node's title, size, input and output counts and labels come from the descriptor. It
        /// returns null without touching control when the type is unknown. Otherwise control must
        /// not be null, because its Model is read to build the node. With autoAdd left true the
        /// node is also added to control before being returned.
        /// </summary>
        public FlowGraph.FlowGraphNode FlowGraphNodeFactory(string type, int x, int y, FlowGraph.FlowGraphView control,
            bool designerMode = true, bool autoAdd = true)
        {
            // Uses the indexer, so either name kind is accepted here, unlike BlockFactory.
            var blockType = this[type];

            if (blockType == null)
            {
                return null;
            }

            // The title is always the uniform name, whichever name was passed in. Width and Height
            // come from the descriptor, although none of the entries above assigns them. The icon
            // is the datasource image for the input type, the plot image for the output type and
            // the gears image for every other type.
            var nodeDescriptor = new FlowGraph.FlowGraphNodeDescriptor
            {
                Title = blockType.UniformName,
                Icon =
                    blockType.IsInputBlock ?
                        Properties.Resources.datasource.ToBitmap() :
                            blockType.IsOutputBlock ?
                                Properties.Resources.plot.ToBitmap() :
                                Properties.Resources.gears.ToBitmap(),
                Height = blockType.Height,
                Width = blockType.Width,
                InputsQty = blockType.InputsQty,
                InputLabels = blockType.InputLabels,
                OutputsQty = blockType.OutputsQty,
                OutputLabels = blockType.OutputLabels
            };

            // In designer mode x and y are stored as given. Otherwise they are passed, together
            // with control, to the descriptor's SetControlCoordinates instead of being assigned
            // directly.
            if (designerMode)
            {
                nodeDescriptor.X = x;
                nodeDescriptor.Y = y;
            }
            else
            {
                nodeDescriptor.SetControlCoordinates(x, y, control);
            }

            // The node is bound to the control's model whether or not it is added to the view.
            var result = new FlowGraph.FlowGraphNode(nodeDescriptor, control.Model);

            // With autoAdd false the node exists only in the returned object, and adding it to the
            // view is left to the caller.
            if (autoAdd)
            {
                control.AddNode(result);
            }

            // Returned whether or not it was added, so the caller can keep a reference in both
            // modes.
            return result;
        }

        /// <summary>
        /// Holds the single instance in a static readonly field, so it is created during type
        /// initialization and cannot be replaced afterwards.
        /// </summary>
        class NestedBlockTypesDirectory
        {
            internal static readonly BlockTypesDirectory BlockTypesDirectory = new BlockTypesDirectory();
        }

        /// <summary>
        /// Selects which descriptor property FindBlockTypeByName compares: UniformName matches
        /// UniformName, Name matches TypeName and FullName matches TypeFullName.
        /// </summary>
        public enum NameType
        {
            UniformName,
            Name,
            FullName
        }
    }
}
