// Stand-in for System.Runtime.InteropServices.Marshal.ReleaseComObject as the PST writer (namespace PSTWriter)
// calls it on Redemption objects. Mono has no COM: the Redemption stand-in's objects are plain .NET objects,
// which the runtime's ReleaseComObject refuses ("Value must be a Com object"). Releasing one of them drops
// nothing and returns 0, as for a last reference; a real COM object is handed on to the runtime.
namespace PSTWriter
{
    public static class Marshal
    {
        public static int ReleaseComObject(object o)
        {
            return System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(o) : 0;
        }
    }
}
