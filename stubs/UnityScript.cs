// Stand-in for UnityScript's dynamic Array, a runtime type that the converted scripts name (a
// field type only).
using System.Collections;

namespace UnityScript.Lang
{
    public class Array : ArrayList { }
}
