/*
 * Joystick that stores its most recently awakened instance in a static field.
 */
using UnityEngine;

public class FixedJoystick : Joystick {
	public static FixedJoystick instance;
	private void Awake() {
		instance = this;
	}

}
