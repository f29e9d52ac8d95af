// Stand-in for UIToolkit's bitmap-font texts (UIText, UITextInstance): they keep their text,
// place and colour; nothing is drawn. Part of the UIToolkit replacement (see UIToolkit.cs).
using System;
using UnityEngine;

namespace UIToolkitNameSpace
{
	public enum UITextAlignMode { Left, Center, Right }

	public enum UITextVerticalAlignMode { Top, Middle, Bottom }

	public enum UITextLineWrapMode { None, MinimumLength }

	// One font of a toolkit, making the text instances.
	public class UIText
	{
		// Without the font's glyphs a line is taken as this many pixels high (at scale 1), and each
		// letter as half as wide.
		public const float lineHeight = 32;
		public UIToolkit manager;
		public string fontName, fontFile;
		public UITextLineWrapMode wrapMode;
		public float lineWrapWidth;

		public UIText(UIToolkit manager, string fontName, string fontFile)
		{
			this.manager = manager;
			this.fontName = fontName;
			this.fontFile = fontFile;
		}

		public virtual UITextInstance addTextInstance(string text, float xPos, float yPos, float scale, int depth, Color color, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode)
		{
			return new UITextInstance(this, text, xPos, yPos, scale, depth, color, alignMode, verticalAlignMode);
		}
	}

	public class UITextInstance : UIObject
	{
		public UIText parentText;
		public float textScale;
		public UITextAlignMode alignMode;
		public UITextVerticalAlignMode verticalAlignMode;
		private string _text;

		public UITextInstance(UIText parentText, string text, float xPos, float yPos, float scale, int depth, Color color, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode) : base(parentText.manager)
		{
			this.parentText = parentText;
			_text = text;
			textScale = scale;
			this.color = color;
			this.alignMode = alignMode;
			this.verticalAlignMode = verticalAlignMode;
			_localPosition = new Vector3(xPos, -yPos, depth);
		}

		public virtual string text
		{
			get { return _text; }
			set { _text = value ?? string.Empty; }
		}

		public virtual void clear()
		{
			_text = string.Empty;
		}

		// Widest line, at half a line height per letter, wrapped at the font's lineWrapWidth.
		public override float width
		{
			get
			{
				float widest = 0;
				foreach (string line in _text.Split('\n'))
					widest = Math.Max(widest, letterWidth * line.Length);
				if (wrapping)
					widest = Math.Min(widest, parentText.lineWrapWidth);
				return widest;
			}
		}

		public override float height
		{
			get
			{
				int lines = 0;
				foreach (string line in _text.Split('\n'))
				{
					int wrapped = 1;
					if (wrapping)
						wrapped = Math.Max(1, (int)Math.Ceiling(letterWidth * line.Length / parentText.lineWrapWidth));
					lines += wrapped;
				}
				return lines * UIText.lineHeight * textScale * localScale.y;
			}
		}

		private float letterWidth
		{
			get { return UIText.lineHeight / 2 * textScale * localScale.x; }
		}

		private bool wrapping
		{
			get { return parentText.wrapMode == UITextLineWrapMode.MinimumLength && parentText.lineWrapWidth > 0; }
		}
	}
}
