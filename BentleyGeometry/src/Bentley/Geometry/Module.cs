// Stand-in: this managed build has no native C runtime to start or stop, so
// __crt_dll_initialize and __crt_dll_terminate do nothing and return 1 for success,
// as the native routines do.
using System;
using System.ComponentModel;

namespace Bentley.Geometry
    {
    /// <summary>Module constants, and the runtime entry points called by MixedDllInitializer.</summary>
    public static class Module
        {
        /// <summary>Chord/arc ratio below which the linear starting guess for the half angle of an arc of given length is the better one; above it the series guess sqrt(6 (1 - ratio)) is.</summary>
        [Description ("Chord/arc ratio below which the linear starting guess for the half angle is the better one.")]
        public static readonly double ChordRatioLimit = 0.8;

        /// <summary>Smallest half angle the Newton iteration for an arc of given length accepts.  Below it cos(u) - chord/arc is mostly rounding.</summary>
        [Description ("Smallest half angle the Newton iteration for an arc of given length accepts.")]
        public static readonly double MinimumHalfAngle = 1.0e-6;

        /// <summary>Start the module's runtime.  Returns 1 for success.</summary>
        [Description ("Start the module's runtime.  Returns 1 for success.")]
        public static int __crt_dll_initialize ()
            {
            return 1;
            }

        /// <summary>Stop the module's runtime.  Returns 1 for success.</summary>
        [Description ("Stop the module's runtime.  Returns 1 for success.")]
        public static int __crt_dll_terminate ()
            {
            return 1;
            }
        }
    }
