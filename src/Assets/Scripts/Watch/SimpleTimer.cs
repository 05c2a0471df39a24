using UnityEngine;

public class SimpleTimer : MonoBehaviour
{
	public bool over;									//время вышло
	public bool stopped = true;							//таймер стоит
	private double left;								//осталось секунд
	
	//запуск таймера
	public void restart(double seconds)
	{
		left = seconds;
		over = false;
		stopped = false;
	}
	//остановка таймера
	public void stop()
	{
		stopped = true;
	}
	
	void Update()
	{
		if(!stopped)
		{
			left -= Time.deltaTime;
			if(left <= 0)
			{
				over = true;
				stopped = true;
			}
		}
	}
}
