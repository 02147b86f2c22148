/*
 * Declares native functions as extern methods whose bodies are unmanaged code, visible only within
 * the assembly; SuppressUnmanagedCodeSecurity skips the per-call permission stack walk, and
 * PreserveSig keeps each signature exactly as declared.
 */
using System.Runtime.CompilerServices;
using System.Security;

internal class Module {
 
  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public unsafe static extern int _DllMainCRTStartup(void* p0, uint p1, void* p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void Sleep(uint p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public unsafe static extern int InterlockedExchange(int* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  public static extern uint GetCurrentThreadId();
}
