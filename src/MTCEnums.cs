using UnityEngine;

// Image save format
public enum IMGFormat {
	/// <summary>
	/// Format for saved images.
	/// </summary>
	Tga, Jpg
}
// Layout position for Info text and buttons
public enum TouchPosition {
	/// <summary>
	/// Nine screen anchor positions.
	/// </summary>
	Top, Middle, Bottom, TopLeft, TopRight, MiddleLeft, MiddleRight, BottomLeft, BottomRight
}
