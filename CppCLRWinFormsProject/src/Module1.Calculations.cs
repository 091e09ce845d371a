using System;

internal partial class Module1 {
    internal static unsafe void calculateAmplitude(NativeInteropTypes.DoubleVector* x, double* max, double* min) {
      *max = double.NegativeInfinity;
      *min = double.PositiveInfinity;
      for (ulong i = 0ul; i < VectorSize(x); i++) {
        *max = Math.Max(*max, *VectorAt(x, i));
        *min = Math.Min(*min, *VectorAt(x, i));
      }
    }

    internal static unsafe double calculateMean(NativeInteropTypes.DoubleVector* x) {
      double sum = 0d;
      for (ulong i = 0ul; i < VectorSize(x); i++) {
        sum = sum + *VectorAt(x, i);
      }
      return sum / VectorSize(x);
    }

    /// <summary>
    /// The middle value of a sorted copy, or the mean of the two middle values for an even count.
    /// </summary>
    internal static unsafe double calculateMedian(NativeInteropTypes.DoubleVector* x) {
      double[] sorted = new double[VectorSize(x)];
      for (ulong i = 0ul; i < VectorSize(x); i++) {
        sorted[i] = *VectorAt(x, i);
      }
      Array.Sort(sorted);
      int middle = sorted.Length / 2;
      return sorted.Length % 2 == 1 ? sorted[middle] : (sorted[middle - 1] + sorted[middle]) / 2d;
    }

    /// <summary>
    /// The population deviation around the given mean.
    /// </summary>
    internal static unsafe double calculateStandardDeviation(NativeInteropTypes.DoubleVector* x, double mean) {
      double variance = 0d;
      for (ulong i = 0ul; i < VectorSize(x); i++) {
        variance = variance + Power(*VectorAt(x, i) - mean, 2);
      }
      return sqrt(variance / VectorSize(x));
    }

    /// <summary>
    /// Trapezoid rule: the sum of (x[i-1] + x[i]) / 2 * dt.
    /// </summary>
    internal static unsafe double calculateTrapezoidalArea(NativeInteropTypes.DoubleVector* x, double dt) {
      double area = 0d;
      for (ulong i = 1ul; i < VectorSize(x); i++) {
        area = area + (*VectorAt(x, i - 1ul) + *VectorAt(x, i)) / 2d * dt;
      }
      return area;
    }

    /// <summary>
    /// The deviation of the samples after the first baselineCount over the deviation of those
    /// first baselineCount samples.
    /// </summary>
    internal static unsafe double calculateRatioOfStandardDeviations(NativeInteropTypes.DoubleVector* x, ulong baselineCount) {
      NativeInteropTypes.DoubleVector baseline = new NativeInteropTypes.DoubleVector();
      NativeInteropTypes.DoubleVector rest = new NativeInteropTypes.DoubleVector();
      for (ulong i = 0ul; i < VectorSize(x); i++) {
        VectorPushBack(i < baselineCount ? &baseline : &rest, *VectorAt(x, i));
      }
      double ratio = calculateStandardDeviation(&rest) / calculateStandardDeviation(&baseline);
      VectorFree(&baseline);
      VectorFree(&rest);
      return ratio;
    }

    /// <summary>
    /// Gradients (x[i] - x[i-1]) / dt: their largest and smallest value, and their standard
    /// deviation as the smoothness.
    /// </summary>
    internal static unsafe void calculateGradients(NativeInteropTypes.DoubleVector* x, double dt, double* maxGradient, double* minGradient, double* smoothness) {
      NativeInteropTypes.DoubleVector gradients = new NativeInteropTypes.DoubleVector();
      for (ulong i = 1ul; i < VectorSize(x); i++) {
        VectorPushBack(&gradients, (*VectorAt(x, i) - *VectorAt(x, i - 1ul)) / dt);
      }
      calculateAmplitude(&gradients, maxGradient, minGradient);
      *smoothness = calculateStandardDeviation(&gradients, calculateMean(&gradients));
      VectorFree(&gradients);
    }

    /// <summary>
    /// The sum of sqrt(dt^2 + (x[i] - x[i-1])^2).
    /// </summary>
    internal static unsafe double calculateCurveLength(NativeInteropTypes.DoubleVector* x, double dt) {
      double length = 0d;
      for (ulong i = 1ul; i < VectorSize(x); i++) {
        length = length + sqrt(dt * dt + Power(*VectorAt(x, i) - *VectorAt(x, i - 1ul), 2));
      }
      return length;
    }
}
