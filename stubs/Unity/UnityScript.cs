// Stand-in for UnityScript.Lang, which no registry serves: its runtime services hand on to Boo.Lang's.
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        public static object GetProperty(object target, string name) => RuntimeServices.GetProperty(target, name);

        public static object Invoke(object target, string name, object[] args, System.Type scriptBaseType) => RuntimeServices.Invoke(target, name, args);
    }
}
