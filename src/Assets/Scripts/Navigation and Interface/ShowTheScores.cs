using UnityEngine;

public class ShowTheScores : MonoBehaviour
{
	public int scores;									//набранные очки
	private string text;								//надпись с очками
	
	//запись очков в надпись
	public void writeScores()
	{
		text = "Очки: " + scores;
	}
	
	void OnGUI()
	{
		if(text != null)
		{
			GUIStyle style = new GUIStyle();
			style.fontSize = 25;
			style.normal.textColor = Color.yellow;
			
			GUI.Label(new Rect(10,10,200,50),text,style);
		}
	}
}
