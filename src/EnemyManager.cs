/*
 * Spawns enemy tanks at points tagged EnemyPoint. Awake caches the points in a static array, and
 * Start spawns one barrier tank. Each Update adds a rare or normal tank while fewer than
 * Game.maxTanksOnMap are alive and fewer than Game.totalTanksOneLevel have been made.
 * Game.hasMakedTanks counts every spawn.
 */
using UnityEngine;

[System.Serializable]
public class EnemyManager : MonoBehaviour
{

		[System.NonSerialized]
		public static GameObject[] enemyPoints;
		//生成敌方坦克的点
		public Game game;
		[System.NonSerialized]
		public static GameObject player;
	
		public virtual void Awake ()
		{
				//获得场景中的生成敌方坦克的点    需要同每次场景加载后进行查找
				enemyPoints = GameObject.FindGameObjectsWithTag ("EnemyPoint");
		}
	
		// Use this for initialization
		public virtual void Start ()
		{
				//进行第一辆坦克的生成
				game.MakeBarriersTank (GetMakeTankPoint ());
				Game.hasMakedTanks++;
				NotificationCenter.DefaultCenter ().PostNotification (this, "ResetPlayerPosition");
		}

		// Update is called once per frame
		public virtual void Update ()
		{
				GameObject[] enemyTanks;
				enemyTanks = GameObject.FindGameObjectsWithTag ("EnemyTank");
				if (enemyTanks.Length < Game.maxTanksOnMap && Game.hasMakedTanks < Game.totalTanksOneLevel) {
						int probability;
						// The int overload of Random.Range excludes the top value, giving 1 to 99,
						// so the 1 to 20 branch makes a rare tank 20 times in 99.
						probability = Random.Range (1, 100);
						GameObject makeTankPoint = GetMakeTankPoint ();
						if (probability >= 1 && probability <= 20) {
								//生成稀有敌方坦克
								game.MakeRareTank (makeTankPoint);
						} else {
								//生成普通敌方坦克
								game.MakeEnemyTank (makeTankPoint);
						}
						Game.hasMakedTanks++;
				}
		}

		public static GameObject GetMakeTankPoint ()
		{
				//进行随机一个可以用的点出来
				GameObject[] enemyTanks;
				enemyTanks = GameObject.FindGameObjectsWithTag ("EnemyTank");
				player = GameObject.FindGameObjectWithTag ("Player");
				//从随机的一个点开始依次查找；都不可用时就用这个随机点
				int firstIndex = Random.Range (0, enemyPoints.Length);
				GameObject makeTankPoint = enemyPoints [firstIndex];
				for (int tried = 0; tried < enemyPoints.Length; tried++) {
						int index = (firstIndex + tried) % enemyPoints.Length;
						int enemyTankIndex;
						for (enemyTankIndex = 0; enemyTankIndex < enemyTanks.Length; enemyTankIndex++) {
								if (Vector3.Distance (enemyPoints [index].transform.position, enemyTanks [enemyTankIndex].transform.position) < 5) {
										break;
								}
				
						}
						// The inner loop runs to the end only when no enemy tank is within 5
						// units, and the point must also be at least 5 units from the player. If
						// no point qualifies, the random start point is returned anyway.
						if (enemyTankIndex == enemyTanks.Length && Vector3.Distance (enemyPoints [index].transform.position, player.transform.position) >= 5) {
								makeTankPoint = enemyPoints [index];
								break;
						}
			
				}
				return makeTankPoint;
		}

		// Required by UnityScript converter
		public virtual void Main ()
		{
		}

}
