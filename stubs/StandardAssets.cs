// Заглушки вместо стандартных ассетов Unity: MouseLook, GlobalFog, CharacterMotor, FPSInputController
using UnityEngine;

// мыши здесь нет
public class MouseLook : MonoBehaviour { }

// эффектов изображения здесь нет
public class GlobalFog : MonoBehaviour { }

// простая гравитация: падает, пока под ним нет твёрдой коробки
public class CharacterMotor : MonoBehaviour
{
	void Update()
	{
		RaycastHit hit;
		if (!Physics.Raycast(new Ray(transform.position, Vector3.down), out hit, 1.1f, false))
			transform.position += Vector3.down * 5 * Time.deltaTime;
	}
}

// простая ходьба по W S A D
public class FPSInputController : MonoBehaviour
{
	void Update()
	{
		Vector3 move = new Vector3(0, 0, 0);
		if (Input.GetKey(KeyCode.W)) move += transform.forward;
		if (Input.GetKey(KeyCode.S)) move -= transform.forward;
		if (Input.GetKey(KeyCode.D)) move += transform.right;
		if (Input.GetKey(KeyCode.A)) move -= transform.right;
		transform.position += move * 4 * Time.deltaTime;
	}
}
