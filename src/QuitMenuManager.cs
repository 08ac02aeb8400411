/*
 * Shows a quit-confirmation panel: yes hides it and quits the application, no only hides it.
 */
using UnityEngine;

public class QuitMenuManager : MonoBehaviour {
	
	public static QuitMenuManager instance;

	[SerializeField] private GameObject		QuitMenuObject;
	public static QuitMenuManager GetInstance()
	{
		return instance;
	}
	
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	public void OnYesSelectEvent() {
		DisableQuitMenuManager ();
		// In the Unity editor Application.Quit is ignored, so hiding the panel is the only visible
		// effect there.
		Application.Quit ();
	}
	
	public void OnNoSelectEvent() {
		DisableQuitMenuManager ();
	}

	public void InitQuitMenuManager()
	{
		QuitMenuObject.SetActive(true);
	}
	
	public void DisableQuitMenuManager()
	{
		QuitMenuObject.SetActive(false);
	}

}
