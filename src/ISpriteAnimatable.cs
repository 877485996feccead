/*
 * A steppable animation whose prev and next links let implementers form a linked list.
 */
using UnityEngine;

public interface ISpriteAnimatable {
	bool StepAnim(float time);
	ISpriteAnimatable prev { get; set; }
	ISpriteAnimatable next { get; set; }
}
