using UnityEngine;

/// <summary>
/// One player's kit: body, leg and arm sprites and the backpack.
/// </summary>
public class Cloth : MonoBehaviour {
	public SpriteRenderer spriteRendener;
	public SpriteRenderer spriteRendenerLeg;
	public SpriteRenderer spriteRendenerArm;
	public SpriteRenderer backpack;
	public Sprite body;
	public Sprite leg;
	public Sprite arm;

	/// <summary>
	/// Puts on the default kit, which has no backpack.
	/// </summary>
	public void Go () {
		spriteRendener.sprite = body;
		spriteRendenerLeg.sprite = leg;
		spriteRendenerArm.sprite = arm;
		backpack.sprite = null;
	}
}
