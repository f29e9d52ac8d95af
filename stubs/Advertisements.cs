// Stand-in for the engine's ads package: GUI_Menu imports the namespace and calls nothing in it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
	}
}
