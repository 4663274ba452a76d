// Stand-in for UnityScript's runtime namespaces (UnityScript, UnityScript.Lang), which
// PlayerCar_Script names in its usings and calls nothing from.
namespace UnityScript.Lang
{
    internal static class Namespace
    {
    }
}
