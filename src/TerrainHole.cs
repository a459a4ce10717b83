using UnityEngine;

//этот скрипт кладеться на триггер для эффекта провалится под землю игнорирует картер коллизии для этой зоны   
//также проигнорировать его дабы небыло коолизии с обьектами на сцене стоковый тег  Terrain  находиться на коллайдере террейна

public class TerrainHole : MonoBehaviour {
	public TerrainCollider tCollider;

	void Start () {
		
	}

	void OnTriggerEnter(Collider c ){
	// The terrain collider is looked up again on each entry. Exit uses whatever tCollider holds at
	// that moment.
	tCollider = GameObject.FindGameObjectWithTag("Terrain").GetComponent<TerrainCollider>();
	// Inside the zone, Player and Enemy fall through the terrain. Exit restores collision for
	// both.
	if(c.tag=="Player" && tCollider!=null){
			Physics.IgnoreCollision (c, tCollider, true);} // проигнорировать его дабы не было коллизии с обьектами на сцене стоковый тег  Terrain  находиться на коллайдере террейна 

	if(c.tag=="Enemy"&& tCollider!=null){
	 Physics.IgnoreCollision (c, tCollider ,true);}
	}	

	void OnTriggerExit(Collider c){
	if (c.tag=="Player"&& tCollider!=null) {
		Physics.IgnoreCollision (c, tCollider, false);  }

	if (c.tag=="Enemy"&& tCollider!=null) {
		Physics.IgnoreCollision (c, tCollider, false);}	
	}
}
