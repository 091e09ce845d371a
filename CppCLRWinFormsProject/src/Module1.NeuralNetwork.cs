using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// One weight per input sample, then the bias as the last element.
/// </summary>
internal struct Perceptron {
    public NativeInteropTypes.DoubleVector weights;
}

/// <summary>
/// One perceptron per sensor.
/// </summary>
internal unsafe struct NeuralNetwork {
    public int sensorCount;
    public Perceptron* perceptrons;
}

internal partial class Module1 {
    /// <summary>
    /// A network of sensorCount perceptrons with inputCount weights and a bias each, all 0.
    /// </summary>
    internal static unsafe NeuralNetwork* NeuralNetworkCreate(int sensorCount, ulong inputCount) {
      NeuralNetwork* network = (NeuralNetwork*)Marshal.AllocHGlobal(sizeof(NeuralNetwork)).ToPointer();
      network->sensorCount = sensorCount;
      network->perceptrons = (Perceptron*)Marshal.AllocHGlobal(sizeof(Perceptron) * sensorCount).ToPointer();
      for (int i = 0; i < sensorCount; i++) {
        network->perceptrons[i] = new Perceptron();
        for (ulong j = 0ul; j <= inputCount; j++) {
          VectorPushBack(&network->perceptrons[i].weights, 0d);
        }
      }
      return network;
    }

    internal static unsafe void NeuralNetworkFree(NeuralNetwork* network) {
      for (int i = 0; i < network->sensorCount; i++) {
        VectorFree(&network->perceptrons[i].weights);
      }
      Marshal.FreeHGlobal(new IntPtr(network->perceptrons));
      Marshal.FreeHGlobal(new IntPtr(network));
    }

    /// <summary>
    /// One step of the delta rule for every sensor of report that the network has a perceptron
    /// for: err = target - output, each weight += rate * err * input, bias += rate * err.
    /// </summary>
    internal static unsafe void NeuralNetworkTrain(NeuralNetwork* network, measurements_t* report, double target, double rate) {
      for (int i = 0; i < network->sensorCount && i < report->sensorCount; i++) {
        NativeInteropTypes.DoubleVector* weights = &network->perceptrons[i].weights;
        NativeInteropTypes.DoubleVector* inputs = &report->sensors[i];
        double error = target - ComputeOutput(&network->perceptrons[i], inputs);
        for (ulong j = 0ul; j < VectorSize(inputs) && j < VectorSize(weights) - 1ul; j++) {
          *VectorAt(weights, j) = *VectorAt(weights, j) + rate * error * *VectorAt(inputs, j);
        }
        *VectorBack(weights) = *VectorBack(weights) + rate * error;
      }
    }

    /// <summary>
    /// Writes one line per perceptron: its weights, then its bias, space separated.
    /// </summary>
    internal static unsafe void NeuralNetworkWrite(NeuralNetwork* network, string file) {
      using (StreamWriter writer = new StreamWriter(file)) {
        for (int i = 0; i < network->sensorCount; i++) {
          NativeInteropTypes.DoubleVector* weights = &network->perceptrons[i].weights;
          for (ulong j = 0ul; j < VectorSize(weights); j++) {
            writer.Write((j > 0ul ? " " : "") + VectorAt(weights, j)->ToString("R", CultureInfo.InvariantCulture));
          }
          writer.WriteLine();
        }
      }
    }

    /// <summary>
    /// Reads a network that NeuralNetworkWrite wrote; returns null when a value is not a number.
    /// </summary>
    internal static unsafe NeuralNetwork* NeuralNetworkRead(string file) {
      List<string[]> lines = new List<string[]>();
      foreach (string line in File.ReadAllLines(file)) {
        if (line.Trim().Length > 0) {
          lines.Add(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
        }
      }
      NeuralNetwork* network = NeuralNetworkCreate(lines.Count, 0ul);
      for (int i = 0; i < lines.Count; i++) {
        VectorFree(&network->perceptrons[i].weights);
        foreach (string text in lines[i]) {
          double value;
          if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
            NeuralNetworkFree(network);
            return null;
          }
          VectorPushBack(&network->perceptrons[i].weights, value);
        }
      }
      return network;
    }
}
