/*
 * Binds C runtime math and string functions from msvcrt through P/Invoke and builds on them to
 * start the main window, evaluate a perceptron's sigmoid output, copy managed strings into a
 * native string object and compute statistics over double vectors. The vector and string helpers
 * work on raw pointers, so callers must keep the pointed-to objects alive for each call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1 {
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "sqrt", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double sqrt(double x);

    /// <summary>
    /// strlen counts bytes up to the NUL terminator, which is not included.
    /// </summary>
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strlen", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong strlen(sbyte* str);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "exp", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double exp(double x);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fabs", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double fabs(double x);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "pow", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double pow(double x, double y);

    [STAThread]
    internal static int main() {
      System.Windows.Forms.Application.EnableVisualStyles();
      // This must run before any window is created; otherwise WinForms throws
      // InvalidOperationException.
      System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
      // Run blocks until the main form closes, and main then returns 0.
      System.Windows.Forms.Application.Run(new CppCLRWinFormsProject.MainFrm());
      return 0;
    }

    internal static unsafe double ComputeOutput(Perceptron* perceptron, NativeInteropTypes.DoubleVector* inputs) {
      // The bias is the last element of the perceptron's vector and the weights sit at indices
      // 0..n-1.
      double sum = *VectorBack((NativeInteropTypes.DoubleVector*)perceptron);
      // The loop stops at the shorter of the inputs and the weights, so inputs past the last
      // weight are not read.
      for (ulong i = 0ul; i < VectorSize(inputs) && i < VectorSize((NativeInteropTypes.DoubleVector*)perceptron) - 1ul; i++) {
        // Example: weights [0.5, -1] with bias 0.2 and inputs [2, 1] give sum = 0.2 + 1 - 1 = 0.2.
        sum = sum + *VectorAtConst((NativeInteropTypes.DoubleVector*)perceptron, i) * *VectorAt(inputs, i);
      }
      // Continuing the example, a sum of 0.2 gives an output of about 0.55; every output lies
      // between 0 and 1.
      double output = Sigmoid(perceptron, sum);
      return output;
    }

    internal static unsafe double Sigmoid(Perceptron* perceptron, double x) {
      // The perceptron argument is not read. Sigmoid(0) is 0.5, and a very negative x overflows
      // exp to infinity, giving 0.
      return 1d / (1d + exp(-x));
    }

    internal static unsafe void WriteAnsiString(string s, NativeInteropTypes.NativeString* os) {
      // The copy uses the system ANSI code page and ends with a terminator, so non-ANSI characters
      // may be replaced.
      IntPtr ansi = Marshal.StringToHGlobalAnsi(s);
      sbyte* chars = (sbyte*)ansi.ToPointer();
      AssignCString(os, chars);
      // The buffer is released right after the assignment, so the chars pointer must not be kept
      // past this call.
      Marshal.FreeHGlobal(ansi);
    }

    internal static unsafe NativeInteropTypes.NativeString* AssignCString(NativeInteropTypes.NativeString* str, sbyte* ptr) {
      return AssignChars(str, ptr);
    }

    internal static unsafe NativeInteropTypes.NativeString* AssignChars(NativeInteropTypes.NativeString* str, sbyte* ptr) {
      // The length comes from strlen, so "abc" passes 3.
      return AssignChars(str, ptr, ConvertSize(CStringLength(ptr)));
    }

    internal static ulong ConvertSize(ulong length) {
      return length;
    }

    internal static unsafe ulong CStringLength(sbyte* first) {
      return strlen(first);
    }

    internal static unsafe void GetAmplitudes(NativeInteropTypes.DoubleVector* arr, double* maxAmplitude, double* minAmplitude) {
      calculateAmplitude(arr, maxAmplitude, minAmplitude);
    }

    internal static unsafe double calculateStandardDeviation(NativeInteropTypes.DoubleVector* data) {
      double mean = 0d;
      double variance = 0d;
      double deviation = 0d;
      int count = (int)VectorSize(data);
      for (int i = 0; i < count; i++) {
        mean = mean + *VectorAt(data, (ulong)i);
      }
      // This is a population deviation that divides by count. An empty vector gives 0/0, which is
      // NaN. Example: [2,4,4,4,5,5,7,9] has mean 5 and variance 32/8 = 4, giving deviation 2.
      mean = mean / count;
      for (int i = 0; i < count; i++) {
        variance = variance + Power(*VectorAt(data, (ulong)i) - mean, 2);
      }
      deviation = sqrt(variance / count);
      return deviation;
    }

    internal static double Power(double value, int exponent) {
      return pow(value, exponent);
    }

    internal static unsafe double surfaceAreaToVolumeRatio(NativeInteropTypes.DoubleVector* x, double dt) {
      double surface = 0d;
      double volume = 0d;
      // Each step adds trapezoid terms for x·sqrt(1+slope²) and x². Example: samples [2, 2] with
      // dt 1 give surface 2, volume 4 and ratio 0.5. Fewer than two samples give 0/0, which is
      // NaN.
      for (ulong i = 1ul; i < VectorSize(x); i++) {
        double slope = (*VectorAt(x, i) - *VectorAt(x, i - 1ul)) / dt;
        double arcFactor = sqrt(1d + slope * slope);
        surface = surface + (*VectorAt(x, i) * arcFactor + *VectorAt(x, i - 1ul) * arcFactor) * dt / 2d;
        volume = volume + (*VectorAt(x, i) * *VectorAt(x, i) + *VectorAt(x, i - 1ul) * *VectorAt(x, i - 1ul)) * dt / 2d;
      }
      double ratio = surface / volume;
      return ratio;
    }

    internal static unsafe double calculateSkewness(NativeInteropTypes.DoubleVector* data) {
      double mean = calculateMean(data);
      double median = calculateMedian(data);
      double deviation = calculateStandardDeviation(data, mean);
      // This is the median-based skewness 3(mean − median)/deviation. A zero deviation yields an
      // infinity or NaN.
      double skewness = 3d * (mean - median) / deviation;
      return skewness;
    }

    internal static unsafe int timeToStabilize(NativeInteropTypes.DoubleVector* data, double threshold, int stableCount) {
      int stableRun = 0;
      // Example: data [0, 5, 5.1, 5.15] with threshold 0.2 and stableCount 2 resets at i=1, counts
      // at i=2 and i=3, and returns 3.
      for (ulong i = 1ul; i < VectorSize(data); i++) {
        if (fabs(*VectorAt(data, i) - *VectorAt(data, i - 1ul)) < threshold) {
          stableRun = stableRun + 1;
          if (stableRun >= stableCount) {
            return (int)i;
          }
        } else {
          stableRun = 0;
        }
      }
      // -1 means no run of stableCount consecutive small steps was found.
      return -1;
    }
}
