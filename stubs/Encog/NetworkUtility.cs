// Stand-in for the Encog library's network loader. It reads this stand-in's own plain-text .eg
// format, one key=value line each:
//   layers=2,3,1          neuron counts, input layer first
//   activation=sigmoid    or tanh, or linear; applied in every layer after the input
//   weights=...           comma-separated; layer after layer, neuron after neuron, each neuron's
//                         input weights and then its bias
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Encog.Neural.Networks;

namespace Encog.Util.NetworkUtil
{
    public static class NetworkUtility
    {
        public static BasicNetwork LoadNetwork(string file)
        {
            var entries = new Dictionary<string, string>();
            foreach (var line in File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0))
            {
                var separator = line.IndexOf('=');
                if (separator < 1)
                    throw new FormatException("Not a key=value line: " + line);
                entries[line.Substring(0, separator).Trim().ToLowerInvariant()] = line.Substring(separator + 1).Trim();
            }
            if (!entries.ContainsKey("layers") || !entries.ContainsKey("activation") || !entries.ContainsKey("weights"))
                throw new FormatException("An .eg file needs the layers, activation and weights lines");

            var layers = entries["layers"].Split(',').Select(s => int.Parse(s.Trim(), CultureInfo.InvariantCulture)).ToArray();
            var weights = entries["weights"].Split(',').Select(s => double.Parse(s.Trim(), CultureInfo.InvariantCulture)).ToArray();
            return new BasicNetwork(layers, Activation(entries["activation"]), weights);
        }

        private static Func<double, double> Activation(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "sigmoid": return x => 1.0 / (1.0 + Math.Exp(-x));
                case "tanh": return Math.Tanh;
                case "linear": return x => x;
                default: throw new FormatException("Unknown activation: " + name);
            }
        }
    }
}
