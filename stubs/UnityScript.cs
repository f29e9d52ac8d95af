// Stand-in for the UnityScript runtime's dynamic array (UnityScript.Lang.Array).
namespace UnityScript.Lang
{
	public class Array : System.Collections.ArrayList
	{
	}
}
