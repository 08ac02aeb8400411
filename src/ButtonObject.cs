using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button's on and off look: the sprite of its Image.
/// </summary>
public class ButtonObject : MonoBehaviour {

	[SerializeField] Sprite g_enabledSprite;
	[SerializeField] Sprite g_disabledSprite;

	public void SetAsEnabled()
	{
		GetComponent<Image>().sprite = g_enabledSprite;
	}

	public void SetAsDisabled()
	{
		GetComponent<Image>().sprite = g_disabledSprite;
	}
}
