using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// One parsed report file: the header values and one vector of samples per sensor.
/// </summary>
internal unsafe struct measurements_t {
    /// <summary>Seconds since 1970-01-01 00:00:00, from the Date header.</summary>
    public long timestamp;
    public NativeInteropTypes.NativeString name;
    public int baseline;
    public int absorb;
    public int pause;
    public int desorb;
    public int flush;
    public int wait;
    public int sensorCount;
    public NativeInteropTypes.DoubleVector* sensors;
}

internal partial class Module1 {
    internal const string ReportDateFormat = "dd/MM/yyyy HH:mm:ss";

    /// <summary>
    /// Reads the report file at path: "Key: value" header lines, then one line of white-space
    /// separated numbers per sample. Returns null when the file can't be opened, lacks a header
    /// key, or has a sample line that is not sensorCount numbers.
    /// </summary>
    internal static unsafe measurements_t* report_parser_parse(NativeInteropTypes.NativeString* path) {
      string[] lines;
      try {
        lines = File.ReadAllLines(Marshal.PtrToStringAnsi(new IntPtr(path->data)));
      } catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) {
        return null;
      }
      Dictionary<string, string> header = new Dictionary<string, string>();
      int line = 0;
      for (; line < lines.Length && lines[line].IndexOf(':') > 0; line++) {
        int colon = lines[line].IndexOf(':');
        header[lines[line].Substring(0, colon).Trim()] = lines[line].Substring(colon + 1).Trim();
      }
      int[] phases = new int[6];
      string[] phaseKeys = { "BaseLine", "Absorb", "Pause", "Desorb", "Flush", "Wait" };
      DateTime date;
      if (!header.ContainsKey("Name") || !header.ContainsKey("Date")
          || !DateTime.TryParseExact(header["Date"], ReportDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) {
        return null;
      }
      for (int i = 0; i < phases.Length; i++) {
        if (!header.ContainsKey(phaseKeys[i]) || !int.TryParse(header[phaseKeys[i]], NumberStyles.Integer, CultureInfo.InvariantCulture, out phases[i])) {
          return null;
        }
      }

      measurements_t* report = (measurements_t*)Marshal.AllocHGlobal(sizeof(measurements_t)).ToPointer();
      *report = new measurements_t();
      report->timestamp = (long)(date - new DateTime(1970, 1, 1)).TotalSeconds;
      WriteAnsiString(header["Name"], &report->name);
      report->baseline = phases[0];
      report->absorb = phases[1];
      report->pause = phases[2];
      report->desorb = phases[3];
      report->flush = phases[4];
      report->wait = phases[5];
      for (; line < lines.Length; line++) {
        string[] values = lines[line].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (values.Length == 0) {
          continue;
        }
        if (report->sensors == null) {
          // The first sample line sets the sensor count.
          report->sensorCount = values.Length;
          report->sensors = (NativeInteropTypes.DoubleVector*)Marshal.AllocHGlobal(sizeof(NativeInteropTypes.DoubleVector) * values.Length).ToPointer();
          for (int i = 0; i < values.Length; i++) {
            report->sensors[i] = new NativeInteropTypes.DoubleVector();
          }
        }
        if (values.Length != report->sensorCount) {
          report_parser_free(report, true);
          return null;
        }
        for (int i = 0; i < values.Length; i++) {
          double value;
          if (!double.TryParse(values[i], NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
            report_parser_free(report, true);
            return null;
          }
          VectorPushBack(&report->sensors[i], value);
        }
      }
      return report;
    }

    /// <summary>
    /// Frees the sensor vectors and the name, and the report itself when freeReport is true.
    /// </summary>
    internal static unsafe void report_parser_free(measurements_t* report, bool freeReport) {
      for (int i = 0; i < report->sensorCount; i++) {
        VectorFree(&report->sensors[i]);
      }
      if (report->sensors != null) {
        Marshal.FreeHGlobal(new IntPtr(report->sensors));
      }
      report->sensors = null;
      report->sensorCount = 0;
      StringFree(&report->name);
      if (freeReport) {
        Marshal.FreeHGlobal(new IntPtr(report));
      }
    }

    /// <summary>
    /// Parses the report file at file, rescaling every sensor to 0..1 when normalize is true; a
    /// sensor whose values are all equal becomes 0, so no NaN reaches the network's training.
    /// </summary>
    internal static unsafe measurements_t* report_parser_open(string file, bool normalize) {
      NativeInteropTypes.NativeString path = new NativeInteropTypes.NativeString();
      WriteAnsiString(file, &path);
      measurements_t* report = report_parser_parse(&path);
      StringFree(&path);
      for (int i = 0; normalize && report != null && i < report->sensorCount; i++) {
        double max = 0d;
        double min = 0d;
        GetAmplitudes(&report->sensors[i], &max, &min);
        for (ulong j = 0ul; j < VectorSize(&report->sensors[i]); j++) {
          *VectorAt(&report->sensors[i], j) = (*VectorAt(&report->sensors[i], j) - min) / (max > min ? max - min : 1d);
        }
      }
      return report;
    }

    internal static unsafe int report_total_profile_time(measurements_t* report) {
      return report->baseline + report->absorb + report->pause + report->desorb + report->flush + report->wait;
    }

    internal static unsafe ulong report_sample_count(measurements_t* report) {
      return report->sensorCount > 0 ? VectorSize(&report->sensors[0]) : 0ul;
    }

    internal static unsafe double report_data_points_per_second(measurements_t* report) {
      return (double)report_sample_count(report) / report_total_profile_time(report);
    }
}
