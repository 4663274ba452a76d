// Stand-in for Boo's runtime helper (Boo.Lang.Runtime.RuntimeServices), which the scripts
// call for string concatenation; no registry serves Boo.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
    }
}
