using System;
using UIToolkitNameSpace;

// Delegate adapters from the compiled UnityScript: a parameterless handler of the menu
// hooked onto the UIToolkit button and toggle events.
public sealed class CompilerGenerated
{
	public delegate void Handler();

	public sealed class TouchAdapter
	{
		public static Action<UIButton> Adapt(Handler handler)
		{
			return delegate(UIButton button) { handler(); };
		}
	}

	public sealed class ToggleAdapter
	{
		public static Action<UIToggleButton, bool> Adapt(Handler handler)
		{
			return delegate(UIToggleButton button, bool selected) { handler(); };
		}
	}
}
