// Stand-in for the Encog library's BasicNetwork: a feed-forward network that the neuro block runs.
// Only the members that the block calls are here.
using System;
using System.Linq;

namespace Encog.Neural.Networks
{
    public class BasicNetwork
    {
        private readonly int[] _layers;
        private readonly Func<double, double> _activation;
        private readonly double[] _weights;

        /// <summary>
        /// layers gives the neuron count of each layer, input layer first. weights lists, layer
        /// after layer and neuron after neuron, each neuron's input weights and then its bias.
        /// </summary>
        public BasicNetwork(int[] layers, Func<double, double> activation, double[] weights)
        {
            if (layers == null || layers.Length < 2 || layers.Any(n => n < 1))
                throw new ArgumentException("A network needs at least two layers of one neuron or more");
            var expected = 0;
            for (var l = 1; l < layers.Length; l++)
                expected += layers[l] * (layers[l - 1] + 1);
            if (weights == null || weights.Length != expected)
                throw new ArgumentException("The network needs " + expected + " weights");
            _layers = layers;
            _activation = activation;
            _weights = weights;
        }

        public int OutputCount { get { return _layers[_layers.Length - 1]; } }

        public void Compute(double[] input, double[] output)
        {
            if (input == null || input.Length != _layers[0])
                throw new ArgumentException("The network takes " + _layers[0] + " inputs");
            var values = input;
            var w = 0;
            for (var l = 1; l < _layers.Length; l++)
            {
                var next = new double[_layers[l]];
                for (var n = 0; n < next.Length; n++)
                {
                    var sum = 0.0;
                    foreach (var value in values)
                        sum += value * _weights[w++];
                    next[n] = _activation(sum + _weights[w++]);
                }
                values = next;
            }
            Array.Copy(values, output, Math.Min(values.Length, output.Length));
        }
    }
}
