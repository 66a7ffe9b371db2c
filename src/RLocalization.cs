/*
 * Shows the sprite matching the device language at startup. Russian and Spanish get their own
 * sprites, and every other language falls back to English.
 */
using UnityEngine;

public class RLocalization : MonoBehaviour {
	public SpriteRenderer spriteLocalization;
	public Sprite englishLanguage;
	public Sprite russianLanguage;
	public Sprite spanishLanguage;
	// Use this for initialization
	void Start () {
		switch (Application.systemLanguage) {
		case  SystemLanguage.Russian:
			spriteLocalization.sprite = russianLanguage;
			break;
		case  SystemLanguage.Spanish:
			spriteLocalization.sprite = spanishLanguage;
			break;
		default:
			spriteLocalization.sprite = englishLanguage;
			break;
		}
	}
	

}
