// Stand-in for 2D Toolkit's sprites, part of a renderer and not rebuilt: plain behaviours whose
// Renderer the scripts show and hide; an animator keeps the frame that it was set to.
using UnityEngine;

public class tk2dSprite : MonoBehaviour { }

public class tk2dSpriteAnimator : MonoBehaviour {
	public int frame;
	public void SetFrame(int frame) { this.frame = frame; }
}
