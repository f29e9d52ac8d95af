using System;
using UIToolkitNameSpace;

// Delegate adapters from the compiled UnityScript: a parameterless handler of the menu
// hooked onto the UIToolkit button and toggle events.
public sealed class CompilerGenerated
{
	public delegate void dy();

	public sealed class dz
	{
		public static Action<UIButton> Adapt(dy handler)
		{
			return delegate(UIButton button) { handler(); };
		}
	}

	public sealed class ea
	{
		public static Action<UIToggleButton, bool> Adapt(dy handler)
		{
			return delegate(UIToggleButton button, bool selected) { handler(); };
		}
	}
}
