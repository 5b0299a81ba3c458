/*
 * Holds the metadata of one block type: its names, the counts, labels and mandatoriness of its
 * parameters, inputs and outputs, and a node size derived from those counts.
 */
using System;

namespace NORBEVAN.DotNet.CL.Blocks.Common
{
    public class BlockTypeDesctiptor
    {
        public string UniformName { get; set; }
        public string PrettyName { get; set; }
        public string TypeName { get; set; }
        public string TypeFullName { get; set; }
        public string TypeNamespace { get; set; }
        public int ParametersQty { get; set; }
        public int InputsQty { get; set; }
        public int OutputsQty { get; set; }
        
        public string[] ParameterLabels { get; set; }
        public string[] InputLabels { get; set; }
        public string[] OutputLabels { get; set; }
        
        public bool[] ParameterMandatoriness { get; set; }
        public bool[] InputMandatoriness { get; set; }
        
        public int Width { get { return 110; } }
        public int Height
        {
            get
            {
                // Each port takes 9 units with 7 between ports, plus 30 above and 6 below. With 3
                // inputs and 1 output, the result is max(30+27+14+6, 30+9+0+6) = 77.
                var p1 = 30 + 9 * InputsQty + 7 * (InputsQty - 1) + 6;
                var p2 = 30 + 9 * OutputsQty + 7 * (OutputsQty - 1) + 6;
                return Math.Max(p1, p2);
            }
        }

        public bool IsInputBlock { get; set; }
        public bool IsOutputBlock { get; set; }
        public bool IsIntermediateBlock { get { return !IsInputBlock && !IsOutputBlock; } }
        public BlockTypeDesctiptor()
        {
        }
    }
}
