/*
 * Hides and locks the cursor at start; each Escape press flips it between visible-and-free and
 * hidden-and-locked.
 */
using UnityEngine;

public class HideCursor : MonoBehaviour
{

	void Start () {
		Screen.showCursor = false;
		Screen.lockCursor = true;
	}
	
	void Update () {
		//Курсор при нажатии esc
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// The branch is chosen by showCursor alone, so the lock state is always set to its
			// opposite.
			if(!Screen.showCursor)
			{
				//вкл
				Screen.showCursor = true;
				Screen.lockCursor = false;
			}
			else
			{
				//выкл
				Screen.showCursor = false;
				Screen.lockCursor = true;
			}
		}
	}
}
