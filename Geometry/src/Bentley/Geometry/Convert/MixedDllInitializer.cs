/*
 * Wraps the module's initialize and terminate calls so they report status as an integer instead of
 * throwing: each returns the called routine's result, or 0 after printing the exception message to
 * the console.
 */
using System;

namespace Bentley.Geometry.Convert
{
 public class MixedDllInitializer
{
    public static int Initialize()
    {
        int result = 1;
        try
            {
                result = Module.__crt_dll_initialize();
            }
        catch(Exception e)
            {
                Console.WriteLine(e.Message);
                result = 0;
            }
        return result;
    }

    public static int Terminate()
    {
        int result = 1;
        try
            {
                result = Module.__crt_dll_terminate();
            }
        catch(Exception e)
            {
                Console.WriteLine(e.Message);
                result = 0;
            }
        return result;
    }
}
}
