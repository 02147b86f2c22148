using System;
namespace Bentley.Geometry
    {
        /// <summary>
        /// In DLLMAIN, native entry points are defined using "pragma unmanaged",
        ///  and managed entry points are defined afterwards thus the actual entry
        ///  point architecture means that every application entry into the dll
        ///  is via native code, which our native __crt_dll_initialize then
        ///  switches into managed code in the context of a  c# (not managed C++) module.
        /// </summary>
    public class MixedDllInitializer
        {
        ///<summary>
        ///<para>C# entry point for initializing mixed mode dll</para>
        ///</summary>
        public static int Initialize()
            {
            int retval = 1;
            try
                {
                    // Any managed exception is reported as a 0 return, so callers must check the
                    // value rather than catch.
                    retval = Module.__crt_dll_initialize();
                }
            catch (System.Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    // Zero marks failure; the message goes only to the console.
                    retval = 0;
                }
            return retval;
    }
        /// <summary>
        /// C# entry point for terminating mixed mode dll.
        /// </summary>
        public static int Terminate()
        {
            int retval = 1;
            try
            {
                // Same contract as Initialize: 0 on exception, otherwise the native routine's
                // result.
                retval = Module.__crt_dll_terminate();
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                retval = 0;
            }
            return retval;
        }
        }
    }
