using UnityEngine;

//скрипт движения и уничтожения элементов(полов, препятствий, монет)
[System.Serializable]
public class translate : MonoBehaviour {
	public Transform floor;

	public void Update(){
		//движение
		floor.Translate (new Vector3(0, 0, Server.speed) * Time.deltaTime);
	}

	/// <summary>
	/// Removed once the floor's z passes above zero; a position exactly at zero is kept.
	/// </summary>
	public void FixedUpdate () {
		//уничтожение
			if (!(floor.position.z <= 0)){
				Destroy (gameObject);
			}
	}
}
