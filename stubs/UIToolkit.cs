// Stand-in for the UIToolkit UI library (namespace UIToolkitNameSpace), written from the calls in
// the game's scripts. It keeps the state of sprites, buttons, bars, touch sticks and texts (hidden,
// position, size, alpha, scale, value, text), runs their tweens on simulated time and draws nothing.
// Positions are in pixels: x from the screen's left edge, y negative downwards from its top edge.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UIToolkitNameSpace
{
	// Anything a toolkit shows: keeps its place, scale, colour and tweens.
	public class UIObject
	{
		public UISpriteManager manager;
		public bool hidden;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Color color = new Color(1, 1, 1, 1);
		// Set by centerize: localPosition is then the middle of the object, not its top-left corner.
		public bool centered;
		protected Vector3 _localPosition;
		// Running tweens, one per kind (position, alpha, scale).
		internal UITween[] tweens = new UITween[3];

		public UIObject(UISpriteManager manager)
		{
			this.manager = manager;
			UIHost.add(this);
		}

		public virtual Vector3 localPosition
		{
			get { return _localPosition; }
			set { _localPosition = value; }
		}

		// No parents here, so position and localPosition are the same.
		public virtual Vector3 position
		{
			get { return localPosition; }
			set { localPosition = value; }
		}

		public virtual float width
		{
			get { return 0; }
		}

		public virtual float height
		{
			get { return 0; }
		}

		public virtual float alpha
		{
			get { return color.a; }
			set
			{
				Color c = color;
				c.a = value;
				color = c;
			}
		}

		// Shown on screen: not hidden, not faded out, and not (yet) slid off the screen.
		public virtual bool shown
		{
			get
			{
				if (hidden || alpha <= 0)
					return false;
				float left = localPosition.x, top = -localPosition.y;
				if (centered)
				{
					left -= width / 2;
					top -= height / 2;
				}
				return left + width >= 0 && left <= Screen.width && top + height >= 0 && top <= Screen.height;
			}
		}

		// Puts the object's top-left corner at left, top pixels from the screen's top-left corner.
		protected virtual void placeTopLeft(float left, float top)
		{
			if (centered)
			{
				left += width / 2;
				top += height / 2;
			}
			localPosition = new Vector3(left, -top, localPosition.z);
		}

		public virtual void positionFromCenter(float percentFromTop, float percentFromLeft)
		{
			placeTopLeft(Screen.width / 2f + percentFromLeft * Screen.width - width / 2, Screen.height / 2f + percentFromTop * Screen.height - height / 2);
		}

		public virtual void positionFromTopLeft(float percentFromTop, float percentFromLeft)
		{
			placeTopLeft(percentFromLeft * Screen.width, percentFromTop * Screen.height);
		}

		public virtual void positionFromTopRight(float percentFromTop, float percentFromRight)
		{
			placeTopLeft(Screen.width - percentFromRight * Screen.width - width, percentFromTop * Screen.height);
		}

		public virtual void positionFromBottomLeft(float percentFromBottom, float percentFromLeft)
		{
			placeTopLeft(percentFromLeft * Screen.width, Screen.height - percentFromBottom * Screen.height - height);
		}

		public virtual void positionFromBottomRight(float percentFromBottom, float percentFromRight)
		{
			placeTopLeft(Screen.width - percentFromRight * Screen.width - width, Screen.height - percentFromBottom * Screen.height - height);
		}

		// Against the right edge, percentFromCenter below the middle of the screen.
		public virtual void positionFromRight(float percentFromCenter, float percentFromRight)
		{
			placeTopLeft(Screen.width - percentFromRight * Screen.width - width, Screen.height / 2f + percentFromCenter * Screen.height - height / 2);
		}

		public virtual void positionCenter()
		{
			positionFromCenter(0, 0);
		}

		public virtual void pixelsFromTopLeft(int top, int left)
		{
			placeTopLeft(left, top);
		}

		// Tweens: the value moves from its start to target over duration seconds of simulated time
		// and is exactly target when they have passed. A new tween replaces a running one of its kind.
		public virtual void positionTo(float duration, Vector3 target, Func<float, float> ease)
		{
			tweens[UITween.Position] = new UITween(duration, localPosition, target, ease);
		}

		public virtual void alphaTo(float duration, float target, Func<float, float> ease)
		{
			tweens[UITween.Alpha] = new UITween(duration, new Vector3(alpha, 0, 0), new Vector3(target, 0, 0), ease);
		}

		public virtual void alphaFromTo(float duration, float start, float target, Func<float, float> ease)
		{
			alpha = start;
			alphaTo(duration, target, ease);
		}

		public virtual void scaleFromTo(float duration, Vector3 start, Vector3 target, Func<float, float> ease)
		{
			localScale = start;
			tweens[UITween.Scale] = new UITween(duration, start, target, ease);
		}

		// One frame of simulated time for the tweens.
		internal virtual void advance(float deltaTime)
		{
			for (int kind = 0; kind < tweens.Length; kind++)
			{
				UITween t = tweens[kind];
				if (t == null)
					continue;
				Vector3 v = t.advance(deltaTime);
				if (t.done)
					tweens[kind] = null;
				if (kind == UITween.Position)
					localPosition = v;
				else if (kind == UITween.Alpha)
					alpha = v.x;
				else
					localScale = v;
			}
		}
	}

	// A value moving from start to target over duration seconds.
	internal class UITween
	{
		public const int Position = 0, Alpha = 1, Scale = 2;
		public float duration, elapsed;
		public Vector3 start, target;
		public Func<float, float> ease;
		public bool done;

		public UITween(float duration, Vector3 start, Vector3 target, Func<float, float> ease)
		{
			this.duration = duration;
			this.start = start;
			this.target = target;
			this.ease = ease;
		}

		public Vector3 advance(float deltaTime)
		{
			elapsed += deltaTime;
			if (elapsed >= duration)
			{
				done = true;
				return target;
			}
			float e = ease(elapsed / duration);
			return start + (target - start) * e;
		}
	}

	// A sprite cut from the toolkit's atlas, named by its file.
	public class UISprite : UIObject
	{
		public string file;
		protected float _width, _height;
		private Dictionary<string, UISpriteAnimation> animations = new Dictionary<string, UISpriteAnimation>();
		private UISpriteAnimation playing;
		private float animationTime;
		private int animationLoops;
		private string animationFrame;

		public UISprite(UISpriteManager manager, string file, int x, int y, int depth) : base(manager)
		{
			this.file = file;
			_localPosition = new Vector3(x, -y, depth);
		}

		// Without the atlas the size is only what setSize gave.
		public override float width
		{
			get { return _width * localScale.x; }
		}

		public override float height
		{
			get { return _height * localScale.y; }
		}

		// The file on screen now: the sprite's own, or the frame its animation shows.
		public virtual string shownFile
		{
			get { return animationFrame ?? file; }
		}

		public virtual void setSize(float width, float height)
		{
			_width = width;
			_height = height;
		}

		public virtual void centerize()
		{
			if (centered)
				return;
			centered = true;
			localPosition = localPosition + new Vector3(width / 2, -height / 2, 0);
		}

		public virtual UISpriteAnimation addSpriteAnimation(string name, float frameTime, params string[] files)
		{
			UISpriteAnimation anim = new UISpriteAnimation(name, frameTime, files);
			animations[name] = anim;
			return anim;
		}

		// Shows the frames of the named animation in turn, loopCount times over.
		public virtual void playSpriteAnimation(string name, int loopCount)
		{
			playing = animations[name];
			animationTime = 0;
			animationLoops = loopCount;
			animationFrame = playing.files[0];
		}

		internal override void advance(float deltaTime)
		{
			base.advance(deltaTime);
			if (playing == null)
				return;
			animationTime += deltaTime;
			int frame = (int)(animationTime / playing.frameTime);
			if (frame >= playing.files.Length * animationLoops)
			{
				animationFrame = null;
				playing = null;
				return;
			}
			animationFrame = playing.files[frame % playing.files.Length];
		}
	}

	public class UISpriteAnimation
	{
		public string name;
		public float frameTime;
		public string[] files;

		public UISpriteAnimation(string name, float frameTime, string[] files)
		{
			this.name = name;
			this.frameTime = frameTime;
			this.files = files;
		}
	}

	// A sprite that answers touches (UIHost.Tap).
	public class UITouchableSprite : UISprite
	{
		public UITouchableSprite(UISpriteManager manager, string file, int x, int y, int depth) : base(manager, file, x, y, depth)
		{
		}

		// True when file names this touchable's image.
		internal virtual bool hasFile(string name)
		{
			return file == name;
		}

		// A finger lifted on it; false when it does nothing with touches.
		internal virtual bool touchUpInside()
		{
			return false;
		}
	}

	public class UIButton : UITouchableSprite
	{
		public string highlightedFile;
		public AudioClip touchDownSound;
		public event Action<UIButton> onTouchUpInside;

		public UIButton(UISpriteManager manager, string file, string highlightedFile, int x, int y, int depth) : base(manager, file, x, y, depth)
		{
			this.highlightedFile = highlightedFile;
		}

		public static UIButton create(UISpriteManager manager, string file, string highlightedFile, int x, int y, int depth)
		{
			return new UIButton(manager, file, highlightedFile, x, y, depth);
		}

		internal override bool hasFile(string name)
		{
			return file == name || highlightedFile == name;
		}

		internal override bool touchUpInside()
		{
			if (onTouchUpInside != null)
				onTouchUpInside(this);
			return true;
		}
	}

	// A button that flips between its plain and selected image at each touch.
	public class UIToggleButton : UITouchableSprite
	{
		public string selectedFile, highlightedFile;
		public bool selected;
		public event Action<UIToggleButton, bool> onToggle;

		public UIToggleButton(UISpriteManager manager, string file, string selectedFile, string highlightedFile, int x, int y, int depth) : base(manager, file, x, y, depth)
		{
			this.selectedFile = selectedFile;
			this.highlightedFile = highlightedFile;
		}

		public static UIToggleButton create(UISpriteManager manager, string file, string selectedFile, string highlightedFile, int x, int y, int depth)
		{
			return new UIToggleButton(manager, file, selectedFile, highlightedFile, x, y, depth);
		}

		public override string shownFile
		{
			get { return selected ? selectedFile : file; }
		}

		internal override bool hasFile(string name)
		{
			return file == name || selectedFile == name || highlightedFile == name;
		}

		internal override bool touchUpInside()
		{
			selected = !selected;
			if (onToggle != null)
				onToggle(this, selected);
			return true;
		}
	}

	// A bar filled to value (0 empty, 1 full).
	public class UIProgressBar : UISprite
	{
		public float value;

		public UIProgressBar(UISpriteManager manager, string file, int x, int y, int depth) : base(manager, file, x, y, depth)
		{
		}

		public static UIProgressBar create(UISpriteManager manager, string file, int x, int y, bool rightToLeft, int depth, bool vertical)
		{
			return new UIProgressBar(manager, file, x, y, depth);
		}
	}

	// A touch stick inside hitArea (pixels from the top-left). joystickPosition runs from -1 to 1 on
	// each axis and is what a finger on the stick sets: the host sets it here.
	public class UIJoystick : UITouchableSprite
	{
		public Rect hitArea;
		public Vector2 deadZone;
		public Vector2 joystickPosition;
		public string highlightedFile;

		public UIJoystick(UISpriteManager manager, string file, Rect hitArea, float xPos, float yPos) : base(manager, file, 0, 0, 0)
		{
			this.hitArea = hitArea;
			_localPosition = new Vector3(hitArea.x + xPos, -hitArea.y + yPos, 0);
		}

		public static UIJoystick create(UISpriteManager manager, string file, Rect hitArea, float xPos, float yPos)
		{
			return new UIJoystick(manager, file, hitArea, xPos, yPos);
		}

		public virtual void setJoystickHighlightedFilename(string file)
		{
			highlightedFile = file;
		}
	}

	// The component a scene holds for a layer of sprites.
	[Serializable]
	public class UISpriteManager : MonoBehaviour
	{
		public virtual UISprite addSprite(string file, int x, int y, int depth)
		{
			return new UISprite(this, file, x, y, depth);
		}
	}

	[Serializable]
	public class UIToolkit : UISpriteManager
	{
	}

	// The host's side: what is on screen, and touches. Tweens and sprite animations advance at
	// the end of each engine frame.
	public static class UIHost
	{
		// Every object made, in creation order.
		private static List<UIObject> objects = new List<UIObject>();

		static UIHost()
		{
			EngineHost.OnLateFrame += frame;
		}

		internal static void add(UIObject o)
		{
			objects.Add(o);
		}

		// Drops the objects whose toolkit was destroyed (a scene load) and gives the others.
		private static List<UIObject> live()
		{
			objects.RemoveAll(o => !o.manager);
			return new List<UIObject>(objects);
		}

		private static void frame()
		{
			foreach (UIObject o in live())
				o.advance(Time.deltaTime);
		}

		// The file of each shown sprite.
		public static List<string> VisibleSprites()
		{
			List<string> files = new List<string>();
			foreach (UIObject o in live())
				if (o is UISprite && o.shown)
					files.Add(((UISprite)o).shownFile);
			return files;
		}

		// The text of each shown text instance that is not blank.
		public static List<string> VisibleTexts()
		{
			List<string> texts = new List<string>();
			foreach (UIObject o in live())
				if (o is UITextInstance && o.shown && ((UITextInstance)o).text.Trim() != string.Empty)
					texts.Add(((UITextInstance)o).text);
			return texts;
		}

		// Touches the first touchable that is not hidden and has that file: a button fires
		// onTouchUpInside, a toggle flips and fires onToggle. False when there is none.
		public static bool Tap(string file)
		{
			foreach (UIObject o in live())
			{
				UITouchableSprite t = o as UITouchableSprite;
				if (t != null && !t.hidden && t.hasFile(file) && t.touchUpInside())
					return true;
			}
			return false;
		}

		// Forgets every object (tests).
		public static void Reset()
		{
			objects.Clear();
		}
	}
}

// Easing curves, in the global namespace as the scripts name them: each maps the elapsed
// fraction of a tween (0 to 1) to the fraction of the way its value has moved.
public static class Easing
{
	public static class Linear
	{
		public static float easeIn(float t)
		{
			return t;
		}

		public static float easeOut(float t)
		{
			return t;
		}

		public static float easeInOut(float t)
		{
			return t;
		}
	}

	public static class Quartic
	{
		public static float easeInOut(float t)
		{
			if (t < 0.5f)
				return 8 * t * t * t * t;
			float u = 1 - t;
			return 1 - 8 * u * u * u * u;
		}
	}

	public static class Bounce
	{
		// Falls in and bounces three times, smaller each time, before it settles at 1.
		public static float easeOut(float t)
		{
			if (t < 1 / 2.75f)
				return 7.5625f * t * t;
			if (t < 2 / 2.75f)
			{
				t -= 1.5f / 2.75f;
				return 7.5625f * t * t + 0.75f;
			}
			if (t < 2.5f / 2.75f)
			{
				t -= 2.25f / 2.75f;
				return 7.5625f * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
	}

	public static class Elastic
	{
		// Overshoots and springs back, settling at 1.
		public static float easeOut(float t)
		{
			if (t <= 0)
				return 0;
			if (t >= 1)
				return 1;
			return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
		}
	}
}
