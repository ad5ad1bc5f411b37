// Stand-in for UnityScript's two runtime types that the converted scripts name: the dynamic Array
// (a field type only) and the runtime services that walk an Animation's states.
using System.Collections;

namespace UnityScript.Lang
{
    public class Array : ArrayList { }
}

namespace Boo.Lang.Runtime
{
    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object collection) => ((IEnumerable)collection).GetEnumerator();

        /// <summary>Writes a changed value type back; the states are reference types, so nothing is needed.</summary>
        public static void Update(IEnumerator enumerator, object value) { }
    }
}
