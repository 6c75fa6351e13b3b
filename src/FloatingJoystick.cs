/*
 * Joystick whose background jumps to the press point and hides on release. Awake stores the latest
 * instance in a static field.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FloatingJoystick : Joystick
{
	public static FloatingJoystick instance;
	private void Awake() {
		instance = this;

	}
	protected override void Start()
	{
		base.Start();
		// Converts the background's own position into an anchored position and passes that
		// position to Ondrag_back.
		background.anchoredPosition = ScreenPointToAnchoredPosition(this.background.transform.position);
		Ondrag_back(this.background.transform.position);
	}

	public override void OnPointerDown(PointerEventData eventData)
	{
		background.anchoredPosition= ScreenPointToAnchoredPosition(eventData.position);
		background.gameObject.SetActive(true);
		base.OnPointerDown(eventData);
	}

	public override void OnPointerUp(PointerEventData eventData)
	{
		background.gameObject.SetActive(false);
		base.OnPointerUp(eventData);
	}
}
