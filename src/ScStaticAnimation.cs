/*
 * Cycles through sprites in step with the shared AnimationManager tick.
 */
using UnityEngine;

public class ScStaticAnimation : MonoBehaviour {
	public int frequency;
	private ScAnimationManager animationManager;

	public Sprite[] animationSprites = new Sprite[2];
	// Use this for initialization
	void Start () {
		animationManager = GameObject.FindGameObjectWithTag("AnimationManager").GetComponent<ScAnimationManager>();
	}
	
	// Update is called once per frame
	void Update () {
		// This uses integer division: with frequency 10 and two sprites, sprite 0 shows for ticks
		// 0–9 and sprite 1 for ticks 10–19. Frequency must not be zero.
		int animationIndex = animationManager.GetTick()/frequency % animationSprites.Length;
		GetComponent<SpriteRenderer>().sprite = animationSprites[animationIndex];
	}
}
