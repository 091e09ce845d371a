/*
 * Unmanaged growable double vectors and zero-terminated strings, kept in HGlobal memory and
 * handled only through these helpers. The accessors do no bounds checks, so callers must keep
 * indexes below size. VectorPushBack and AssignChars allocate memory that the caller then owns and
 * must release with VectorFree or StringFree. Both free functions reset the struct to empty, so it
 * can be reused.
 */
using System;
using System.Runtime.InteropServices;

namespace NativeInteropTypes {
    /// <summary>
    /// A growable array of doubles in unmanaged memory: size elements are in use out of capacity.
    /// </summary>
    internal unsafe struct DoubleVector {
      /// <summary>
      /// Stays null until the first push allocates.
      /// </summary>
      public double* data;
      public ulong size;
      public ulong capacity;
    }

    /// <summary>
    /// A zero-terminated ANSI string in unmanaged memory; size does not count the closing 0.
    /// </summary>
    internal unsafe struct NativeString {
      public sbyte* data;
      public ulong size;
    }
}

internal partial class Module1 {
    /// <summary>
    /// No bounds check: index must be below size.
    /// </summary>
    internal static unsafe double* VectorAt(NativeInteropTypes.DoubleVector* vector, ulong index) {
      return vector->data + index;
    }

    /// <summary>
    /// Returns exactly the same pointer as VectorAt.
    /// </summary>
    internal static unsafe double* VectorAtConst(NativeInteropTypes.DoubleVector* vector, ulong index) {
      return vector->data + index;
    }

    /// <summary>
    /// Needs a non-empty vector; with size 0, size - 1 wraps to ulong.MaxValue.
    /// </summary>
    internal static unsafe double* VectorBack(NativeInteropTypes.DoubleVector* vector) {
      return vector->data + (vector->size - 1ul);
    }

    internal static unsafe ulong VectorSize(NativeInteropTypes.DoubleVector* vector) {
      return vector->size;
    }

    internal static unsafe void VectorPushBack(NativeInteropTypes.DoubleVector* vector, double value) {
      // Grows only when full: the first push allocates 16 slots, and the 17th push grows them to
      // 32.
      if (vector->size == vector->capacity) {
        // The capacity doubles, so pushing n values reallocates about log2(n) times.
        ulong capacity = vector->capacity == 0ul ? 16ul : vector->capacity * 2ul;
        IntPtr bytes = new IntPtr((long)capacity * sizeof(double));
        // ReAllocHGlobal keeps the existing values but may move the block, hence data is taken
        // from its result.
        IntPtr data = vector->data == null ? Marshal.AllocHGlobal(bytes) : Marshal.ReAllocHGlobal(new IntPtr(vector->data), bytes);
        vector->data = (double*)data.ToPointer();
        vector->capacity = capacity;
      }
      vector->data[vector->size] = value;
      vector->size = vector->size + 1ul;
    }

    /// <summary>
    /// Clears all fields, so a second call frees nothing and a later push starts again at 16 slots.
    /// </summary>
    internal static unsafe void VectorFree(NativeInteropTypes.DoubleVector* vector) {
      if (vector->data != null) {
        Marshal.FreeHGlobal(new IntPtr(vector->data));
      }
      vector->data = null;
      vector->size = 0ul;
      vector->capacity = 0ul;
    }

    internal static unsafe NativeInteropTypes.NativeString* AssignChars(NativeInteropTypes.NativeString* str, sbyte* ptr, ulong size) {
      // One extra byte for the closing 0.
      sbyte* chars = (sbyte*)Marshal.AllocHGlobal(new IntPtr((long)size + 1L)).ToPointer();
      Buffer.MemoryCopy(ptr, chars, size + 1ul, size);
      chars[size] = 0;
      // The old buffer is freed only after copying, so ptr may point into str's own data.
      StringFree(str);
      str->data = chars;
      str->size = size;
      return str;
    }

    internal static unsafe void StringFree(NativeInteropTypes.NativeString* str) {
      if (str->data != null) {
        Marshal.FreeHGlobal(new IntPtr(str->data));
      }
      str->data = null;
      str->size = 0ul;
    }
}
