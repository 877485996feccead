using UnityEngine;

/// <summary>
/// Scrolls the main texture of this effect's material by ScrollSpeed (UV units a second), so the
/// texture flows across the mesh. EffectPackage pauses it with the rest of the effect.
/// </summary>
public class EffectUVAnimation : MonoBehaviour
{
	public Vector2 ScrollSpeed = Vector2.zero;
	public bool PauseEffect;

	void Update()
	{
		if (PauseEffect || renderer == null || renderer.material == null)
			return;

		Vector2 offset = renderer.material.mainTextureOffset + ScrollSpeed * Time.deltaTime;
		// Offsets wrap at 1, so the value stays small however long the effect runs.
		offset.x = Mathf.Repeat(offset.x, 1.0f);
		offset.y = Mathf.Repeat(offset.y, 1.0f);
		renderer.material.mainTextureOffset = offset;
	}
}
