using UnityEngine;

/// <summary>
/// The player's keys: right, left and jump, read as they are held.
/// </summary>
public class MultiInput : MonoBehaviour {

	public bool isRight {
		get { return Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D); }
	}

	public bool isLeft {
		get { return Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A); }
	}

	public bool isJump {
		get { return Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W); }
	}

	/// <summary>
	/// 1 while jump is held, else 0.
	/// </summary>
	public float jumpHold {
		get { return isJump ? 1f : 0f; }
	}

	public bool isAny {
		get { return isRight || isLeft || isJump; }
	}
}
